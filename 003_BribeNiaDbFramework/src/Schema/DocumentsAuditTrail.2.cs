/*
 * Query helpers for DocumentsAuditTrail records: predicate builders, typed field names, a list of
 * those names, and a query request that gathers field references. Pred turns a field and a value
 * into text such as `ChangesMadeBy ="x"`. Each BaseField subclass holds its column name and
 * converts to that string when needed. Fields holds one shared instance of each.
 * QueryRequest.AddField wraps a BaseField in a FieldReference with an aggregate type and appends
 * it to the request's Fields array.
 */
using System;
using ZenriNex;
using Radeo.Utilities;
namespace BribeNia.DbFramework.Schema {
	
    public partial class DocumentsAuditTrail {
		
		[CeliumGeneratedAttribute]
		public class Pred {
			
			/// <summary>
			/// DateTime.ToString() uses the current culture's format, so the quoted text for the
			/// same date differs between cultures.
			/// </summary>
			static public DocumentsAuditTrail.Predicate ChangeDate (System.DateTime val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("ChangeDate =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public DocumentsAuditTrail.Predicate ChangesMadeBy (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("ChangesMadeBy =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public DocumentsAuditTrail.Predicate Changes (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("Changes =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public DocumentsAuditTrail.Predicate _CreatedBy (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_CreatedBy =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public DocumentsAuditTrail.Predicate _CreatedDate (System.DateTime val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_CreatedDate =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public DocumentsAuditTrail.Predicate _ModifiedBy (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_ModifiedBy =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public DocumentsAuditTrail.Predicate _ModifiedDate (System.DateTime val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_ModifiedDate =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			/// <summary>
			/// ID takes a string, so the quoted text is the value unchanged. A null val throws at
			/// ToString.
			/// </summary>
			static public DocumentsAuditTrail.Predicate ID (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("ID =" + (quote + (val.ToString() + quote)));
                return pred;
			}
		}
		
		
		/// <summary>
		/// Like every *Field class below, this one only forwards its name to BaseField. The name
		/// given in Fields decides the string it converts to.
		/// </summary>
		[CeliumGeneratedAttribute]
		public class ChangeDateField: DocumentsAuditTrail.BaseField {
			public ChangeDateField (string a) : 
				base(a) {
				
			}
		}
        
        [CeliumGeneratedAttribute]
        public class ChangesMadeByField : DocumentsAuditTrail.BaseField {
            public ChangesMadeByField(string a)
                : 
                base(a)
            {

            }
        }

		[CeliumGeneratedAttribute]
		public class ChangesField: DocumentsAuditTrail.BaseField {
			public ChangesField (string a) : 
				base(a) {
				
			}
		}
		
		[CeliumGeneratedAttribute]
		public class _CreatedByField: DocumentsAuditTrail.BaseField {
			public _CreatedByField (string a) : 
				base(a) {
				
			}
		}
		
		[CeliumGeneratedAttribute]
		public class _CreatedDateField: DocumentsAuditTrail.BaseField {
			public _CreatedDateField (string a) : 
				base(a) {
				
			}
		}
        
		[CeliumGeneratedAttribute]
		public class _ModifiedByField: DocumentsAuditTrail.BaseField {
			public _ModifiedByField (string a) : 
				base(a) {
				
			}
		}
		
		[CeliumGeneratedAttribute]
		public class _ModifiedDateField: DocumentsAuditTrail.BaseField {
			public _ModifiedDateField (string a) : 
				base(a) {
				
			}
		}
		
		[CeliumGeneratedAttribute]
		public class IDField: DocumentsAuditTrail.BaseField {
			public IDField (string a) : 
				base(a) {
				
			}
		}

        [CeliumGeneratedAttribute]
        public class Predicate
        {
            /// <summary>
            /// Text holds the whole condition that a Pred method built, with the value already
            /// quoted.
            /// </summary>
            public string Text;
        }
		
        /// <summary>
        /// These are static shared instances, each built with its own column name. So
        /// (string)Fields.ChangeDate gives "ChangeDate" and can be passed wherever a BaseField or a
        /// field name is expected.
        /// </summary>
        [CeliumGeneratedAttribute]
        public class Fields
        {
            public static ChangeDateField ChangeDate = new ChangeDateField("ChangeDate");
            public static ChangesMadeByField ChangesMadeBy = new ChangesMadeByField("ChangesMadeBy");
            public static ChangesField Changes = new ChangesField("Changes");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }

		[CeliumGeneratedAttribute]
		public class QueryRequest : QuerySource.QueryRequestDetails
        {
			/// <summary>
			/// Adds one field to the request, keeping earlier entries in order. Each call copies
			/// the array into a new list and writes a new array back. Duplicates are not checked,
			/// so adding the same field twice gives two references.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
                // A null Fields array starts an empty list, so the first call yields a one-element
                // array.
                System.Collections.Generic.List<ZenriNex.FieldReference> al = ((this.Fields == null) 
                            ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields));
                FieldReference fr = new FieldReference(field);
                fr.AggregateType = aggType;
                al.Add(fr);
                this.Fields = al.ToArray();
			}
		}
		
		[CeliumGeneratedAttribute]
		public class BaseField {
			private string field;
			
			public BaseField (string field) {
				this.field = field;
			}
			
			/// <summary>
			/// Lets a BaseField stand wherever a string field name is needed. A null BaseField
			/// throws NullReferenceException when the field is read.
			/// </summary>
			public static implicit operator string(BaseField bf) {
				return bf.field;
			}
		}
	}
}
