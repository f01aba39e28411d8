/*
 * Tests of data jobs on opened applications. On a Shop workspace they download the whole database,
 * delete it and reinstate it. They also pivot four in-memory rows and run the qr script function
 * on a JobsApp workspace. Counts after the delete and the reinstate are read through scripts run
 * by JobsApp.Run, so the store is checked as any script sees it.
 */
using System;
using System.Collections;
using ObleRen;
using Tests.ObleRenCore;
using Xunit;
using ZenriNex;

namespace Tests.ObleRenJobs
{
	// Jobs over an opened application's data (the Shop of tests/obleren-core): the database as the
	// server downloads, deletes and reinstates it, pivot tables of its records, and QR codes.
	public class DataJobs
	{
		const string ThreeItems =
			"insert record ( ID = \"i1\", Name = \"Bolts\", Amount = 5 ) for &root/Items at &root/Items\r\n" +
			"insert record ( ID = \"i2\", Name = \"Nuts\", Amount = 7 ) for &root/Items at &root/Items\r\n" +
			"insert record ( ID = \"i3\", Name = \"Screws\", Amount = 9 ) for &root/Items at &root/Items\r\n" +
			"insert record ( ID = \"l1\", Text = \"stocked\" ) for &root/Logs at &root/Logs";

		[Fact]
		public void TheDownloadedDatabaseIsReinstatedAfterTheDatabaseIsDeleted()
		{
			Workspace ws = Shop.Open();
			JobsApp.Run(ws, ThreeItems);

			// The downloaded string is the only copy of the data once DeleteDatabase has run.
			string data = ws.DownloadDatabase(false);
			ws.DeleteDatabase(new string[0]);
			// The two counts are joined as text, so an empty store gives "0|0".
			Assert.Equal("0|0", JobsApp.Run(ws, "return Count(load(&root/Items)) + \"|\" + Count(load(&root/Logs))"));

			ws.ReInstateDatabase(data);
			// "3|1" means every record of both lists came back, and Nuts confirms that a field
			// value of i2 was restored with it.
			Assert.Equal("3|1|Nuts", JobsApp.Run(ws, "return Count(load(&root/Items)) + \"|\" + Count(load(&root/Logs)) + \"|\" + load(&root/Items[ID=\"i2\"])/Name"));
		}

		[Fact]
		public void APivotGroupsTheRowsAndTotalsEachGroup()
		{
			ArrayList rows = new ArrayList();
			foreach (object[] r in new object[][] { new object[] { "North", "2025", 10.0 }, new object[] { "South", "2025", 5.0 }, new object[] { "North", "2026", 20.0 }, new object[] { "North", "2026", 1.5 } })
			{
				XmlInfoSet row = new XmlInfoSet();
				row["Region"] = r[0];
				row["Year"] = r[1];
				row["Amount"] = r[2];
				rows.Add(row);
			}
			PivotCalc.FieldDef region = new PivotCalc.FieldDef("Region", null, null, true, "string");
			PivotCalc.FieldDef year = new PivotCalc.FieldDef("Year", null, null, true, "string");
			PivotCalc.FieldDef amount = new PivotCalc.FieldDef("Amount", null, null, false, "decimal");
			PivotCalc.PivotInputConfig config = new PivotCalc.PivotInputConfig();
			// Region comes first in the group keys, so the top level groups by Region and each
			// region's entries group by Year.
			config.GroupKeyFields = new PivotCalc.GroupFieldGroup[] { new PivotCalc.GroupFieldGroup(region), new PivotCalc.GroupFieldGroup(year) };
			config.DisplayFields = new PivotCalc.FieldGroup(region, year, amount);
			config.TotalsFields = new PivotCalc.FieldGroup(amount);

			// Worked totals: North is 10 + 20 + 1.5 = 31.5, split into 2025 with 10 and 2026 with
			// 20 + 1.5 = 21.5; South is 5.
			ArrayList pivot = new PivotCalc().CreatePivot(null, rows, 0, config);

			PivotCalc.PivotEntry north = (PivotCalc.PivotEntry)pivot[0];
			Assert.Equal(2, pivot.Count);
			Assert.Equal("Region: North", north.FieldValue);
			Assert.Equal(31.5m, north.Totals[amount]);
			Assert.Equal(new[] { "Year: 2025", "Year: 2026" }, Array.ConvertAll(north.SubEntries, e => e.FieldValue));
			Assert.Equal(21.5m, north.SubEntries[1].Totals[amount]);
			// For a group key field, Totals holds the group's key value, here "2026".
			Assert.Equal("2026", north.SubEntries[1].Totals[year]);
			Assert.Equal(5m, ((PivotCalc.PivotEntry)pivot[1]).Totals[amount]);
		}

		[Fact]
		public void AScriptDrawsTheQrCodeOfItsText()
		{
			string text = (string)JobsApp.Run(JobsApp.Open(), "return qr:CreateAsText(\"hello\", \"#\", \".\", \"|\")");

			// Rows are separated by "|". The trailing separator is trimmed before splitting so
			// that no empty row is counted.
			string[] rows = text.TrimEnd('|').Split('|');
			// version 1 (21 modules) with 4 modules of quiet zone round it, one character a module
			Assert.Equal(29, rows.Length);
			Assert.All(rows, r => Assert.Equal(29, r.Length));
			// Row 0 lies in the quiet zone, so it is all light characters.
			Assert.Equal(new string('.', 29), rows[0]);
			// the top row of the finder pattern in the top left corner
			Assert.Equal("....#######.", rows[4].Substring(0, 12));
		}
	}
}
