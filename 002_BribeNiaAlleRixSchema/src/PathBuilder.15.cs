/*
 * Builds paths for UserList nodes, reached from StandingDataUserGroupPath.UserList. It has no
 * child steps: an instance is refined with Where or cut back with ParentPath, and each of these
 * edits or reads only the inherited path string.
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
        [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupUserList")]
        public class StandingDataUserGroupUserListPath : BasePath, ICeliumPathWrapper
        {
            public StandingDataUserGroupUserListPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public StandingDataUserGroupUserListPath()
                : base()
            {
            }

            /// <summary>
            /// ("/StandingData/UserGroup", "UserList", "A=1") becomes
            /// "/StandingData/UserGroup/UserList[A=1]"; newNode "" forces an empty path.
            /// </summary>
            public StandingDataUserGroupUserListPath(string previousPath, string newNode, string predicate)
                : base()
            {
                if (newNode == "")
                    this.path = "";
                else this.path = previousPath + "/" + newNode;

                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }

            public StandingDataUserGroupUserListPath Clone()
            {
                // Uses the constructor with empty arguments only to get a blank object, then
                // SetPath copies the string.
                return new StandingDataUserGroupUserListPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds the instance from the current transaction rather than from a parent path: the
            /// context's XPath, schema and complex type go to ExtractPath.
            /// </summary>
            public static StandingDataUserGroupUserListPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression cpath = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<StandingDataUserGroupUserListPath>(cpath, schema, schema.Root, complexType);
            }

            public string ParentPath
            {
                get
                {
                    // "/StandingData/UserGroup/UserList" gives "/StandingData/UserGroup"; a path
                    // with no slash after index 0 gives null.
                    if (path.IndexOf("/", 1) > -1)
                        return path.Substring(0, path.LastIndexOf("/"));
                    else return null;
                }
            }

            public StandingDataUserGroupUserListPath Where(Schema.StandingDataUserGroupUserList.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            public StandingDataUserGroupUserListPath Where(Schema.StandingDataUserGroupUserList.BaseField field, string comp, object val)
            {
                // Working on a clone keeps the caller's path unchanged, so one base path can seed
                // several different filters.
                StandingDataUserGroupUserListPath newPath = Clone();
                if (newPath.path.EndsWith("]"))
                    newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
                else
                    newPath.path += "[";

                string literal = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
                // Embedded double quotes are escaped as \" before the value is wrapped; a null val
                // skips this and becomes bare null.
                string safestring = (val == null ? "" : val.ToString().Replace("\"", "\\\""));
                newPath.path += (field + comp + (val == null ? "null" : literal + safestring + literal) + "]");


                return newPath;
            }
        }
    }
}
