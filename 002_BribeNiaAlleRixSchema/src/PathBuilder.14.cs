/*
 * Builds paths for the HolidaySchedules node under StandingData and steps from it into Schedule
 * entries. Where and ParentPath work on this class's own string, while the five Schedule overloads
 * hand this path to StandingDataHolidaySchedulesSchedulePath as its previousPath, so any filter
 * already on HolidaySchedules stays in the child path.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.AlleRix.Schema
{
    public partial class PathBuilder
    {
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataHolidaySchedules")]
        [CeliumGenerated]
        public class StandingDataHolidaySchedulesPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Sets the path in place and returns the same object; nothing is copied.
            /// </summary>
            public StandingDataHolidaySchedulesPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataHolidaySchedulesPath()
                : base()
            {
            }

            /// <summary>
            /// With previousPath "/StandingData", newNode "HolidaySchedules" and predicate "" the
            /// result is "/StandingData/HolidaySchedules".
            /// </summary>
            public StandingDataHolidaySchedulesPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataHolidaySchedulesPath Clone()
            {
                return new StandingDataHolidaySchedulesPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Everything comes from Utility.TransactionContext: its invocation XPath is compiled,
            /// its schema URI resolved through app.Host, and its complex type name looked up in
            /// that schema before ExtractPath is called.
            /// </summary>
            public static StandingDataHolidaySchedulesPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataHolidaySchedulesPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // Returns null when the only slash is at index 0, for example
                    // "/HolidaySchedules".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public StandingDataHolidaySchedulesPath Where(Schema.StandingDataHolidaySchedules.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Clones first so this instance keeps its path; a second call on the result merges
            /// into the same bracket, producing "[A=1, B=2]".
            /// </summary>
            public StandingDataHolidaySchedulesPath Where(Schema.StandingDataHolidaySchedules.BaseField field, string comp, object val)
            {
                StandingDataHolidaySchedulesPath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Quotes only strings, DateTime, CPathExpression and ICeliumPathWrapper values;
                // numbers and other types are written bare.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }

#region Navigate methods

            /// <summary>
            /// Filters on the parent carry through: "/StandingData/HolidaySchedules[A=1]" becomes
            /// "/StandingData/HolidaySchedules[A=1]/Schedule".
            /// </summary>
            public StandingDataHolidaySchedulesSchedulePath Schedule()
            {
                return new StandingDataHolidaySchedulesSchedulePath(this.path, "Schedule", "");
            }

            public StandingDataHolidaySchedulesSchedulePath Schedule(string predicate)
            {
                return new StandingDataHolidaySchedulesSchedulePath(this.path, "Schedule", predicate);
            }
            public StandingDataHolidaySchedulesSchedulePath Schedule(Schema.StandingDataHolidaySchedulesSchedule.BaseField field, object val)
            {
                return Schedule(field, "=", val);
            }

            /// <summary>
            /// Calls val.ToString() with no null check, so val must be non-null; quotes inside it
            /// are escaped as \" and the result forms a fresh bracket on the Schedule step.
            /// </summary>
            public StandingDataHolidaySchedulesSchedulePath Schedule(Schema.StandingDataHolidaySchedulesSchedule.BaseField field, string comp, object val)
            {
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                string safestring = (val.ToString().Replace("\"", "\\\""));
                return new StandingDataHolidaySchedulesSchedulePath(this.path, "Schedule", field + comp + literal + safestring + literal);
            }

            /// <summary>
            /// A single Predicate's Text is used directly; with more, texts are joined by ", ", and
            /// an empty array gives an unfiltered Schedule step.
            /// </summary>
            public StandingDataHolidaySchedulesSchedulePath Schedule(params Schema.StandingDataHolidaySchedulesSchedule.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new StandingDataHolidaySchedulesSchedulePath(this.path, "Schedule", pred[0].Text);
                string pred2 = "";
                foreach (Schema.StandingDataHolidaySchedulesSchedule.Predicate p in pred)
                    pred2 += (pred2 != "" ? ", " : "") + p.Text;
                return new StandingDataHolidaySchedulesSchedulePath(this.path, "Schedule", pred2);
            }
#endregion
        }
    }
}
