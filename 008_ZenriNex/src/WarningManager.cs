/*
 * Collects ActionWarning entries in an exception object. Ignorable warnings are dropped while the
 * acting user ignores all warnings, and any warning whose code is listed in IgnoredWarnings is
 * dropped as well.
 */
using System;
using System.Collections;
using Radeo.Utilities;
using static Radeo.Utilities.Utility;
using static ZenriNex.Schema;

namespace ZenriNex {
	/// <summary>
	/// Simple class that includes a collection of Warning objects -- acts as an exception class
    /// received by the presentation layer.
	/// </summary>
	public class WarningManager : Exception {

        public WarningManager() : base("Warnings or errors were issued.") {
        }
       
		public void Add(string title, string message, string id, bool canIgnore)
		{
			if(ActionSender.IgnoreAllWarnings && canIgnore) return;
			// The code list is checked even for warnings that cannot be ignored.
			if(IgnoredWarnings.Contains(id)) return;

			ActionWarning w = new ActionWarning();
			w.ActionName = title;
			w.CanBeIgnored = canIgnore;
			w.Details = message;
			w.Title = title;
			w.WarningCode = id;
			Warnings.Add(w);
		}

		public ArrayList Warnings = new ArrayList();
		public ArrayList IgnoredWarnings = new ArrayList();
	}

	/// <summary>
	/// Summary description for Warning.
	/// </summary>
	public class ActionWarning {
		public string Title, Details, WarningCode;
		public bool CanBeIgnored;
		
		public object Context;

        public string ActionName;

		private Exception associatedException=null;
        public Exception AssociatedException
        {
            get
            {
                // Never returns null: without a stored exception, each read builds a new
                // ApplicationException from Details.
                if (associatedException == null)
                    return new System.ApplicationException(this.Details);
                 else
                    return associatedException;
            }

            set
            {
                associatedException = value;
            }
        }
	}
}
