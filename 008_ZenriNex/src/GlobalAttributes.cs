/*
 * Describes the reports and actions attached to a type and the checks that gate them. Role
 * membership is checked through VerifyUserRoles, and a simple field comparison through
 * Evaluate_Obsolete. Each report and action delegates its role check to the shared static method,
 * and Processing resets the compiled conditions held in ConditionPCode.
 */
using System;
using static ZenriNex.Schema;
using Radeo.Utilities;
using AppSharp.XAML;
using static Radeo.Utilities.Utility;
using GenParser.ExpressionEngine;

namespace ZenriNex
{
    //---------------------------------------------------
    //CeliumDesignerVerbAttribute
    //
    //   Represents a method that is surfaced as a verb.
    //---------------------------------------------------
    [AttributeUsage(AttributeTargets.Method)]
    public class CeliumDesignerVerbAttribute : Attribute
    {
    }
    
	[Serializable]
	public class TypeServices
    {
        [Serializable]
        public class Report
        {
            /// <summary>
            /// Derived from Location with spaces, dots and apostrophes removed, or empty when
            /// Location is null; the setter discards what it is given.
            /// </summary>
            public string ID { get {return Location == null ? "" : Location.ToString().Replace(" ", "").Replace(".", "").Replace("'", ""); } set { } }
            [ObjectSource(typeof(IExternalDataAdapter))]
            public string Location;
            public string OutputFile;
            public string PathTranslation;
            public string SourceTranslation;
            [ObjectSource(typeof(ICalcQuerySource))]
            public string Translation;
            public string Condition;
            public object ConditionPCode;

            public bool IsPrimary;

            /// <summary>
            /// Set for reports of a whole list, clear for reports of one record.
            /// </summary>
            public bool ForList = false;

            /// <summary>
            /// The roles, each followed by '|', of which the user must hold one to run the report.
            /// </summary>
            public string RequiredRoles;

            public string Script;
            public bool Evaluate_Obsolete(IDataSourceNode lastRow)
            {
                return TypeServices.Action.Evaluate_Obsolete(lastRow, Condition);
            }

            public bool VerifyUserRoles()
            {
                return TypeServices.VerifyUserRoles(RequiredRoles);
            }

            public string SmallIcon = null;
        };

        [Serializable]
        public class Action
        {
            /// <summary>
            /// Title is an object, so it is turned into text before spaces, dots and apostrophes
            /// are removed; the setter discards its value.
            /// </summary>
            public string ID { get { return Title == null ? "" : Title.ToString().Replace(" ", "").Replace(".", "").Replace("'", ""); } set { } }
            [ObjectSource(typeof(IAction))]
            public string Location;
            [XamlLocalizable()]
            public object Title;
            public string Condition;
            public object ConditionPCode;
            public bool IsPrimary;
            public bool Visible = true;

            public bool ListOnly = false;
            public bool RunAsSystem = false;
            public String TabSpecific;

            public string Script;
            public string ScriptInputType;

            public string RequiredRoles;
            public bool QuickAccess = false;

            /// <summary>
            /// The action opens on the current page instead of navigating away.
            /// </summary>
            public bool SamePage = false;

            public bool VerifyUserRoles()
            {
                return TypeServices.VerifyUserRoles(RequiredRoles);
            }

            public string SmallIcon = null;

            /// <summary>
            /// Supports only "field = value" and "field != value", and != is tested first because
            /// it also contains =. The field's value, with null and DBNull read as an empty string,
            /// is compared as text. For example, "Status != Closed" on a row whose Status is null
            /// compares "" with "Closed", finds no match and returns true. A null row gives false,
            /// an empty condition true, and "False" or "false" false; anything else throws.
            /// </summary>
            public static bool Evaluate_Obsolete(IDataSourceNode row, string condition)
            {
                if (row == null)
                    return false;

                if (string.IsNullOrEmpty(condition))
                    return true;

                if (condition == "False" || condition == "false") return false;
                
                string lhs = null;
                bool not = false;
                string res = null;
                if (condition.Contains("!="))
                {
                    string[] sp = condition.Split(new string[] { "!=" }, System.StringSplitOptions.RemoveEmptyEntries);
                    lhs = sp[0].Trim();
                    res = sp[1].Trim();
                    not = true;
                }
                else if (condition.Contains("="))
                {
                    string[] sp = condition.Split(new string[] { "=" }, System.StringSplitOptions.RemoveEmptyEntries);
                    lhs = sp[0].Trim();
                    res = sp[1].Trim();
                }
                else
                    throw new System.ApplicationException("Unsupported condition: " + condition);

                
                object val = row.GetChildData(lhs);
               
                if (val == System.DBNull.Value) 
                    val = null;
                
                if (val == null)
                    val = "";
                
                val = val.ToString();
                
                if (val.ToString() == res)
                    return !not;
                
                return not;
            }

            public bool Evaluate_Obsolete(IDataSourceNode row)
            {
                return Evaluate_Obsolete(row, this.Condition);
            }
        };

        public Report[] Reports = new Report[] { };
        public Action[] Actions = new Action[] { };

        /// <summary>
        /// True when no roles are required, no user is acting, the user is an administrator, or the
        /// user is in one of the '|'-separated roles.
        /// </summary>
        public static bool VerifyUserRoles(string requiredRoles)
        {
            if (string.IsNullOrEmpty(requiredRoles) || ActionSender == null)
                return true;
            Radeo.Utilities.UserManager.User user = ActionSender.User;
            if (user == null || user.IsAdmin)
                return true;
            string[] groups = user.GetGroups();
            // Empty entries from a trailing '|' are skipped, so "Manager|Clerk|" checks only
            // Manager and Clerk against the user's groups.
            foreach (string role in requiredRoles.Split('|'))
                if (role != "" && Array.IndexOf(groups, role) >= 0)
                    return true;
            return false;
        }

        /// <summary>
        /// Readies the services when the host loads them for ctype: conditions are compiled again
        /// on first use.
        /// </summary>
        public void Processing(IQueryEngineHost host, ComplexType ctype)
        {
            foreach (Report report in Reports)
                report.ConditionPCode = null;
            foreach (Action action in Actions)
                action.ConditionPCode = null;
        }
	}
}
