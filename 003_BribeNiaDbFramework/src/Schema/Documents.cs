/*
 * Builds query predicates and field-name objects for Documents records. Each Pred method returns a
 * Predicate whose Text is the field name, " =", and the value's ToString() in double quotes. Each
 * *Field class passes its field name to Documents.BaseField, which lets code name a column by type
 * rather than by a bare string. No method here escapes or checks the value.
 */
using System;
using ZenriNex;
namespace BribeNia.DbFramework.Schema {
	
    public partial class Documents {
		
		public partial class Pred {
			
			/// <summary>
			/// Builds `Abbreviation ="ab"` for val "ab", with no space after the equals sign. A
			/// null val throws NullReferenceException at the ToString call, and every method in
			/// Pred has this same shape.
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
			/// The double is formatted by double.ToString(), so the text follows the current
			/// culture. For example, 12.5 may come out as "12,5".
			/// </summary>
			static public Documents.Predicate DocumentID (double val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("DocumentID =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			static public Documents.Predicate _Path (string val) {
                string quote = "\"";
                Predicate pred = new Predicate();
                pred.Text = ("_Path =" + (quote + (val.ToString() + quote)));
                return pred;
			}
			
			/// <summary>
			/// The quoted text is whatever Base64Binary.ToString returns. It is not built from the
			/// raw bytes here.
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
		}
		
		
		/// <summary>
		/// Each field class only forwards its constructor argument to BaseField and adds no
		/// members. Its type tells one field from another where a Documents.BaseField is expected.
		/// </summary>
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
	}
}
