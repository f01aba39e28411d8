/*
 * Configures quick entry of new rows: the fields that can be typed in, the code letters and
 * options for them, and the action to run. GetSchemaForQE builds a type named "quickEntry" with
 * one string field per configured field, in order; the ActionSink attribute on Action names that
 * method.
 */
using System;
using System.Collections;

namespace ZenriNex
{
	[Serializable]
	public class QuickEntryConfig
	{
		public bool Enabled = false;

		[InstanceReference("?QueryView/QuickEntry/Fields")]
		public QEFieldDef MainField;
		public bool AutoSelectOnAdd;
		public string Prompt = "Click to enter new item";

		public bool AddFilterFields = false;

		public QEFieldDef[] Fields = new QEFieldDef[0];

		[System.ComponentModel.Description("If true, creates a row without waiting for user entry. Default values are used.")]
		public bool CreateOnClick = false;
		public bool CommitToDataSource = false;

		[ActionSink("GetSchemaForQE", -1)]
		public ActionConfig Action = new ActionConfig();

		/// <summary>
		/// Builds alternating name and type entries; fields A and B give ["A", string, "B",
		/// string], so every field is typed as string.
		/// </summary>
		public Schema.ComplexType GetSchemaForQE(object tag)
		{
			Schema s = new Schema();
			ArrayList al = new ArrayList();
			foreach (QEFieldDef qf in Fields)
			{
				al.Add(qf.FieldName);
				al.Add(typeof(string));
			}

			return s.CreateSimpleComplexType("quickEntry", (object[])al.ToArray(typeof(object)));
		}
	}

	[Serializable]
	public class QEFieldDef
	{
		[System.ComponentModel.Description("A field encoded into the text string")]
		public string FieldName;
		public string Description;

		[System.ComponentModel.Description("The code letter used to define this field in the encoded text string")]
		public string CodeLetter;

		[System.ComponentModel.Description("If provided, constrains the input to one of these values")]
		public string[] ValidOptions;

		public string DefaultValue;

		public override string ToString()
		{
			return FieldName == null ? "?" : FieldName;
		}
	}
}
