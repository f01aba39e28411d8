/*
 * Supplies typed field handles, predicate text builders and a query request helper for the history
 * record. Each BaseField subclass wraps one storage key name and converts implicitly to that
 * string, so the static instances in Fields can be passed wherever a field name is expected, as
 * IsPresent(BaseField) does. Pred turns a value into a comparison string for one field, and
 * QueryRequest.AddField appends a field reference with an aggregate type to the request's Fields
 * array.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using ZenriNex;
	using Radeo.Utilities;

	public partial class CodeModuleDbfScriptFunctionsHistory: BaseNode, IProvidesSchema, ISupportsSaxda
	{

		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{

			public void AddField(BaseField field, AggregateType aggType)
			{
				// Fields is an array, so each call copies it into a list, appends, and writes back
				// a new array; a null Fields starts empty. Two earlier fields give a three-element
				// array.
				List<FieldReference> list = (this.Fields == null)
				                            ? new List<FieldReference>()
				                            : new List<FieldReference>(this.Fields);
				FieldReference newField = new FieldReference(field);
				newField.AggregateType = aggType;
				list.Add(newField);
				this.Fields = list.ToArray();
			}
		}

		[CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// A null BaseField throws NullReferenceException here.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated]
		public class ScriptField : BaseField
		{
			public ScriptField(string a)
				: base(a) {}
		}

		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a)
				: base(a) {}
		}

		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a)
				: base(a) {}
		}

		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a)
				: base(a) {}
		}

		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a)
				: base(a) {}
		}

		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a)
				: base(a) {}
		}

		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{

			public static Predicate Script(string val)
			{
				// Builds text such as Script ="abc" for input abc; val must be non-null because
				// ToString is called on it.
				string wrap = "\"";
				Predicate p = new Predicate();
				p.Text = "Script =" + wrap + val.ToString () + wrap;
				return p;
			}

			public static Predicate _CreatedBy(string val)
			{
				string wrap = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + wrap + val.ToString () + wrap;
				return p;
			}

			public static Predicate _CreatedDate(DateTime val)
			{
				string wrap = "\"";
				Predicate p = new Predicate();
				// DateTime.ToString without arguments uses the current culture's format, so this
				// text varies by culture.
				p.Text = "_CreatedDate =" + wrap + val.ToString () + wrap;
				return p;
			}

			public static Predicate _ModifiedBy(string val)
			{
				string wrap = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + wrap + val.ToString () + wrap;
				return p;
			}

			public static Predicate _ModifiedDate(DateTime val)
			{
				string wrap = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + wrap + val.ToString () + wrap;
				return p;
			}

			public static Predicate ID(string val)
			{
				string wrap = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + wrap + val.ToString () + wrap;
				return p;
			}
		}

		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// These names match the storage keys that the record's properties read and write.
			/// </summary>
			public static ScriptField Script = new ScriptField("Script");
			
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			
			public static IDField ID = new IDField("ID");
			
		}
	}
}
