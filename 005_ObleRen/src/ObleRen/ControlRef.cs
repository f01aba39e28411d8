using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZenriNex;
using static ZenriNex.Schema;
using ControlLib;
using calrora;

namespace ObleRen
{
	/// <summary>
	/// Summary description for ControlReference.
	/// </summary>
	[Serializable]
	public class ControlRef
	{
		[Browsable(true)]
		[SupportsPolymorphism(typeof(TextBoxCtl))]
		public IEditControl Ctl;

		/// <summary>
		/// The id field is not used by the Entry Panel. The ID property is provided for 
		/// backward compatibility under legacy projects.
		/// </summary>
		[Browsable(false)]
		public string ID
		{
			// The setter discards its value so legacy projects that still store an ID load without
			// error; the ID always mirrors FieldName.
			get { return FieldName;}
			set
			{
			}
		}

		/// <summary>
		/// Falls back to "?" when no field name is set, so an unbound entry still shows a label in
		/// lists.
		/// </summary>
		public override string ToString()
		{
			if (ID != null)
				return ID;
			return "?";
		}

		public string Caption;
		/// <summary>
		/// The field list offered for this name comes from the entry panel's data source schema,
		/// filtered by the connection's type name.
		/// </summary>
		[InstanceReference(@"?EntryPanel/DataSource/Connection/Source/$workspace/$schema/ElementDefinitions[Name = ?EntryPanel/DataSource/Connection/TypeName]/Fields!Name", true)]
		public string FieldName;

		internal Label CaptionLabel;

		/// <summary>
		/// Use to specify the default (or starting) width of the displayed column in # of characters
		/// </summary>
		public int Width = 10;

		/// <summary>
		/// If checked, the field is placed in the center of the row and scales with the size of the window
		/// </summary>
		[Description("This field is placed in the center of the row and scales with the size of the window")]
		public bool IsCenter;

		/// <summary>
		/// Keeps track of the schema element for the edit field. This is an internal compile time
		/// property only.
		/// </summary>
		internal ElementField SchemaField;

		/// <summary>
		/// If the control is not enabled, this expression may be used to enable the control
		/// </summary>
		[Description("An expression that must be true if the control is to be enabled. eg. Scheduled == True")]
		public string EnabledIf;
	}
}
