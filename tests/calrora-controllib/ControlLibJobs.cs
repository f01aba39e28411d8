/*
 * Checks two ControlLib editors in isolation. FilterCtl, hosted in a shown form, must turn a value
 * typed into its current field editor into a FilterDef when Add is clicked. DateTimeCtl must
 * return the date it was given, and treat Utility.NullDate as "no date" by disabling itself.
 * EditHost stands in for the form and only records dirty reports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using calrora;
using ControlLib;
using ZenriNex;
using Xunit;

namespace Tests.CalroraControllib
{
	public class ControlLibJobs
	{
		/// <summary>
		/// The edit host a form gives its editors; it records what the editors report.
		/// </summary>
		private class EditHost : IEditControlHost
		{
			public string DirtyField;
			/// <summary>
			/// Only a true report is recorded, and a later one overwrites the id, so DirtyField
			/// holds the last field reported dirty.
			/// </summary>
			public void DirtyChanged(string id, bool dirty) { if (dirty) DirtyField = id; }
			public IQueryEngineHost QueryHost { get { return null; } }
			public string GetFieldCaption(string fieldID) { return fieldID; }
			public Font BoldFont { get { return SystemFonts.DefaultFont; } }
			public Font RegularFont { get { return SystemFonts.DefaultFont; } }
			public void CommitChanges() { }
			public IDataSourceNode GetEditingNode() { return null; }
		}

		[Fact]
		public void FilterPageCommitsTheFilterTheUserAdds()
		{
			Schema schema = Schema.CreateSimpleSchema("Task", "Title", typeof(string), "Done", typeof(bool));
			Form form = new Form();
			FilterCtl filter = new FilterCtl();
			form.Controls.Add(filter);
			form.Show();
			try
			{
				// The filter starts from an empty FilterDef array, so the Assert.Single below sees
				// only the filter added by the click.
				filter.Init(DiagramJobs.NewHost(), schema.FindElement("Task"), new FilterDef[0]);
				// The field list is sorted, so "Done" comes first and gets a check box editor.
				((IEditControl)filter.CurrentCtl).Value = true;
				((Button)filter.Controls["AddButton"]).PerformClick();

				FilterDef def = Assert.Single(filter.Filters);
				Assert.Equal("Done", def.Field);
				Assert.Equal("=", def.Operator);
				Assert.Equal(true, def.Value);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void DateEditorTakesAndGivesBackADateAndTime()
		{
			EditHost host = new EditHost();
			IEditControl editor = new DateTimeCtl();
			editor.Init("Due", null, new ImageLookup(), host);
			DateTime due = new DateTime(2024, 5, 6, 14, 30, 0);

			editor.Value = due;

			Assert.Equal(due, editor.Value);
			// Setting Value through code is expected not to report the editor dirty to its host.
			Assert.Null(host.DirtyField);
		}

		[Fact]
		public void DateEditorGivenNoDateSwitchesTheDateOff()
		{
			IEditControl editor = new DateTimeCtl();
			editor.Init("Due", null, new ImageLookup(), new EditHost());

			// NullDate marks "no date", and the editor is expected to hold it and switch itself
			// off.
			editor.Value = Radeo.Utilities.Utility.NullDate;

			Assert.Equal(Radeo.Utilities.Utility.NullDate, editor.Value);
			Assert.False(editor.Enabled);
		}
	}
}
