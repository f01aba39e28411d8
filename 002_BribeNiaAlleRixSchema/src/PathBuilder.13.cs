/*
 * Builds paths for the Schedule entries under StandingData/HolidaySchedules;
 * StandingDataHolidaySchedulesPath.Schedule creates them by appending "/Schedule". Where adds
 * filters to copies and ParentPath walks back one step, both working only on the path string.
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
        [CeliumGenerated]
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataHolidaySchedulesSchedule")]
        public class StandingDataHolidaySchedulesSchedulePath : BasePath, ICeliumPathWrapper
        {
            public StandingDataHolidaySchedulesSchedulePath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataHolidaySchedulesSchedulePath()
                : base()
            {
            }

            /// <summary>
            /// Example: previousPath "/StandingData/HolidaySchedules", newNode "Schedule" and
            /// predicate null give "/StandingData/HolidaySchedules/Schedule"; the null check lets
            /// predicate be omitted.
            /// </summary>
            public StandingDataHolidaySchedulesSchedulePath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataHolidaySchedulesSchedulePath Clone()
            {
                return new StandingDataHolidaySchedulesSchedulePath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Compiles the transaction context's invocation XPath into a CPathExpression and
            /// passes it, the schema, its root and the named complex type to ExtractPath for this
            /// class.
            /// </summary>
            public static StandingDataHolidaySchedulesSchedulePath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataHolidaySchedulesSchedulePath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // For "/StandingData/HolidaySchedules/Schedule" the last slash is at the start
                    // of "Schedule", so the parent is "/StandingData/HolidaySchedules".
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            /// <summary>
            /// Shorthand for an equality test: comp is fixed to "=".
            /// </summary>
            public StandingDataHolidaySchedulesSchedulePath Where(Schema.StandingDataHolidaySchedulesSchedule.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataHolidaySchedulesSchedulePath Where(Schema.StandingDataHolidaySchedulesSchedule.BaseField field, string comp, object val)
            {
                StandingDataHolidaySchedulesSchedulePath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                // Decides quoting by runtime type: string, DateTime, CPathExpression and path
                // wrapper values get double quotes, anything else such as an int or bool is
                // inserted bare.
                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Embedded double quotes become \" so a value like a"b stays inside its literal as
                // "a\"b".
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
