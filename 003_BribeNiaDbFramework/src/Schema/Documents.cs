using System;
using ZenriNex;
namespace BribeNia.DbFramework.Schema {
	
    public partial class Documents {
		
		public class Pred {
			
			/// <summary>
			/// Builds filter text such as Abbreviation ="X". The value is not escaped, and a null
			/// val throws NullReferenceException.
			/// </summary>
			static public Documents.Predicate Abbreviation (string val) {
				Predicate pred = new Predicate();
                string quote = "\"";
                pred.Text = ("Abbreviation =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate TelCode (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("TelCode =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			/// <summary>
			/// The number is quoted like text, and val.ToString() follows the current culture. For
			/// example, 1.5 may become "1,5" under some locales.
			/// </summary>
			static public Documents.Predicate DocumentID (double val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("DocumentID =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate Description (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("Description =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate Type (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("Type =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate _Path (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_Path =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			/// <summary>
			/// Uses Base64Binary.ToString() for the text, whatever form that takes.
			/// </summary>
			static public Documents.Predicate _Document (Radeo.Utilities.Base64Binary val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_Document =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate ChangingProcess (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("ChangingProcess =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate FriendlyName (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("FriendlyName =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate _CreatedBy (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_CreatedBy =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			/// <summary>
			/// The date text follows the current culture's default format.
			/// </summary>
			static public Documents.Predicate _CreatedDate (System.DateTime val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_CreatedDate =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate _ModifiedBy (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_ModifiedBy =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate _ModifiedDate (System.DateTime val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_ModifiedDate =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate ID (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("ID =" + (quote + (val.ToString() + quote)));
                return pred;
			}
		}
		
		
		public class AbbreviationField: Documents.BaseField {
			public AbbreviationField (string a) : 
				base(a) {
				
			}
		}
		
		public class TelCodeField: Documents.BaseField {
			public TelCodeField (string a) : 
				base(a) {
				
			}
		}
		
		public class DocumentIDField: Documents.BaseField {
			public DocumentIDField (string a) : 
				base(a) {
				
			}
		}
		
		public class DescriptionField: Documents.BaseField {
			public DescriptionField (string a) : 
				base(a) {
				
			}
		}
		
		public class TypeField: Documents.BaseField {
			public TypeField (string a) : 
				base(a) {
				
			}
		}
		
		public class _PathField: Documents.BaseField {
			public _PathField (string a) : 
				base(a) {
				
			}
		}
		
		public class _DocumentField: Documents.BaseField {
			public _DocumentField (string a) : 
				base(a) {
				
			}
		}
		
		public class ChangingProcessField: Documents.BaseField {
			public ChangingProcessField (string a) : 
				base(a) {
				
			}
		}
		
		public class FriendlyNameField: Documents.BaseField {
			public FriendlyNameField (string a) : 
				base(a) {
				
			}
		}
		
		public class _CreatedByField: Documents.BaseField {
			public _CreatedByField (string a) : 
				base(a) {
				
			}
		}
		
		public class _CreatedDateField: Documents.BaseField {
			public _CreatedDateField (string a) : 
				base(a) {
				
			}
		}
		
		public class _ModifiedByField: Documents.BaseField {
			public _ModifiedByField (string a) : 
				base(a) {
				
			}
		}
		
		public class _ModifiedDateField: Documents.BaseField {
			public _ModifiedDateField (string a) : 
				base(a) {
				
			}
		}

        public class IDField : Documents.BaseField
        {
            public IDField(string a)
                : 
                base(a)
            {

            }
        }

		/// <summary>
		/// Raw filter text produced by Pred.
		/// </summary>
		public class Predicate {
			public string Text;
		}
		
        /// <summary>
        /// Shared static field descriptors. Sort, Find and QueryRequest accept these and use their
        /// names.
        /// </summary>
        public class Fields
        {
            public static AbbreviationField Abbreviation = new AbbreviationField("Abbreviation");
            public static TelCodeField TelCode = new TelCodeField("TelCode");
            public static DocumentIDField DocumentID = new DocumentIDField("DocumentID");
            public static DescriptionField Description = new DescriptionField("Description");
            public static TypeField Type = new TypeField("Type");
            public static _PathField _Path = new _PathField("_Path");
            public static _DocumentField _Document = new _DocumentField("_Document");
            public static ChangingProcessField ChangingProcess = new ChangingProcessField("ChangingProcess");
            public static FriendlyNameField FriendlyName = new FriendlyNameField("FriendlyName");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }

		public class QueryRequest : QuerySource.QueryRequestDetails {
			/// <summary>
			/// Copies the existing Fields into a new list, appends one reference, and stores a new
			/// array. Fields left null start an empty list.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
                System.Collections.Generic.List<ZenriNex.FieldReference> al = ((this.Fields == null) 
                            ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields));
                FieldReference fr = new FieldReference(field);
                fr.AggregateType = aggType;
                al.Add(fr);
                this.Fields = al.ToArray();
			}
		}
		
		public partial class BaseField {
			private string field;
			
			public BaseField (string field) {
				this.field = field;
			}
			
			/// <summary>
			/// Gives the field name that Find, Sort and FieldReference rely on.
			/// </summary>
			public static implicit operator String(BaseField bf) {
				return bf.field;
			}
		}
	}
}
