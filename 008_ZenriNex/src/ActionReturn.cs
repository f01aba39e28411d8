/*
 * An exception that also serves as the result of an action. It carries returned data, a merge
 * outcome and a growing list of ActionWarning entries, and adding any warning marks the result
 * unsuccessful. Warnings from another ActionReturn are copied over instead of being wrapped, and
 * Message and ToString are both built from the warning list.
 */
using System;
using System.Collections;
using Radeo.Utilities;
using static ZenriNex.Schema;

namespace ZenriNex
{
    /// <summary>
    /// Summary description for ActionReturn.
    /// </summary>
    public class ActionReturn : Exception, ICeliumException
    {
        private ActionWarning[] warnings;
        public ActionWarning[] Warnings
        {
            get
            {
                return warnings;
            }
        }

        public IDataSource Data = null;
        public object UnTypedData = null;

        public bool NoResult = false;
        /// <summary>
        /// Several names are aliases that share the four values NoMerge, Updated, Inserted and
        /// Locked. For example, NOT_MERGED_MOVED equals Updated and NOT_MERGED_LOCKED_RECORD equals
        /// Locked.
        /// </summary>
        public enum MergeResultTypes { NoMerge, Updated, Inserted, Locked, NotMerged = NoMerge, UpdatedMerge = Updated, NOT_MERGED_MOVED = Updated, InsertedNew = Inserted, NOT_MERGED_NEW = Inserted, NOT_MERGED_LOCKED_RECORD = Locked }

        public MergeResultTypes MergeResult = MergeResultTypes.NoMerge;

        public bool Successful = true;

        public ActionReturn() { }

        /// <summary>
        /// The result is always unsuccessful. An ActionReturn passes on its own warnings, and any
        /// other exception becomes one "Error" warning that holds its message and the exception
        /// itself.
        /// </summary>
        public ActionReturn(Exception ex)
        {
            this.Successful = false;
            
            if (ex is ActionReturn)
            {
                ActionReturn act = (ActionReturn)ex;
                this.AddWarning(act.Warnings);
            }
            else
                this.AddWarning("Error", ex.Message, ex);
        }
        
        /// <summary>
        /// Records the need for verification as a warning, not a throw. The type, path and group
        /// are stored on the attached CeliumRequiresAssociateVerification.
        /// </summary>
        public void RequiresWorkflow(Schema.ComplexType ctype, string path, string group)
        {
            this.AddWarning("This operation requires associate verification", "This operation requires associate verification. Please enable workflow.", new CeliumRequiresAssociateVerification(ctype,path,group));
        }
        
        /// <summary>
        /// The base message is set here, but Message is overridden and reads the first warning,
        /// which holds the same text.
        /// </summary>
        public ActionReturn(string title, string message) : base(message)
        {
            this.AddWarning(title, message, null);
        }
        
        /// <summary>
        /// An ActionReturn passed as ex is unwrapped into its own warnings, and the name and
        /// message are then not used.
        /// </summary>
        public void AddWarning(string warningName, string message, System.Exception ex)
        {
            if(ex is ActionReturn)
            {
                ActionReturn act = (ActionReturn)ex;
                this.AddWarning(act.Warnings);
                return;
            }

            ActionWarning war = new ActionWarning();
            war.Title = warningName;
            war.ActionName = warningName;
            war.Details = message;
            war.AssociatedException = ex;
            this.AddWarning(war);
        }
        
        /// <summary>
        /// Returns the details of the first warning, or "No error" when there are no warnings.
        /// </summary>
        public override string Message
        {
            get
            {
                if (Warnings != null && Warnings.Length > 0)
                    return Warnings[0].Details;
                else
                    return "No error";
            }
        }
        
        public void AddWarning(ActionWarning[] war)
        {
            foreach (ActionWarning w in war)
                AddWarning(w);
        }

        /// <summary>
        /// Copies the list into a new array on each call and clears Successful.
        /// </summary>
        public void AddWarning(ActionWarning war)
        {
            ArrayList n = this.Warnings == null ? new ArrayList() : new ArrayList(this.Warnings);

            n.Add(war);

            warnings = (ActionWarning[])n.ToArray(typeof(ActionWarning));
            this.Successful = false;
        }
        
        /// <summary>
        /// Empties the list but leaves Successful as it was.
        /// </summary>
        public void ClearWarnings()
        {
            warnings = new ActionWarning[0];
        }

        /// <summary>
        /// An empty warnings array gives an empty string; only a null array gives "OK" or the error
        /// text. Every warning also appends an exception text, because AssociatedException builds
        /// one from Details when none was set.
        /// </summary>
        public override string ToString()
        {
            string ret = "";

            if (Warnings != null)
            {
                foreach (ActionWarning warning in Warnings)
                {
                    ret += warning.Title + "\r\n" + warning.Details + "\r\n";
                    if (warning.AssociatedException != null)
                        ret += warning.AssociatedException.ToString() + "\r\n";
                }
            }
            else
            {
                if (this.Successful)
                    ret = "OK";
                else
                    ret = "An error occurred.";
            }

            return ret;
        }

    }
}
