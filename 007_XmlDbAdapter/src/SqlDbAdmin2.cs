/*
 * Keeps an SQL Server database's tables in step with an application schema, and copies data
 * between that database and an XML file store. CheckForUpgrades reads the schema version and
 * serialized table layout kept in the _CelSystem table. When the version differs or cannot be
 * read, it builds a DatabaseDef for the old layout and another for the current schema with
 * SchemaToDatabaseDef. CompareWith and Prune then mark each table, field, index and constraint as
 * Same, Add, Update or Delete. ApplyUpgrade turns those marks into batched SQL run inside one
 * transaction. StateItemList and StateItem carry the change marks, and the TablePrefix goes into
 * every generated table and index name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;

using MongoDB.Driver;
using MongoDB.Bson;

using Radeo.Utilities;

using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AppSharp.XAML;
using ZenriNex;
using Schema = ZenriNex.Schema;
using Utility = Radeo.Utilities.Utility;

namespace XmlDbAdapter
{
	/// <summary>
	/// Admin plugin holding connection settings, table prefix and adapter. Its main job is the
	/// one-time schema upgrade run through CheckForUpgrades.
	/// </summary>
	[Serializable]
	public class SqlDbAdmin2 : ICeliumClient, ISupportsUserSettings
	{
		#region DatabaseDef Class

		/// <summary>
		/// Table layout of one database, either generated from a schema or read back from
		/// _CelSystem. After CompareWith and Prune it holds only the tables that need work, each
		/// carrying its change marks.
		/// </summary>
		internal class DatabaseDef
		{
			/// <summary>
			/// Supplies GetTableName for the prefixed _CelSystem name in Prune and CompareWith, so
			/// it must be set before either is called.
			/// </summary>
			public SqlDbAdmin2 Owner;

			/// <summary>
			/// Set from the stored value by Detokenize. Tokenize writes the current UTC time
			/// instead of this field.
			/// </summary>
			public DateTime Date = DateTime.Now;
			/// <summary>
			/// Set by CompareWith when the root table name changed. CheckForUpgrades runs
			/// ApplyUpgrade on this flag alone even when no tables remain.
			/// </summary>
			public bool NewRoot;
			/// <summary>
			/// Keyed by Name so Diff and Find can match old and new tables by name.
			/// </summary>
			public StateItemList<TableDef> Tables = new StateItemList<TableDef>("Name");
			public string RootTable;
			/// <summary>
			/// Detokenize accepts only 1 or 2. For version 1 it clears every index's Clustered
			/// flag.
			/// </summary>
			public int Version = 2;

			/// <summary>
			/// Runs after CompareWith. It raises tables with changed children to Update, cascades
			/// table deletes to their indices and constraints, and picks Alter or SelectInto per
			/// table. It then propagates rebuilds to tables whose constraints point at a rebuilt
			/// table, and finally removes tables still marked Same. Propagation can raise a table's
			/// state after that table's own pass has run, and a second call reprocesses such
			/// tables.
			/// </summary>
			public void Prune()
			{
				// mark all table changes as updates if there is a single change or indices changed.
				foreach (TableDef tdef in Tables)
				{
					// Only unchanged tables are checked here. One changed field, index or
					// constraint makes the whole table an Update, so later steps and ApplyUpgrade
					// visit it.
					if (tdef.State == ChangeStatus.Same)
					{
						foreach (TableDef.FieldDef fdef in tdef.Fields)
							if (fdef.State != ChangeStatus.Same)
								tdef.State = ChangeStatus.Update;

						foreach (TableDef.IndexDef idef in tdef.Indices)
							if (idef.State != ChangeStatus.Same)
								tdef.State = ChangeStatus.Update;

						foreach (TableDef.ConstraintDef idef in tdef.Constraints)
							if (idef.State != ChangeStatus.Same)
								tdef.State = ChangeStatus.Update;
					}
				}

				// when deleting a table, make sure indices are also deleted
				foreach (TableDef tdef in Tables)
				{
					// ApplyUpgrade's drop loops look at each index's and constraint's own state,
					// so a deleted table passes Delete down to them.
					if (tdef.State == ChangeStatus.Delete)
					{
						foreach (TableDef.IndexDef idef in tdef.Indices)
							idef.State = ChangeStatus.Delete;
						foreach (TableDef.ConstraintDef idef in tdef.Constraints)
							idef.State = ChangeStatus.Delete;
					}
				}

				// Computed once with the owner's prefix, for example prefix "app_" gives
				// "app__CelSystem".
				string celSystemName = Owner.GetTableName("_CelSystem");
				foreach (TableDef tdef in Tables.ToArray())
				{
					#region Detect What Changes Require Table Rebuilds (SelectInto, the default is Alter)

					// celSystem is always select into, cannot be altered
					if (tdef.Name == celSystemName)
					{
						// The system table is rebuilt and at least updated on every upgrade, so
						// its default row holding the serialized layout and version is rewritten
						// each time.
						tdef.Strategy = TableDef.StrategyType.SelectInto;
						if (tdef.State == ChangeStatus.Same)
							tdef.State = ChangeStatus.Update;
					}

					// when the path link index changes, we must also change the sort order
					if (tdef.OldItem != null)
					{
						// OldItem was set by Compare during Diff. Moving from no default sort to a
						// default sort adds the IDX_DEFAULTSORT index, which is built clustered,
						// so the table is rebuilt.
						var tbd = (TableDef) tdef.OldItem;
						if (tbd.OrgCType != null)
						{
							if (tbd.OrgCType.DefaultSort == null || tbd.OrgCType.DefaultSort.Length == 0)
							{
								if (tdef.OrgCType != null && tdef.OrgCType.DefaultSort != null && tdef.OrgCType.DefaultSort.Length > 0)
								{
									tdef.Strategy = TableDef.StrategyType.SelectInto;
								}
							}
						}
					}

					// all additions require rebuild
					if (tdef.State == ChangeStatus.Add)
					{
						// A new table is created whole by CREATE TABLE in the SelectInto branch of
						// ApplyUpgrade. Its constraints and indices are marked Add so the creation
						// loops emit them.
						tdef.Strategy = TableDef.StrategyType.SelectInto;

						// mark constraints and indices as add
						foreach (TableDef.ConstraintDef cdef in tdef.Constraints)
							cdef.State = ChangeStatus.Add;
						foreach (TableDef.IndexDef idef in tdef.Indices)
							idef.State = ChangeStatus.Add;
					}
					else
					{
						foreach (TableDef.IndexDef idef in tdef.Indices)
						{
							// An index that is new and unique, or that turns from non-unique to
							// unique, forces a rebuild. The rebuild path then removes duplicate
							// rows through CheckForUniqueIndexDups.
							if (idef.Unique && (idef.OldItem == null || (idef.OldItem != null && !((TableDef.IndexDef) idef.OldItem).Unique)))
							{
								tdef.Strategy = TableDef.StrategyType.SelectInto;
							}
						}

						// if the table has been updated, but requires select into, we make sure all constraints are forced to be updates
						// so they are applied after the new table rebuilds
						if(tdef.State == ChangeStatus.Update && tdef.Strategy == TableDef.StrategyType.SelectInto)
							foreach (TableDef.ConstraintDef idef in tdef.Constraints)
								if (idef.State == ChangeStatus.Same)
									idef.State = ChangeStatus.Update;

						// many changes can require updating
						foreach (TableDef.FieldDef fdef in tdef.Fields)
						{
							// weird types also require rebuilding
							if (fdef.State == ChangeStatus.Update)
							{
								// A changed field whose new type is image or timestamp cannot be
								// altered in place here, so the table is copied into a new one.
								if (fdef.Type == "image" || fdef.Type == "timestamp")
								{
									tdef.Strategy = TableDef.StrategyType.SelectInto;
								}

								// certain type updates require rebuilds
								var oldType = ((TableDef.FieldDef) fdef.OldItem).Type;
								// Moving away from ntext or text to any other type forces a
								// rebuild.
								if (oldType == "ntext" || oldType == "text")
								{
									if (fdef.Type != oldType)
									{
										tdef.Strategy = TableDef.StrategyType.SelectInto;
									}
								}
								// A datetime column may be altered in place only to exactly
								// "ntext" or "nvarchar". For example, datetime to nvarchar(255)
								// does not match either string, so the table is rebuilt.
								if (oldType == "datetime")
								{
									if (fdef.Type != "ntext" && fdef.Type != "nvarchar")
									{
										tdef.Strategy = TableDef.StrategyType.SelectInto;
									}
								}
								// A sized nvarchar may stay in place only when it becomes ntext or
								// another nvarchar size. For example, nvarchar(255) to int forces
								// a rebuild.
								if (oldType.StartsWith("nvarchar"))
								{
									if (fdef.Type != "ntext" && !fdef.Type.StartsWith("nvarchar"))
									{
										tdef.Strategy = TableDef.StrategyType.SelectInto;
									}
								}
								// nvarchar to ntext is done by rebuild, but TryToCopyOver keeps
								// the column in the copy list even though it is an Update. The
								// rebuild normally copies only Same fields.
								if (oldType.StartsWith("nvarchar"))
								{
									if (fdef.Type == "ntext")
									{
										tdef.Strategy = TableDef.StrategyType.SelectInto;
										// Read in ApplyUpgrade when building the insert-select
										// column list.
										fdef.TryToCopyOver = true;
									}
								}
							}

							// it does not matter whether a field is deleted. all updates / deletes/ additions to a field can affect
							// indices or constraints. if all indices / constraints are not going to be added later, there is no point in
							// deleting them now, because they will get rebuilt later regardless.
							if (fdef.State == ChangeStatus.Add || fdef.State == ChangeStatus.Update)
							{
								// An added or changed field marks every index that uses it for
								// drop and re-create. Under SelectInto, every index is marked,
								// because the rebuilt table starts without any.
								foreach (TableDef.IndexDef idef in tdef.Indices)
								{
									foreach (var scol in idef.Fields)
										if (scol.ColumnID == fdef.Name)
										{
											if (idef.State == ChangeStatus.Same)
												idef.State = ChangeStatus.Update;
										}
									if (tdef.Strategy == TableDef.StrategyType.SelectInto)
									{
										if (idef.State == ChangeStatus.Same)
											idef.State = ChangeStatus.Update;
									}
								}
								// Same rule for constraints on this field. ThisField holds the
								// column name the constraint applies to.
								foreach (TableDef.ConstraintDef cdef in tdef.Constraints)
								{
									if (cdef.ThisField == fdef.Name)
										if (cdef.State == ChangeStatus.Same)
											cdef.State = ChangeStatus.Update;
									if (tdef.Strategy == TableDef.StrategyType.SelectInto)
									{
										if (cdef.State == ChangeStatus.Same)
											cdef.State = ChangeStatus.Update;
									}
								}
							}
						}
					}

					#endregion

					#region Perform Dependency Update Propagation

					// updates to a primary key will force all constraints that reference it to be updated too...
					if (tdef.Strategy == TableDef.StrategyType.SelectInto)
					{
						// Other tables with a constraint whose ForeignTable is this rebuilt table
						// get that constraint and their own state raised. The constraint is then
						// dropped before the old table goes and added back afterwards.
						foreach (TableDef table in Tables)
							foreach (TableDef.ConstraintDef cdef in table.Constraints)
								if (cdef.ForeignTable == tdef.Name)
								{
									if (cdef.State == ChangeStatus.Same)
										cdef.State = ChangeStatus.Update;
									if (table.State == ChangeStatus.Same)
										table.State = ChangeStatus.Update;
								}
					}

					#endregion

					if (tdef.Strategy == TableDef.StrategyType.SelectInto)
					{
						// it is easier to remove / add constraints in an alter, so we do so
						foreach (TableDef.ConstraintDef cdef in tdef.Constraints)
							if (cdef.State == ChangeStatus.Same)
								cdef.State = ChangeStatus.Update;
						foreach (TableDef.IndexDef cdef in tdef.Indices)
							if (cdef.State == ChangeStatus.Same)
								cdef.State = ChangeStatus.Update;
					}
				}

				// prune the unused tables
				foreach (TableDef cdef in Tables.ToArray())
				{
					// Tables still Same after all passes need no SQL and are removed, so
					// Tables.Count tells CheckForUpgrades whether anything is left to apply.
					if (cdef.State == ChangeStatus.Same)
						Tables.Remove(cdef);
				}
			}

			/// <summary>
			/// Called on the new layout with the old one. Tables.Diff marks added, deleted and
			/// changed tables and appends deleted ones to this list. Matched tables then diff their
			/// indices, constraints and fields. The _CelSystem state is forced, and changed default
			/// rows can raise a table to Update.
			/// </summary>
			public void CompareWith(bool forceNewCelSystem, DatabaseDef oldDef)
			{
				if (oldDef.RootTable != RootTable)
					NewRoot = true;

				Tables.Diff(oldDef.Tables);

				foreach (TableDef table in Tables)
				{
					// Tables whose names start with BL_ keep whatever state Diff gave them and are
					// not compared further.
					if (table.Name.StartsWith("BL_"))
						continue;

					// we don't want to bother comparing fields and indices for tables that need to be added, they are added to the new table definition
					// we also don't need to worry about this when a table is to be deleted
					if (table.State != ChangeStatus.Delete && table.State != ChangeStatus.Add)
					{
						// OldItem was filled in when Diff called Compare on this matched table.
						table.Indices.Diff(((TableDef) table.OldItem).Indices);
						table.Constraints.Diff(((TableDef) table.OldItem).Constraints);
						table.Fields.Diff(((TableDef) table.OldItem).Fields);
					}

					// if the CelSystem is to be changed, when force newCelsystem is true, we make it an add, because the default CelsSytem used
					// by the foreign key link is outdated, and will truncate the default values of CelSystem if it is change in this way
					if (table.Name == Owner.GetTableName("_CelSystem")
						&& oldDef.Tables.Find(Owner.GetTableName("_CelSystem")) != null)
						table.State = forceNewCelSystem ? ChangeStatus.Add : ChangeStatus.Update;

					// compare default contents
					bool defContentsChanged = false;
					// Only tables still Same are checked. Rows are matched by position, and a key
					// counts only when the old row has a non-null value for it. For example, old
					// {Title:"A"} against new {Title:"B"} gives Update, while a key missing from
					// the old row is ignored. A different row count also gives Update.
					if (table.DefaultContents != null && table.State == ChangeStatus.Same)
					{
						int defConInd = 0;
						if (((TableDef) table.OldItem).DefaultContents.Count != table.DefaultContents.Count)
							defContentsChanged = true;
						else
							foreach (Hashtable defCon in table.DefaultContents)
							{
								// Row i of the new list is compared with row i of the old list.
								Hashtable oldDefCon = ((TableDef) table.OldItem).DefaultContents[defConInd];
								foreach (DictionaryEntry decEntry in defCon)
								{
									if (oldDefCon[decEntry.Key] != null && !oldDefCon[decEntry.Key].Equals(decEntry.Value))
										defContentsChanged = true;
								}
								defConInd++;
							}
						if (defContentsChanged)
							table.State = ChangeStatus.Update;
					}
				}
			}

			/// <summary>
			/// Detokenizes the specified data.
			/// </summary>
			/// <param name="data">The data.</param>
			/// <param name="schema">The schema.</param>
			public void Detokenize(string data, Schema schema)
			{
				// Tokens are separated by '^'. Tokenize writes a literal '^' inside a value as
				// "!%&@!", and this restores it. An empty token becomes null, so a value stored as
				// "" or null reads back as null.
				string[] items = data.Split(new[] {'^'});
				var nitems = new ArrayList();
				foreach (var t in items)
				{
					var s = t.Replace("!%&@!", "^");
					if (s == "") s = null;
					nitems.Add(s);
				}
				items = null;

				// Reads tokens in order. MustBe consumes a marker word, so the reads below must
				// follow the exact order Tokenize writes in.
				var toker = new Tokenizer(nitems);
				toker.MustBe("DatabaseDef");
				Version = int.Parse(toker.GetNext());

				if (Version != 1 && Version != 2)
					throw new ApplicationException("Unrecognized database schema serialization version");

				// The date is stored as an OLE Automation double.
				double oadate = double.Parse(toker.GetNext());
				Date = DateTime.FromOADate(oadate);

				RootTable = toker.GetNext();
				NewRoot = toker.GetNext() == "1";
				toker.MustBe("Tables");
				Tables = new StateItemList<TableDef>("Name");

				var numTables = int.Parse(toker.GetNext());
				for (var j = 0; j < numTables; j++)
				{
					toker.MustBe("Tbl");
					var tbl = new TableDef();
					tbl.Name = toker.GetNext();

					// The table's complex type is looked up by name in the current schema, not the
					// one the layout came from.
					tbl.OrgCType = schema.FindElement(toker.GetNext());

					toker.MustBe("Cons");
					var numConstraints = int.Parse(toker.GetNext());
					tbl.Constraints = new StateItemList<TableDef.ConstraintDef>("Name");
					for (var i = 0; i < numConstraints; i++)
					{
						toker.MustBe("Con");
						// The four tokens are read left to right as name, this field, foreign
						// table and foreign field. The Type set by the constructor for a null
						// foreign field is then overwritten by the next token.
						var con = new TableDef.ConstraintDef(toker.GetNext(), toker.GetNext(),
						                                     toker.GetNext(), toker.GetNext());
						con.Enabled = toker.GetNext() == "1";
						con.Type = toker.GetNext();
						tbl.Constraints.Add(con);
					}

					toker.MustBe("DefCon");
					var numRows = int.Parse(toker.GetNext());
					tbl.DefaultContents = new List<Hashtable>();
					for (var k = 0; k < numRows; k++)
					{
						toker.MustBe("DefConRow");
						var numValues = int.Parse(toker.GetNext());
						Hashtable row = new Hashtable();
						for (var z = 0; z < numValues; z++)
						{
							var field = toker.GetNext();
							var value = toker.GetNext();
							object valueObj = value;
							var i2 = 0;
							// Only Position and _RecID are turned back into ints, for example "-1"
							// becomes -1. Every other value stays a string. This lets
							// CompareWith's Equals match the int values SchemaToDatabaseDef puts
							// in those columns.
							if (field == "Position" || field == "_RecID")
							{
								if (value != null && value.Length > 0)
								{
									if (char.IsDigit(value[0]) || value[0] == '-')
									{
										if (int.TryParse(value, out i2))
										{
											valueObj = i2;
										}
									}
								}
							}
							row[field] = valueObj;
						}
						tbl.DefaultContents.Add(row);
					}

					toker.MustBe("Indices");
					var numIndices = int.Parse(toker.GetNext());
					tbl.Indices = new StateItemList<TableDef.IndexDef>("Name");
					for (var k = 0; k < numIndices; k++)
					{
						toker.MustBe("Idx");
						var index = new TableDef.IndexDef();
						index.Name = toker.GetNext();
						index.Owner = tbl;
						index.Clustered = toker.GetNext() == "1";
						// Layouts written as version 1 are read with no clustered indices.
						if (Version == 1)
							index.Clustered = false;
						index.Deep = toker.GetNext() == "1";
						index.Unique = toker.GetNext() == "1";
						var numFields = int.Parse(toker.GetNext());
						var fields = new List<SortColumn>();
						for (var i = 0; i < numFields; i++)
						{
							toker.MustBe("Fld");
							var sc = new SortColumn();
							sc.ColumnID = toker.GetNext();
							// "1" means ascending and anything else means descending, matching
							// Tokenize.
							sc.Direction = toker.GetNext() == "1" ? SortDirection.Ascending : SortDirection.Descending;
							fields.Add(sc);
						}
						index.Fields = fields;
						tbl.Indices.Add(index);
					}

					toker.MustBe("Flds");
					tbl.Fields = new StateItemList<TableDef.FieldDef>("Name");
					var numFields2 = int.Parse(toker.GetNext());
					for (var i = 0; i < numFields2; i++)
					{
						toker.MustBe("Fld");
						var field = new TableDef.FieldDef();
						field.Name = toker.GetNext();
						field.Calculation = toker.GetNext();
						field.Clustered = toker.GetNext() == "1";
						field.Identity = toker.GetNext() == "1";
						field.IsNullable = toker.GetNext() == "1";
						field.MayExist = toker.GetNext() == "1";
						// Tokenize writes the CLR type's ToString() here and "" when there is
						// none.
						string oc = toker.GetNext();
						if (oc == "")
							field.OriginalType = null;
						else
							field.OriginalType = Type.GetType(oc);
						oc = toker.GetNext();
						// The original field is looked up by name on the table's complex type.
						// Tables with no complex type get none.
						if (tbl.OrgCType != null && oc != null)
							field.OriginalField = tbl.OrgCType.FindField(oc);
						else
							field.OriginalField = null;
						field.Type = toker.GetNext();
						tbl.Fields.Add(field);
					}
					Tables.Add(tbl);
				}
			}

			/// <summary>
			/// Writes the layout as one '^'-separated string in the exact marker and count order
			/// that Detokenize reads. Booleans are written as "1" or "0", and null values and empty
			/// names as empty tokens.
			/// </summary>
			public string Tokenize()
			{
				// items is easiest of we just use an array list first and then convert it to an array, instead my having to count calls
				var items = new ArrayList(500);

				items.Add("DatabaseDef");
				items.Add(Version.ToString());
				// The stored date is the time of serialization in UTC, not the Date field.
				items.Add((DateTime.Now.ToUniversalTime()).ToOADate().ToString());
				items.Add(RootTable);
				items.Add(NewRoot ? "1" : "0");
				items.Add("Tables");
				items.Add(Tables.Count.ToString());
				foreach (TableDef tbl in Tables)
				{
					items.Add("Tbl");
					items.Add(tbl.Name);

					// An empty name here reads back as null, and FindElement then looks up null.
					items.Add(tbl.OrgCType == null ? "" : tbl.OrgCType.Name);

					items.Add("Cons");
					items.Add(tbl.Constraints == null ? "0" : tbl.Constraints.Count.ToString());
					if (tbl.Constraints != null)
						foreach (TableDef.ConstraintDef cons in tbl.Constraints)
						{
							items.Add("Con");
							items.Add(cons.Name);
							items.Add(cons.ThisField);
							items.Add(cons.ForeignTable);
							items.Add(cons.ForeignField);
							items.Add(cons.Enabled ? "1" : "0");
							items.Add(cons.Type);
						}

					items.Add("DefCon");
					items.Add(tbl.DefaultContents == null
					          	? "0"
					          	: tbl.DefaultContents.Count.ToString());
					if (tbl.DefaultContents != null)
						foreach (Hashtable defCon in tbl.DefaultContents)
						{
							items.Add("DefConRow");
							items.Add(defCon.Count.ToString());
							foreach (DictionaryEntry entry in defCon)
							{
								items.Add(entry.Key.ToString());
								// Values are written with ToString, so an int 5 becomes "5". Only
								// Position and _RecID are turned back into ints on reading.
								items.Add(entry.Value.ToString());
							}
						}

					items.Add("Indices");
					items.Add(tbl.Indices == null ? "0" : tbl.Indices.Count.ToString());
					if (tbl.Indices != null)
						foreach (TableDef.IndexDef idef in tbl.Indices)
						{
							items.Add("Idx");
							items.Add(idef.Name);
							items.Add(idef.Clustered ? "1" : "0");
							items.Add(idef.Deep ? "1" : "0");
							items.Add(idef.Unique ? "1" : "0");
							items.Add(idef.Fields.Count.ToString());
							foreach (SortColumn sc in idef.Fields)
							{
								items.Add("Fld");
								items.Add(sc.ColumnID);
								items.Add(sc.Direction == SortDirection.Ascending
								          	? "1"
								          	: "0");
							}
						}

					items.Add("Flds");
					items.Add(tbl.Fields.Count.ToString());
					foreach (TableDef.FieldDef fdef in tbl.Fields)
					{
						items.Add("Fld");
						items.Add(fdef.Name);
						items.Add(fdef.Calculation);
						items.Add(fdef.Clustered ? "1" : "0");
						items.Add(fdef.Identity ? "1" : "0");
						items.Add(fdef.IsNullable ? "1" : "0");
						items.Add(fdef.MayExist ? "1" : "0");
						items.Add(fdef.OriginalType == null ? "" : fdef.OriginalType.ToString());
						items.Add(fdef.OriginalField == null ? "" : fdef.OriginalField.Name);
						items.Add(fdef.Type);
					}
				}
				var sb = new StringBuilder();
				foreach (string item in items)
				{
					// Any '^' inside a value is replaced by the escape token before joining. Each
					// item, including the last, is followed by '^'.
					sb.Append((item == null ? "" : item.Replace("^", "!%&@!")) + "^");
				}
				return sb.ToString();
			}
		}

		#endregion

		#region StateItemList Class

		/// <summary>
		/// List of change-tracked items that can also be looked up by the value of the public field
		/// named by Key.
		/// </summary>
		internal class StateItemList<T> : List<T> where T : StateItem
		{
			public string Key;
			/// <summary>
			/// Built by the first Find call from the items present at that time. Items added later
			/// are not placed in it by the shown code.
			/// </summary>
			private Hashtable cache;

			public StateItemList(string key)
			{
				this.Key = key;
			}

			/// <summary>
			/// Called on the new list with the old one. Old items missing from the new list are
			/// marked Delete and appended. Matching items become Update when Compare fails and they
			/// are still Same, or Same when it passes. New items missing from the old list become
			/// Add. For example, old {A,B} and new {B,C} with B unchanged gives C Add, B Same, and
			/// A Delete appended. Names starting with BL_ or containing Parent_BL_ are left
			/// untouched.
			/// </summary>
			public void Diff(StateItemList<T> oldList)
			{
				var deletedItems = new StateItemList<T>("Name");
				foreach (T item in oldList)
				{
					StateItem item2 = Find(item.Name);
					if (item2 == null)
					{
						// deleted

						// managed bl fields are not something we care about
						if (!item.Name.StartsWith("BL_")
						    && !item.Name.Contains("Parent_BL_"))
						{
							item.State = ChangeStatus.Delete;
							deletedItems.Add(item);
						}
					}
					else if (!item2.Compare(item))
					{
						// changed
						// managed bl fields are not something we care about
						if (!item.Name.StartsWith("BL_")
						    && !item.Name.Contains("Parent_BL_")
						    && item2.State == ChangeStatus.Same)
						{
							item2.State = ChangeStatus.Update;
						}
					}
					else
					{
						// A passing comparison resets the state to Same, whatever it was before.
						item2.State = ChangeStatus.Same;
					}
				}

				foreach (StateItem si in this)
				{
					// managed bl fields are not something we care about
					if (!si.Name.StartsWith("BL_")
					    && !si.Name.Contains("Parent_BL_")
					    && (oldList.Find(si.Name) == null))
					{
						si.State = ChangeStatus.Add;
					}
				}
				// Deleted items join the new list so later code can emit drops for them.
				AddRange(deletedItems);
			}

			/// <summary>
			/// Returns a new list with the same key holding only items in the given state, in their
			/// original order.
			/// </summary>
			public StateItemList<T> Filter(ChangeStatus status)
			{
				var list = new StateItemList<T>(Key);
				foreach (StateItem sitem in this)
					if (sitem.State == status)
						list.Add((T) sitem);
				return list;
			}

			/// <summary>
			/// With true, returns constraints whose Type is null, which GetSqlText writes as
			/// FOREIGN KEY. With false, it returns those with a Type such as UNIQUE or PRIMARY KEY.
			/// Every item must be a ConstraintDef.
			/// </summary>
			public StateItemList<TableDef.ConstraintDef> ContraintFilterForeignKeys(bool includeExclude)
			{
				var list = new StateItemList<TableDef.ConstraintDef>(Key);
				foreach (StateItem sitem in this)
				{
					var con = (TableDef.ConstraintDef) sitem;
					if (includeExclude)
					{
						if (con.Type == null)
							list.Add(con);
					}
					else if (con.Type != null)
						list.Add(con);
				}
				return list;
			}

			/// <summary>
			/// Reads the public field named by Key through reflection on each item to build the
			/// cache. A key that is not present returns null.
			/// </summary>
			public StateItem Find(string key)
			{
				if (cache == null)
				{
					cache = new Hashtable();
					foreach (StateItem item in this)
					{
						string nkey = (string) item.GetType().GetField(Key).GetValue(item);
						cache[nkey] = item;
					}
				}
				return (StateItem) cache[key];
			}
		}

		#endregion

		#region State Item, Table, and Field Defs

		internal enum ChangeStatus
		{
			Same,
			Delete,
			Add,
			Update
		}

		/// <summary>
		/// Base for anything diffed by name. The field names passed to the constructor are the
		/// public fields Compare checks.
		/// </summary>
		internal class StateItem
		{
			public ChangeStatus State;
			public string Name;
			public StateItem OldItem;
			private string[] Fields;

			public StateItem(params string[] fields)
			{
				Fields = fields;
			}

			/// <summary>
			/// Records the old item in OldItem, then compares each listed field by reflection and
			/// Equals before calling CustomCompare. Both null counts as equal. Old non-null and new
			/// null fails, through Equals(null). Two boxed bools with the same value pass through
			/// Equals.
			/// </summary>
			public bool Compare(StateItem item0)
			{
				OldItem = item0;

				var item = item0;
				foreach (string s in Fields)
				{
					FieldInfo fi = item.GetType().GetField(s);
					object val2 = fi.GetValue(item);

					object val = item.GetType().GetField(s).GetValue(this);
					if (val2 == null && val != null)
						return false;
					if (val2 != val && !val2.Equals(val))
						return false;
				}
				if (!CustomCompare(item))
					return false;
				return true;
			}

			/// <summary>
			/// Extra comparison hook for subclasses. The base version accepts everything.
			/// </summary>
			public virtual bool CustomCompare(StateItem item)
			{
				return true;
			}
		}

		/// <summary>
		/// One table with its fields, indices, constraints, default rows and chosen rebuild
		/// strategy.
		/// </summary>
		internal class TableDef : StateItem
		{
			public enum StrategyType
			{
				Alter,
				SelectInto
			}
			/// <summary>
			/// Starts as Alter, the first enum member, until Prune chooses SelectInto.
			/// </summary>
			public StrategyType Strategy;
			/// <summary>
			/// Schema type the table was generated from. Enum, session and system tables have none.
			/// </summary>
			public Schema.ComplexType OrgCType;
			public StateItemList<ConstraintDef> Constraints = new StateItemList<ConstraintDef>("Name");
			/// <summary>
			/// Rows that ApplyUpgrade deletes and re-inserts whenever the table is added or
			/// updated.
			/// </summary>
			public List<Hashtable> DefaultContents;
			public StateItemList<FieldDef> Fields = new StateItemList<FieldDef>("Name");
			public StateItemList<IndexDef> Indices = new StateItemList<IndexDef>("Name");

			/// <summary>
			/// No field names are given, so Compare on tables checks nothing and they match by name
			/// alone. A table's own Update comes from Prune, default rows or the _CelSystem rule.
			/// </summary>
			public TableDef() : base()
			{}

			internal class ConstraintDef : StateItem
			{
				public string Type;
				public string ThisField;
				public string ForeignTable;
				public string ForeignField;
				public bool Enabled;

				/// <summary>
				/// Only constraints that are enabled and have names under 128 characters are added
				/// by ApplyUpgrade.
				/// </summary>
				public bool Valid
				{
					get { return Name.Length < 128 && Enabled; }
				}

				/// <summary>
				/// A null foreign field means the third argument is a constraint kind such as
				/// "UNIQUE". It is kept in Type as well as ForeignTable.
				/// </summary>
				public ConstraintDef(string name, string thisField, string foreignTable, string foreignField)
					: base("Name", "ThisField", "ForeignTable", "ForeignField", "Enabled")
				{
					Name = name;
					ThisField = thisField;
					ForeignTable = foreignTable;
					ForeignField = foreignField;
					if (foreignField == null)
						Type = foreignTable;
				}

				public ConstraintDef(string name, string thisField, string type)
					: this(name, thisField, type, null)
				{}

				/// <summary>
				/// For example, a typed constraint gives "[PK_T] PRIMARY KEY NONCLUSTERED
				/// (_RecID)", and a foreign key gives "[FK] FOREIGN KEY (a) REFERENCES [T](b)".
				/// </summary>
				public string GetSqlText(TableDef owner)
				{
					string retVal = null;
					if (Type == null)
					{
						retVal = "[" + Name + "]" + " FOREIGN KEY " + "(" + ThisField + ")" + " REFERENCES " + "[" +
						         ForeignTable + "]" + "(" + ForeignField + ")";
					}
					else
						retVal = "[" + Name + "] " + Type + " (" + ThisField + ")";
					return retVal;
				}
			}

			internal class FieldDef : StateItem
			{
				public string Type;
				/// <summary>
				/// CLR type used to pick the NOT NULL default value in GetSqlText.
				/// </summary>
				public Type OriginalType;
				public Schema.ElementField OriginalField;

				public bool IsNullable;
				public bool Clustered;
				public bool Identity;
				/// <summary>
				/// When set, ALTER TABLE ADD is wrapped in a COL_LENGTH check so an existing column
				/// is not added twice.
				/// </summary>
				public bool MayExist;

				public string Calculation;

				/// <summary>
				/// Set by Prune for nvarchar-to-ntext changes so the rebuild copies this column's
				/// data.
				/// </summary>
				internal bool TryToCopyOver;

				/// <summary>
				/// Compare checks name, type, nullability, clustering, identity and calculation.
				/// </summary>
				public FieldDef() : base("Name", "Type", "IsNullable", "Clustered", "Identity", "Calculation")
				{ }

				public FieldDef(string name, string type, bool nullable, Type baseType, Schema.ElementField field)
					: this()
				{
					Name = name;
					Type = type;
					IsNullable = nullable;
					OriginalField = field;
					OriginalType = baseType;
				}

				/// <summary>
				/// Builds one column definition for CREATE or ALTER. ntext becomes nvarchar(max)
				/// when the adapter supports it. A Calculation becomes " AS &lt;calc&gt; END", so
				/// "CASE WHEN x IS NULL THEN [ID] ELSE x" yields a complete CASE expression.
				/// </summary>
				public string GetSqlText(SqlDbAdmin2 dbadmin, ref int paramNum,
				                         Hashtable paramList, TableDef owner, bool forAlter)
				{
					string sqlType = Type;
					if (dbadmin.Adapter.GetSupportedFeatures().SupportsVarCharMax && Type == "ntext")
						sqlType = "nvarchar(max)";

					string retVal = "[" + Name + "] " + (sqlType == null ? "" : sqlType) + " ";
					retVal += Identity ? " IDENTITY NOT NULL " : "";
					retVal += Calculation == null ? "" : " AS " + Calculation + " END ";

					// The default value is formatted per CLR type: bools as 1 or 0, int and long
					// bare, everything else quoted, and no value as ''. For example, an int
					// default of 0 gives "DEFAULT (0)".
					object defaultStr = AppSharp.XAML.Compiler.GetDefaultForType(OriginalType);
					string valStr = "";
					if (defaultStr == null)
					{
						valStr = "''";
					}
					else
					{
						if (defaultStr.GetType() == typeof (bool))
							valStr = ((bool) defaultStr) ? "1" : "0";
						else if (defaultStr.GetType() == typeof (long) || defaultStr.GetType() == typeof (int))
							valStr = defaultStr.ToString();
						else if (defaultStr.GetType() == typeof (DateTime))
							valStr = "'" + defaultStr.ToString() + "'";
						else
							valStr = "'" + defaultStr.ToString() + "'";
					}

					// Only CREATE TABLE text (forAlter false) gets NOT NULL DEFAULT for
					// non-nullable columns.
					if (!IsNullable && !forAlter)
					{
						retVal += "NOT NULL DEFAULT (" + valStr + ") ";
					}
					return retVal;
				}

				public override bool CustomCompare(StateItem item)
				{
					var fld = (FieldDef) item;
					if (fld.Type != Type)
						return false;
					return true;
				}
			}

			/// <summary>
			/// Compared by name, clustering and uniqueness, plus the ordered field list in
			/// CustomCompare. Deep is not part of the comparison.
			/// </summary>
			internal class IndexDef : StateItem
			{
				public bool Clustered;
				public List<SortColumn> Fields = new List<SortColumn>();
				public bool Unique;
				public bool Deep;
				internal TableDef Owner;

				public IndexDef() : base("Name", "Clustered", "Unique")
				{ }

				/// <summary>
				/// Creates an index with no fields, not unique and not deep. Callers add
				/// SortColumns afterwards, as IDX_DEFAULTSORT does.
				/// </summary>
				public IndexDef(string name, bool clustered)
					: this(null, name, clustered, null, true, false, false)
				{ }

				public IndexDef(string name, bool clustered, string field)
					: this(name, clustered, field, true)
				{ }

				public IndexDef(string name, bool clustered, string field, bool ascDesc)
					: this(null, name, clustered, new[] {field}, ascDesc, false, false)
				{ }

				/// <summary>
				/// Null or empty field names are skipped and at most 16 fields are kept, so 18
				/// names give the first 16. When the table has a complex type whose schema has no
				/// CreateDate, that schema's CreateDate is set to the current time in invariant
				/// format.
				/// </summary>
				public IndexDef(TableDef tdef, string name, bool clustered, string[] fields,
				                bool ascDesc, bool unique, bool deep)
					: this()
				{
					Name = name;
					Clustered = clustered;
					Owner = tdef;
					Unique = unique;
					Deep = deep;

					int count = 0;
					if (fields != null)
						foreach (string field in fields)
						{
							if (field != "" && field != null)
							{
								count++;
								if (count > 16)
									break;
								string fieldName = field;
								DateTime fileCreationDate = DateTime.Now;

								if (tdef != null && tdef.OrgCType != null)
								{
									// some old files will not have a version string, so we have to just go with the file.
									if (tdef.OrgCType.OwnerSchema.CreateDate == null)
									{
										tdef.OrgCType.OwnerSchema.CreateDate =
											DateTime.Now.ToString( CultureInfo.InvariantCulture);
									}
									fileCreationDate = DateParse(tdef.OrgCType.OwnerSchema.CreateDate);
								}

								var sc = new SortColumn();
								sc.ColumnID = fieldName;
								sc.Direction = ascDesc ? SortDirection.Ascending : SortDirection.Descending;
								Fields.Add(sc);
							}
						}
				}

				/// <summary>
				/// Order matters. Fields are compared pairwise by SortColumn.ToString() after
				/// checking the counts.
				/// </summary>
				public override bool CustomCompare(StateItem item)
				{
					var idef = (IndexDef) item;
					if (idef.Fields.Count != Fields.Count)
						return false;

					for (int i = 0; i < Fields.Count; i++)
					{
						if (Fields[i].ToString() != idef.Fields[i].ToString())
							return false;
					}
					return true;
				}

				/// <summary>
				/// For example, fields A ascending and B descending on table T give "ON [T] ([A]
				/// ASC,[B] DESC)". Names containing LEFT( are taken as expressions and not
				/// bracketed.
				/// </summary>
				public string GetSqlText(TableDef owner)
				{
					string retStr = "ON " + "[" + owner.Name + "]" + " (";
					foreach (SortColumn sc in Fields)
					{
						var name = sc.ColumnID;
						name = name.Contains("LEFT(") ? name : "[" + name + "]";
						retStr += name + " " +
						          (sc.Direction == SortDirection.Ascending ? "ASC," : "DESC,");
					}
					if (retStr.EndsWith(","))
						retStr = retStr.Substring(0, retStr.Length - 1);
					retStr += ")";
					return retStr;
				}
			}
		}

		#endregion

		#region Fields and Properties

		#region SchemaReference
		/// <summary>
		/// Resolved through host.Resolve to the Schema used for uploads, downloads and adapters.
		/// </summary>
		[ObjectSource(typeof(Schema), null)]
		public string SchemaReference;
		#endregion

		#region Server
		public string Server;
		#endregion

		#region DbName

		public string DbName = "";

		#endregion

		#region TrustedConnection

		public bool TrustedConnection = true;
		#endregion

		#region UserName

		public string UserName = "";
		#endregion

		#region Password
		public string Password;
		#endregion

		/// <summary>
		/// Prepended by GetTableName to table and index names. OnLoadComplete turns null into "".
		/// </summary>
		public string TablePrefix;

		/// <summary>
		/// Source of feature flags, commands and connection setup. It must be assigned before any
		/// upgrade or connection call.
		/// </summary>
		public BaseSqlAdapter2 Adapter;

		/// <summary>
		/// Set in OnLoadComplete, and used for traces, error reports and temp files.
		/// </summary>
		private IQueryEngineHost host;

		#endregion

		#region Constructor

		public SqlDbAdmin2()
		{
			
		}
		#endregion

		#region Event Handling

		private void SqlDbAdmin_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Called when the plugin has been created and is ready for operation
		/// </summary>
		/// <param name="ws"></param>
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			host = ws;

			if (TablePrefix == null)
				TablePrefix = "";
		}
		#endregion

		#region DB Tasks
		/// <summary>
		/// Null SQL is skipped. Each statement is followed by a blank line, and RunSql discards the
		/// resulting empty entries.
		/// </summary>
		private void AddSql(StringBuilder str, string sql)
		{
			if (sql != null)
				str.Append(sql + "\r\n\r\n");
		}

		/// <summary>
		/// Tries the current culture, then the invariant culture, and returns a fixed fallback date
		/// if both fail.
		/// </summary>
		public static DateTime DateParse(string str)
		{
			try
			{
				return DateTime.Parse(str);
			}
			catch (Exception)
			{
				try
				{
					return DateTime.Parse(str, CultureInfo.InvariantCulture);
				}
				catch (Exception)
				{
					return new DateTime(2014, 06, 01);
				}
			}
		}

		private const string sqlServerSets = "SET ARITHABORT ON\r\n";

		/// <summary>
		/// Splits the script on "\r\nGO\r\n" when batching is supported, otherwise on every line
		/// break, where bare GO lines are skipped. For example, "A\r\nGO\r\nB" runs as two
		/// commands. Each command gets the ARITHABORT prefix and timeout when supported, every
		/// parameter in prams, and the shared transaction. A failure is reported to the host and
		/// rethrown so the caller can roll back.
		/// </summary>
		private void RunSql(IDbConnection conn,
		                    IDbTransaction txn,
		                    Hashtable prams,
		                    string sql)
		{
			string splitter = "\r\nGO\r\n";
			if (!Adapter.GetSupportedFeatures().SupportsBatchedQueries)
				splitter = "\r\n";
			string[] queries = sql.Split(new[] {splitter}, StringSplitOptions.RemoveEmptyEntries);
			// execute
			foreach (string q0 in queries)
			{
				if (!Adapter.GetSupportedFeatures().SupportsBatchedQueries)
				{
					if (q0 == "" || q0 == "GO")
						continue;
				}

				try
				{
					string sets = sqlServerSets;
					if (!Adapter.GetSupportedFeatures().SupportsArithAbort)
						sets = "";
					var cmd = (IDbCommand) Adapter.CreateCommand(sets + q0, conn);
					if (Adapter.GetSupportedFeatures().SupportsTimeout)
						cmd.CommandTimeout = UpgradeCommandTimeout;
					cmd.Parameters.Clear();
					foreach (DictionaryEntry pram in prams)
					{
						IDbDataParameter parm = cmd.CreateParameter();
						parm.ParameterName = pram.Key.ToString();
						parm.Value = pram.Value;
						cmd.Parameters.Add(parm);
					}
					cmd.Transaction = txn;
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}
				catch (Exception ex)
				{
					host.ReportError(this, "RunSql", "Error Running SQL", ex.Message + ": '" + q0 + "'",
					                 ex.ToString(), true, null);
					throw;
				}
			}
		}

		/// <summary>
		/// When SQL variables are supported, the statement is guarded by an OBJECT_ID check on
		/// dbo.&lt;constraint name&gt;, so it runs only if that object exists.
		/// </summary>
		private string IgnoreFKErrors(string table, string cn, string cmd)
		{
			string retVal = cmd;
			if (Adapter.GetSupportedFeatures().SupportsSqlVariables)
				retVal = "IF (OBJECT_ID(N'dbo." + cn + "')) IS NOT NULL " + retVal;
			return retVal;
		}

		/// <summary>
		/// Generates and runs the upgrade in one transaction. The order is: drop typed constraints
		/// and indices, drop deleted tables, drop columns, alter columns, rebuild or create tables,
		/// create indices, add constraints, and finally rewrite default rows. Dropping first frees
		/// the objects that later steps replace. Any exception rolls back everything and is
		/// rethrown.
		/// </summary>
		internal void ApplyUpgrade(IDbConnection conn, DatabaseDef ddef)
		{
			int paramIndex = 1;
			var parms = new Hashtable();
			var sql = new StringBuilder();

			IDbCommand cmd = Adapter.CreateCommand("", conn);
			if (Adapter.GetSupportedFeatures().SupportsTimeout)
				cmd.CommandTimeout = UpgradeCommandTimeout;
			var txn = conn.BeginTransaction();
			try
			{
				// drop constraints and indices
				// drop foreign key constraints

				foreach (TableDef tbl in ddef.Tables)
				{
					// prepare to delete all foreign key constraints which rely on deleted or updated tables
					if (tbl.State == ChangeStatus.Update || tbl.State == ChangeStatus.Delete)
					{
						// Uses the constraints with a Type, as ContraintFilterForeignKeys(false)
						// returns them.
						foreach (TableDef.ConstraintDef cons in tbl.Constraints.ContraintFilterForeignKeys(false))
						{
							if (cons.State == ChangeStatus.Update || cons.State == ChangeStatus.Delete)
							{
								AddSql(sql, IgnoreFKErrors(tbl.Name, cons.Name, "ALTER TABLE [" + tbl.Name +
								                                                "] DROP CONSTRAINT [" + cons.Name + "]"));
							}
						}
					}
				}


				// drop indices
				foreach (TableDef tbl in ddef.Tables)
				{
					if (tbl.State == ChangeStatus.Update || tbl.State == ChangeStatus.Delete)
					{
						foreach (TableDef.IndexDef idef in tbl.Indices)
						{
							if (idef.State == ChangeStatus.Update || idef.State == ChangeStatus.Delete)
							{
								// An old index with no fields was never created, since creation
								// requires at least one field, so there is nothing to drop.
								if (idef.OldItem == null || ((TableDef.IndexDef) idef.OldItem).Fields.Count != 0)
								{
									// Indices whose names start with the prefixed IDX_PRIMARY,
									// including IDX_PRIMARY_ID, first drop every foreign key in
									// the database that references this table.
									if (idef.Name.StartsWith(GetTableName("IDX_PRIMARY")))
									{
										GetDropConstraintSql(sql, tbl.Name);
									}
									// The sysindexes check lets the drop be skipped when the index
									// is absent.
									if (Adapter.GetSupportedFeatures().SupportsSqlVariables)
										AddSql(sql,
										       string.Format("IF EXISTS (SELECT * FROM sysindexes WHERE id = OBJECT_ID('{0}') AND name = '{1}') DROP INDEX {2}",
										                     tbl.Name, idef.Name, " [" + tbl.Name + "].[" + idef.Name + "]"));
									else
										AddSql(sql,
										       string.Format("DROP INDEX {0}", "[" + tbl.Name + "].[" + idef.Name + "]"));
								}
							}
						}
					}
				}

				// Second pass for the index named exactly IDX_PRIMARY, emitting the referencing
				// foreign key drop and the index drop again.
				foreach (TableDef tbl in ddef.Tables)
				{
					if (tbl.State == ChangeStatus.Update || tbl.State == ChangeStatus.Delete)
					{
						foreach (TableDef.IndexDef idef in tbl.Indices)
						{
							if (idef.State == ChangeStatus.Update || idef.State == ChangeStatus.Delete)
							{
								if (idef.OldItem == null || ((TableDef.IndexDef) idef.OldItem).Fields.Count != 0)
								{
									if (idef.Name == GetTableName("IDX_PRIMARY"))
									{
										GetDropConstraintSql(sql, tbl.Name);

										if(Adapter.GetSupportedFeatures().SupportsSqlVariables)
											AddSql(sql,
											       string.Format("IF EXISTS (SELECT * FROM sysindexes WHERE id = OBJECT_ID('{0}') AND name = '{1}') DROP INDEX {2}",
											                     tbl.Name, idef.Name, " [" + tbl.Name + "].[" + idef.Name + "]"));
										else
											AddSql(sql,
											       string.Format("DROP INDEX {0}", "[" + tbl.Name + "].[" + idef.Name + "]"));
									}
								}
							}
						}
					}
				}

				// delete tables
				var tablesToRemove = new List<string>();
				foreach (TableDef tbl in ddef.Tables)
				{
					if (tbl.State == ChangeStatus.Delete)
						tablesToRemove.Add(tbl.Name);
				}

				// Deleted tables are dropped in descending name order, for example ["B_x","A"].
				tablesToRemove.Sort();
				tablesToRemove.Reverse();
				foreach (string tableName in tablesToRemove)
				{
					// sp_MSdropconstraints clears the table's constraints so the DROP TABLE that
					// follows is not blocked by them.
					string sp_msdrop = "exec sp_MSdropconstraints '" + tableName + "';";
					AddSql(sql, sp_msdrop + "; DROP TABLE [" + tableName + "]");
				}
				// delete / drop columns
				sql.Append("\r\nGO\r\n");
				foreach (TableDef tbl in ddef.Tables)
				{
					// Only Alter tables drop columns here. Rebuilt tables leave deleted fields out
					// of the new table instead.
					if (tbl.Strategy == TableDef.StrategyType.Alter)
					{
						foreach (TableDef.FieldDef fdef in tbl.Fields)
						{
							if (fdef.State == ChangeStatus.Delete)
							{
								// Computed columns go first because SQL Server refuses to drop a
								// column that a computed column still references.
								if (fdef.Calculation != null)
									AddSql(sql, "ALTER TABLE [" + tbl.Name + "] DROP COLUMN [" + fdef.Name + "]");
							}
						}

						foreach (TableDef.FieldDef fdef in tbl.Fields)
						{
							if (fdef.State == ChangeStatus.Delete)
							{
								if (fdef.Calculation == null)
								{
									// Rows that have a value in a removed Parent_ link column are
									// deleted before the column goes.
									if (fdef.Name.StartsWith("Parent_"))
									{
										AddSql(sql, "DELETE FROM [" + tbl.Name + "] WHERE [" + fdef.Name + "] IS NOT NULL");
									}
									AddSql(sql, "ALTER TABLE [" + tbl.Name + "] DROP COLUMN [" + fdef.Name + "]");
								}
							}
						}
					}
				}

				// alter
				foreach (TableDef tbl in ddef.Tables)
				{
					// Added fields each get their own ALTER TABLE ADD and GO batch. Updated fields
					// get ALTER COLUMN lines. Both use the forAlter text, which has no NOT NULL
					// DEFAULT.
					if (tbl.Strategy == TableDef.StrategyType.Alter
					    && tbl.State != ChangeStatus.Add
					    && tbl.State != ChangeStatus.Delete)
					{
						bool didSomething = false;
						string statement = "";
						foreach (TableDef.FieldDef fld in tbl.Fields.Filter(ChangeStatus.Add))
						{
							if (fld.MayExist)
							{
								// COL_LENGTH returns NULL when the column is absent, so the ADD
								// runs only then.
								statement += "IF COL_LENGTH('" + tbl.Name + "', '" + fld.Name + "') IS NULL\r\nBEGIN\r\n";
							}
							statement += "ALTER TABLE [" + tbl.Name + "] ";
							statement += "ADD " + fld.GetSqlText(this, ref paramIndex, parms, tbl, true);
							if (fld.MayExist)
							{
								statement += "\r\nEND\r\n";
							}
							statement += "\r\nGO\r\n";
							didSomething = true;
						}
						foreach (TableDef.FieldDef fld in tbl.Fields.Filter(ChangeStatus.Update))
						{
							statement += "ALTER TABLE [" + tbl.Name + "] ";
							statement += "ALTER COLUMN " + fld.GetSqlText(this, ref paramIndex, parms, tbl, true) + "";
							statement += "\r\n";
							didSomething = true;
						}
						if (didSomething)
							AddSql(sql, statement);
					}
				}

				// select into anything that needs it
				foreach (TableDef tbl in ddef.Tables)
				{
					if (tbl.Strategy == TableDef.StrategyType.SelectInto)
					{
						if (tbl.State == ChangeStatus.Update)
						{
							// The replacement table is built under a tmp_ name from every field
							// not marked Delete, and the trailing comma is cut off. For example,
							// fields A and B give "CREATE TABLE [tmp_T] ([A] ...,[B] ...)".
							string q2 = "CREATE TABLE [tmp_" + tbl.Name + "] (";
							foreach (TableDef.FieldDef fdef in tbl.Fields)
								if (fdef.State != ChangeStatus.Delete)
									q2 += fdef.GetSqlText(this, ref paramIndex, parms, tbl, false) + ",";
							q2 = q2.Substring(0, q2.Length - 1) + ")";
							AddSql(sql, q2);

							TableDef.IndexDef uniqueIndex = null;
							// The _CelSystem and _SessionInfo tables are rebuilt empty with no
							// data copied. _CelSystem gets its default row back in the final
							// phase.
							if (tbl.Name != (GetTableName("_CelSystem"))
							    && tbl.Name != (GetTableName("_SessionInfo")))
							{
								// Identity insert lets existing _RecID values be copied unchanged
								// into the identity column.
								AddSql(sql, "set identity_insert [tmp_" + tbl.Name + "] on");

								// If several unique indices qualify, the last one in the list is
								// used for duplicate removal.
								foreach (TableDef.IndexDef index in tbl.Indices)
								{
									if (index.Unique &&
									    index.State != ChangeStatus.Delete)
									{
										uniqueIndex = index;
									}
								}

								string colsStr = "";
								foreach (TableDef.FieldDef field in tbl.Fields)
								{
									// we don't add calculated fields to the destination
									if (String.IsNullOrEmpty(field.Calculation))
									{
										// Copies non-computed columns that are unchanged or
										// flagged TryToCopyOver. For example, with Same fields A
										// and B and an added C, the copy is "insert into [tmp_T]
										// ([A], [B]) select [A], [B] from [T]", and C takes its
										// default.
										if (field.State == ChangeStatus.Same || field.TryToCopyOver)
											colsStr += "[" + field.Name + "], ";
									}
								}
								// With no copyable column the whole upgrade aborts through the
								// transaction rollback.
								if (colsStr != "")
									colsStr = colsStr.Substring(0, colsStr.Length - 2);
								else
									throw new ApplicationException("Cannot select into from an empty table");

								AddSql(sql, "insert into [tmp_" + tbl.Name + "] (" + colsStr + ") select " + colsStr +
								            " from [" + tbl.Name + "] ");
								AddSql(sql, "set identity_insert [tmp_" + tbl.Name + "] off");
							}

							// drop old table (constraint checks exist only where foreign keys do)
							AddSql(sql,
							       (Adapter.GetSupportedFeatures().SupportsForeignKeys ? "ALTER TABLE [" + tbl.Name + "] NOCHECK CONSTRAINT all; " : "") + "drop table [" + tbl.Name +
							       "]");
							// The copy takes the original name after the old table is dropped.
							// Duplicate rows of the chosen unique index are then removed before
							// indices are created.
							AddSql(sql, "exec sp_rename 'tmp_" + tbl.Name + "', '" + tbl.Name + "'");
							CheckForUniqueIndexDups(sql, tbl, uniqueIndex);
						}
						else if (tbl.State == ChangeStatus.Add)
						{
							var q2 = "CREATE TABLE [" + tbl.Name + "] (";
							foreach (TableDef.FieldDef fdef in tbl.Fields)
								q2 += fdef.GetSqlText(this, ref paramIndex, parms, tbl, false) + ",";
							q2 = q2.Substring(0, q2.Length - 1) + ")";
							AddSql(sql, q2);
							// New tables also get whatever extra setup SQL the adapter returns for
							// them.
							AddSql(sql, Adapter.SetUpTable(tbl));
						}
					}
				}

				// create all indices of new and updated tables
				foreach (TableDef tbl in ddef.Tables)
				{
					// Indices are created for every table that remains, when marked Add or Update
					// and having at least one field. For example, this gives "CREATE  UNIQUE
					// NONCLUSTERED  INDEX IDX_X ON [T] ([A] ASC)".
					if (tbl.State != ChangeStatus.Delete)
					{
						foreach (TableDef.IndexDef idef in tbl.Indices)
						{
							if (idef.State == ChangeStatus.Add || idef.State == ChangeStatus.Update)
							{
								if (idef.Fields.Count > 0)
								{
									// clusters are not supported on restricted editions of sql server
									string clstr = "";
									// The CLUSTERED or NONCLUSTERED keyword is emitted only when
									// the adapter supports clustered indices.
									if (Adapter.GetSupportedFeatures().SupportsClusteredIndexes)
										clstr = idef.Clustered ? "CLUSTERED " : "NONCLUSTERED ";
									string addIdx = "CREATE " + (idef.Unique ? " UNIQUE " : "") + clstr + " INDEX " +
									                idef.Name
									                + " " + idef.GetSqlText(tbl);
									AddSql(sql, addIdx);
								}
							}
						}
					}
				}

				// Batch break so the constraints below run after the indices and tables they
				// depend on exist.
				AddSql(sql, "\r\nGO\r\n");

				// create all foreign key constraints of new and updated tables
				foreach (TableDef tbl in ddef.Tables)
				{
					if (tbl.State != ChangeStatus.Delete)
					{
						foreach (TableDef.ConstraintDef cons in tbl.Constraints.ContraintFilterForeignKeys(false))
						{
							// Only valid constraints marked Add or Update are added.
							if (cons.Valid && (cons.State == ChangeStatus.Add || cons.State == ChangeStatus.Update))
							{
								AddSql(sql, "ALTER TABLE [" + tbl.Name + "] ADD " + "CONSTRAINT " + cons.GetSqlText(tbl));
							}
						}
					}
				}

				// Runs all structural SQL first. Default rows follow in fresh batches with
				// parameter numbering restarted.
				RunSql(conn, txn, parms, sql.ToString());
				sql = new StringBuilder();

				cmd.Dispose();
				cmd = (IDbCommand) Adapter.CreateCommand("", conn);
				if (Adapter.GetSupportedFeatures().SupportsTimeout)
					cmd.CommandTimeout = UpgradeCommandTimeout;
				parms.Clear();
				paramIndex = 1;
				// create default contents, these are done last, so that constraints dont mess things up
				foreach (TableDef tbl in ddef.Tables)
				{
					// Default rows are rewritten as DELETE then INSERT per row with parameters.
					// Because AddParam increments before naming, the first row {EntryID, Title}
					// becomes "(EntryID,Title) VALUES (@P2,@P3)". Column and value lists come from
					// the same Hashtable pass, so they line up.
					if (tbl.State == ChangeStatus.Add || tbl.State == ChangeStatus.Update)
					{
						if (tbl.DefaultContents != null)
						{
							AddSql(sql, "DELETE FROM [" + tbl.Name + "]");

							foreach (Hashtable defCon in tbl.DefaultContents)
							{
								string addCon = "INSERT INTO [" + tbl.Name + "] (";
								string flds = "";
								string vals = "";
								foreach (DictionaryEntry fld in defCon)
								{
									flds += fld.Key.ToString() + ",";
									vals += AddParam(ref paramIndex, parms, fld.Value) + ",";
								}
								flds = flds.Substring(0, flds.Length - 1);
								vals = vals.Substring(0, vals.Length - 1);
								addCon += flds + ") VALUES (" + vals + ")\r\n";
								AddSql(sql, addCon);
							}
						}
					}

					// execute frequently so that there is not too much sql code common
					if (paramIndex > 1000)
					{
						// Checked after each table: once more than 1000 parameters have been used,
						// the batch is run and numbering restarts. A single table can therefore
						// exceed 1000 before a flush.
						RunSql(conn, txn, parms, sql.ToString());
						sql = new StringBuilder();
						paramIndex = 1;
						parms.Clear();
					}
				}

				RunSql(conn, txn, parms, sql.ToString());
				// Commits only after every batch has succeeded.
				txn.Commit();
			}
			catch
			{
				txn.Rollback();
				throw;
			}
		}

		/// <summary>
		/// Emits T-SQL that gathers every foreign key referencing the named table from
		/// sys.foreign_keys and runs the combined ALTER TABLE DROP CONSTRAINT statements, followed
		/// by a GO break.
		/// </summary>
		private void GetDropConstraintSql(StringBuilder output, String table)
		{
			var query = @"DECLARE @sql NVARCHAR(MAX);
						SET @sql = N'';

						SELECT 

						@sql = @sql + N'
						  ALTER TABLE ' + QUOTENAME(OBJECT_NAME(FK.parent_object_id)) + N' DROP CONSTRAINT '
						  + QUOTENAME( FK.name) + ';'

						FROM sys.foreign_keys AS FK
								INNER JOIN sys.foreign_key_columns AS FKC 
									ON FKC.constraint_object_id = FK.OBJECT_ID
						WHERE OBJECT_NAME (FK.referenced_object_id) = '" + table + @"'

						exec sys.sp_executesql @sql
						" + "\r\nGO\r\n";
			AddSql(output, query);
		}
		/// <summary>
		/// Keeps, for each distinct combination of the unique index's columns, the row with the
		/// lowest _RecID and deletes the rest. For example, two rows with Code 'x' and _RecID 3 and
		/// 7 leave only 3.
		/// </summary>
		private void CheckForUniqueIndexDups(StringBuilder output, TableDef tdef, TableDef.IndexDef uniqueIndex)
		{
			if (uniqueIndex != null && uniqueIndex.State != ChangeStatus.Delete)
			{
				var cols = "";
				foreach (SortColumn field in uniqueIndex.Fields)
				{
					cols += "[" + field.ColumnID + "],";
				}
				cols = cols.Trim(',');
				AddSql(output, "\r\nGO\r\n");
				AddSql(output, "delete from [" + tdef.Name + "] where not _RecID" + " in " +
									   "(select min(_RecID) from [" + tdef.Name + "] group by " + cols + ")");
			}
		}

		private string AddParam(ref int paramCount, Hashtable coll, object val)
		{
			if (val == null)
				val = DBNull.Value;
			paramCount++;
			string ret = "P" + paramCount.ToString();
			coll.Add(ret, val);
			return "@" + ret;
		}

		private List<Schema.ElementField> FindTableReferences(Schema.ComplexType ctypeToFind)
		{
			var retVal = new List<Schema.ElementField>();
			FindTableReferences(retVal, ctypeToFind.OwnerSchema, ctypeToFind);
			return retVal;
		}

		/// <summary>
		/// Collects, without repeats, every non-primitive field of any type not prefixed BL__ whose
		/// complex type is the one sought.
		/// </summary>
		private void FindTableReferences(List<Schema.ElementField> list, Schema schema, Schema.ComplexType ctypeToFind)
		{
			foreach (Schema.ComplexType ctype in schema.ElementDefinitions.Values)
			{
				if (ctype.Name.StartsWith(ActionInputPrefix))
					continue;
				foreach (Schema.ElementField field in ctype.Fields.Values)
				{
					if (!field.IsTypePrimitive)
					{
						if (field.ComplexType == ctypeToFind.Name
						    && !list.Contains(field))
						{
							list.Add(field);
						}
					}
				}
			}
		}

		private void FindTableParents(List<string> list, Schema.ComplexType ctypeToFind)
		{
			FindTableParents(list, "", ctypeToFind.OwnerSchema.Root, ctypeToFind);
		}

		/// <summary>
		/// Depth-first walk from the root that records each path reaching the sought type, such as
		/// "/Orders/Order". Walking stops when the path passes 2000 characters, when a field is
		/// self-typed, or when a segment name repeats, which ends recursive loops. A missing
		/// referenced type throws.
		/// </summary>
		private void FindTableParents(List<string> list, string path, Schema.ComplexType ctype,
		                              Schema.ComplexType ctypeToFind)
		{
			if (path.Length > 2000)
				return;

			foreach (Schema.ElementField field in ctype.Fields.Values)
			{
				if (!field.IsTypePrimitive)
				{
					bool suppressRecursion = false;

					if (path.Contains("/" + field.Name + "/"))
						suppressRecursion = true;

					if (field.ComplexType == ctypeToFind.Name)
					{
						list.Add(path + "/" + field.Name);
					}

					if (!(suppressRecursion || field.ComplexType == field.Parent.Name))
					{
                        Schema.ComplexType refOfField = ctype.OwnerSchema.FindElement(field.ComplexType);
						if (refOfField == null)
                            throw new ApplicationException("The complex type of field " + field.Name + " in " +
                                                                ctype.Name + " is of type " + field.ComplexType
							                                + " which cannot be found");
						FindTableParents(list, path + "/" + field.Name, refOfField, ctypeToFind);
					}
				}
			}
		}

		private void AddForeignKey(List<FKeyInfo> fkeys, Schema.ComplexType ctype,
		                           string fieldName, string foreignTable)
		{
			var fki = new FKeyInfo();
			fki.CType = ctype;
			fki.Field = fieldName;
			fki.ForeignTable = foreignTable;
			fkeys.Add(fki);
		}

		/// <summary>
		/// For each primitive field with a foreign link, works out an absolute link path and stores
		/// it under the field name in pathsByField. A "$db" prefix switches to the database schema
		/// and root, and any other '$' skips the field. Errors are reported per field and the loop
		/// continues.
		/// </summary>
		private void ConstructPathsByField(Hashtable pathsByField, string parentPath, Schema.ComplexType ctype,
		                                   Hashtable pathsByFieldByPath, Schema dbSchema, string dbSchemaRoot)
		{
			var list = new List<string>();
			Hashtable pathsByField2 = pathsByField;
			FindTableParents(list, ctype);
			var oneXidx = new Hashtable();

			foreach (Schema.ElementField field in ctype.Fields.Values)
			{
				try
				{
					if (field.IsTypePrimitive && !String.IsNullOrEmpty(field.ForeignLink))
					{
						CPathExpression foreignPath;
						Schema.ComplexType foreignType;
						Schema schemaToUse = ctype.OwnerSchema;
						string rootToUse = ctype.OwnerSchema.Root.Name;

						var foreignLink = field.ForeignLink;
						if (foreignLink.StartsWith("$db"))
						{
							foreignLink = foreignLink.Substring("$db".Length);
							schemaToUse = dbSchema;
							rootToUse = dbSchemaRoot;
						}
						if (foreignLink.Contains("$"))
							continue;

						if (foreignLink.Contains(".."))
						{
							// Each leading "../" removes one item from the parent path. For
							// example, items Orders/Order with "../Customer" give Orders/Customer.
							// A relative link on a type with no parent path throws.
							CPathExpression path = CPathExpression.Compile(parentPath);
							string flink = foreignLink;
							while (flink.StartsWith("../"))
							{
								if (path.Path.Length == 0)
									throw new ApplicationException("The field '" + field.Name + "' in type '" + ctype.Name +
									                               "' has a relative foreign link path, but this is not allowed because the type is not part of the main data model");
								path.RemoveLastPathItem();
								flink = flink.Substring(3);
							}
							flink = path + "/" + flink;
							foreignPath = CPathExpression.Compile(flink);
						}
						else
						{
							try
							{
								// Non-relative links are resolved from the type's first parent
								// path, or "/" when it has none. A parse failure is only traced
								// and leaves the field out.
								field.GetForeignLinkTable(null, null, list.Count == 0 ? "/" : list[0],
								                          oneXidx,
								                          null, null, out foreignPath, out foreignType, schemaToUse, rootToUse,
								                          null, true, null);
							}
							catch (Exception ex)
							{
								host.DebugTrace("SqlDbAdmin", "Error parsing foreign link " + ex.Message + "\r\n" + ex);
								foreignPath = null;
							}
						}
						if (foreignPath != null)
							pathsByField2[field.Name] =
								Schema.MakeForeignLinkField("", foreignPath.ToString(false));
					}
				}
				catch (Exception ex)
				{
					host.ReportError(this, "Construct Paths by Field", "Error Processing Field",
					                 "Unable to process the foreign link for field " + field.Name + " of " +
					                 field.Parent.Name +
					                 ": " +
					                 ex.Message, true, null);
				}
			}
		}

		private void AddWarning(List<string> list, string action, Exception ex)
		{
		}

		/// <summary>
		/// For example, prefix "app_" and "_CelSystem" give "app__CelSystem".
		/// </summary>
		private string GetTableName(string table)
		{
			return TablePrefix + table;
		}

		/// <summary>
		/// Builds the expected layout from a schema. It makes one enum table per restriction and
		/// one table per complex type not prefixed BL__, with link, blob, parent, key and path
		/// columns and indices. It also adds the session and system tables, the latter holding this
		/// layout serialized by Tokenize.
		/// </summary>
		internal DatabaseDef SchemaToDatabaseDef(Schema schema, bool forceCreateDateToNow, Hashtable config)
		{
			var subroutine = new DatabaseDef();
			subroutine.Owner = this;
			// root table
			if (schema.Root != null)
				subroutine.RootTable = schema.Root.Name;

			// enum tables
			foreach (Schema.RestrictionDef res in schema.RestrictionDefinitions.Values)
			{
				// Each enum table holds EntryID, Title and Position, with a clustered primary
				// index on EntryID and a sort index on Position. Its default rows are the
				// enumerators.
				TableDef enumTable = new TableDef();
				enumTable.Name = GetTableName("Enum_" + res.ID);
                enumTable.Fields.Add(new TableDef.FieldDef("EntryID", "nvarchar(255)", false, typeof (string), null));
                enumTable.Fields.Add(new TableDef.FieldDef("Title", "ntext", true, typeof(string), null));
                enumTable.Fields.Add(new TableDef.FieldDef("Position", "int", true, typeof(int), null));
				enumTable.Indices.Add(new TableDef.IndexDef(GetTableName("IDX_PRIMARY"), true, "EntryID", true));
				enumTable.Indices.Add(new TableDef.IndexDef(GetTableName("IDX_SORT"), false, "Position", true));

				enumTable.DefaultContents = new List<Hashtable>();
				foreach (Schema.EnumeratorDef edef in res.Enumeration)
				{
					Hashtable dcon = new Hashtable();
					dcon["EntryID"] = edef.ID;
					dcon["Title"] = Utility.ToString(edef.Title);
					dcon["Position"] = edef.SortValue;
					enumTable.DefaultContents.Add(dcon);
				}

				subroutine.Tables.Add(enumTable);
			}

			var singularForeignKeys = new Hashtable();
			var fieldsOfType = new DupDictionary<string, Schema.ElementField>();
			// Maps each type name to the fields of other types that hold it, which become Parent_
			// link columns below.
			GetFieldsOfType(schema, fieldsOfType);
			foreach (Schema.ComplexType topLevelNode in schema.ElementDefinitions.Values)
			{
				if (topLevelNode.Name.StartsWith(ActionInputPrefix))
					continue;

				var tableParents = new List<string>();
				FindTableParents(tableParents, topLevelNode);
				var tdef = new TableDef();
				tdef.OrgCType = topLevelNode;
				tdef.Name = GetTableName(topLevelNode.Name);
				var sharedPathsByField = new Hashtable();

				// An ID field becomes a non-null uniqueidentifier, and break ends this field loop,
				// so fields sorted after ID get no columns here.
				foreach (Schema.ElementField elem in topLevelNode.GetSortedFields())
				{
					if (elem.Name == "ID")
					{
						var sqlFieldStr = "uniqueidentifier";
						var fdef1 = new TableDef.FieldDef();
						fdef1.Name = elem.Name;
						fdef1.Type = sqlFieldStr;
						fdef1.OriginalType = elem.PrimitiveDataType;
						fdef1.OriginalField = elem;
						fdef1.IsNullable = false;
						tdef.Fields.Add(fdef1);
						break;
					}
					if (elem.IsTypePrimitive)
					{
						// Text, tracked text and custom XML fields become ntext, and blob and
						// binary files nvarchar(255). Any foreign-link field becomes
						// nvarchar(1024), or nvarchar(1499) for two particular host application
						// names.
						var sqlFieldStr = BaseSqlAdapter2.ClrToSqlType(elem.PrimitiveDataType);
						if (elem.SpecialField == Schema.ElementField.SpecialFieldOptions.TextFile
						    || elem.SpecialField == Schema.ElementField.SpecialFieldOptions.TrackedText
						    || elem.SpecialField == Schema.ElementField.SpecialFieldOptions.CustomXml)
						    sqlFieldStr = "ntext";
						if (elem.SpecialField == Schema.ElementField.SpecialFieldOptions.CustomBlob ||
						    elem.SpecialField == Schema.ElementField.SpecialFieldOptions.BinaryFile)
						    sqlFieldStr = "nvarchar(255)";

						var fieldSize = 1024;
						if (!string.IsNullOrEmpty(elem.ForeignLink))
						{
							if (host.VersionInfo.AppName == "WorkflowFirst" || host.VersionInfo.AppName == "DbFramework")
								fieldSize = 1499;
							sqlFieldStr = "nvarchar(" + fieldSize + ")";
						}
						var fdef1 = new TableDef.FieldDef();
						fdef1.Name = elem.Name;
						fdef1.Type = sqlFieldStr;
						fdef1.OriginalType = elem.PrimitiveDataType;
						fdef1.OriginalField = elem;
						fdef1.IsNullable = true;
						tdef.Fields.Add(fdef1);
					}
					else if (elem.Name.Length > MaxFieldTypeSize)
						if (MaxFieldTypeSize != 32)
							throw new ApplicationException("The field '" + elem.Name + "' in " + topLevelNode.Name +
							                               " has a name that is too large. Type names must be less than " +
							                               MaxFieldTypeSize + " characters.");

					// A foreign-link field also gets a uniqueidentifier column named
					// <field>__RecID. The link syntax is checked through GetForeignLinkTable, and
					// a failure is only traced.
					if (!string.IsNullOrEmpty(elem.ForeignLink))
					{
                        string parentPath = null;
						if (tableParents.Count > 0)
							parentPath = (string) tableParents[0];
						else
							parentPath = "/";

                        ConstructPathsByField(sharedPathsByField, parentPath, elem.Parent, singularForeignKeys,
										  topLevelNode.OwnerSchema, topLevelNode.OwnerSchema.Root.Name);
						// The shared paths table is recorded under the table's first parent path.
						singularForeignKeys[parentPath] = sharedPathsByField;
						try
						{
							elem.GetForeignLinkTable(null, null, parentPath, sharedPathsByField, null, null,
							                         out _, out _,
							                         schema, schema.Root.Name, null, true, null);
						}
						catch (Exception ex)
						{
							host.DebugTrace("SqlDbAdmin",
							                "The foreign link syntax for '" + elem.Name + "' of type '" + topLevelNode.Name +
							                "' is invalid: " + ex.Message);
						}

						tdef.Fields.Add(
							new TableDef.FieldDef(elem.Name + ForeignTableLinkFieldSuffix, "uniqueidentifier",
							                      true, typeof (string), null));
					}

					// Blob and binary-file fields get a companion ntext column named
					// <field>__BLOB.
					if (elem.SpecialField == Schema.ElementField.SpecialFieldOptions.CustomBlob ||
					    elem.SpecialField == Schema.ElementField.SpecialFieldOptions.BinaryFile)
					{
                        tdef.Fields.Add(new TableDef.FieldDef(elem.Name + BlobFieldSuffix, "ntext", true,
                                                              typeof (string), null));
					}
				}

				// For every field elsewhere that holds this type, a Parent_<type>_<field>
				// uniqueidentifier column is added.
				var parentsUsedByForeignKeys = fieldsOfType.GetList(topLevelNode.Name);

				foreach (Schema.ElementField field in parentsUsedByForeignKeys)
				{
					string fkname = "Parent_" + field.Parent.Name + "_" + field.Name;
					tdef.Fields.Add(new TableDef.FieldDef(fkname, "uniqueidentifier", true, typeof (string), null));

					// A non-sequence link gets an UNQ_ column. With CASE support it is computed as
					// the parent id, or the row's own ID when there is no parent, and carries a
					// UNIQUE constraint, so one parent can have at most one such child row.
					if (!field.Sequence)
					{
						if (Adapter.GetSupportedFeatures().SupportsCaseInSelect)
						{
							var selectFld = new TableDef.FieldDef("UNQ_" + fkname, null, true, typeof (Guid), null);
							selectFld.Clustered = false;
							selectFld.Calculation = "CASE WHEN [" + fkname + "] IS NULL THEN [ID] ELSE [" + fkname +
							                        "]";
							tdef.Fields.Add(selectFld);
							var selectUnq =
								new TableDef.ConstraintDef(TablePrefix + "UQ_UNQ_" + fkname, "UNQ_" + fkname, "UNIQUE");
							selectUnq.Enabled = true;
							tdef.Constraints.Add(selectUnq);
						}
						else
						{
							var selectFld = new TableDef.FieldDef("UNQ_" + fkname, "uniqueidentifier", true, typeof (int), null);
							selectFld.Clustered = false;
							tdef.Fields.Add(selectFld);
						}
					}

					var name0 = fkname;
					var parentName = field.Parent.Name;

					// Names over 120 characters are shortened for a second check by dropping
					// "Parent_" and the prefix shared with the parent type name. If the result
					// still exceeds 125, the schema is rejected.
					var idxName = TablePrefix + "FK_" + name0 + "_" + parentName;
					// deal with too long names
					if (idxName.Length > 120)
					{
                        name0 = name0.Substring("Parent_".Length);
                        var shared = new StringBuilder();
                        for (var x = 0; x < Math.Min(name0.Length, parentName.Length); x++)
                        {
                            if (name0[x] != parentName[x])
                                break;
                            shared.Append(name0[x]);
                        }
                        name0 = "X_" + name0.Substring(shared.ToString().Length);
                        idxName = TablePrefix + "FK_" + name0 + "_" + parentName;

                        // try again
                        if (idxName.Length > 125)
						    throw new ApplicationException(
							    "The fully qualified field name " + fkname +
							    " is too large. It must not exceed 128 characters.");
					}
				}


				// Every type table gets an int _RecID with a nonclustered primary key. It is an
				// identity column except on the root table, which is non-null and gets _RecID -1
				// through its default row.
				var fkey = new TableDef.FieldDef("_RecID", "int", true, typeof (int), null);
				var fkeyCst = new TableDef.ConstraintDef(TablePrefix + "PK_" + tdef.Name, "_RecID",
				                                         "PRIMARY KEY NONCLUSTERED");
				fkeyCst.Enabled = true;
				tdef.Constraints.Add(fkeyCst);
				fkey.Clustered = false;
				if (topLevelNode != topLevelNode.OwnerSchema.Root)
					fkey.Identity = true;
				else
					fkey.IsNullable = false;
				tdef.Fields.Add(fkey);

				DateTime fileCreationDate;

				TableDef.FieldDef pathField = null;
				tdef.Indices.Add(new TableDef.IndexDef(tdef, GetTableName("IDX_PATH"), false,
				                                       new[] {"_Path"}, true, false, true));

				if (forceCreateDateToNow)
					fileCreationDate = DateTime.Now;
				else
					fileCreationDate = schema.CreateDate == null ? DateTime.Now : DateParse(schema.CreateDate);

				// With schema system version above 1, _Path is nvarchar(500) and a _Path2 column
				// that may already exist is added. Otherwise _Path is nvarchar(1200).
				if (schema.SysVer > 1)
				{
					pathField = new TableDef.FieldDef("_Path", "nvarchar(500)", false, typeof (string), null);
					var pathField2 = new TableDef.FieldDef("_Path2", "nvarchar(500)", true, typeof (string), null);
					pathField2.MayExist = true;
					tdef.Fields.Add(pathField2);
				}
				else
				{
					pathField = new TableDef.FieldDef("_Path", "nvarchar(1200)", false, typeof (string), null);
				}
				tdef.Fields.Add(pathField);
				subroutine.Tables.Add(tdef);

				var shortTermIndices = new List<string>();
				// Unique index on ID for every type table.
				tdef.Indices.Add(new TableDef.IndexDef(tdef, GetTableName("IDX_PRIMARY_ID"),
				                                       false, new[] {"ID"},
				                                       true, true, false));

				// create index for all
				foreach (var field in parentsUsedByForeignKeys)
				{
					var fkname = "Parent_" + field.Parent.Name + "_" + field.Name;

					tdef.Indices.Add(
						new TableDef.IndexDef(tdef, GetTableName("IDX_" + fkname), false,
						                      new[] {fkname},
						                      true, false, true));
				}

				if (topLevelNode.Keys != null)
				{
					var usedSortKeys = new Hashtable();

					// Each key gives an IDX_ index over up to five fields. Non-unique keys on
					// foreign-link fields use the __RecID column, deep keys append _Path, and
					// shallow keys prefix every Parent_ column. For example, fields Name and a
					// link Customer with parent column P give the name KEY__Name_Customer__RecID
					// over [P, Name, Customer__RecID].
					foreach (Schema.ComplexType.KeyFieldConfig indexInfo in topLevelNode.Keys)
					{
						// our keys can be one to many, in order to support paths being constructed on the fly
						var shallow =
							new List<string>();
						// because its faster when it doesnt have to figure
						// out what fields are going to go where
						if (!indexInfo.Deep)
						{
							foreach (var field in parentsUsedByForeignKeys)
							{
								var fkname = "Parent_" + field.Parent.Name + "_" + field.Name;
								shallow.Add(fkname);
							}
						}

						// fields used for sorting
						var xfields2 = new List<string>();

						var keyf = "KEY_";
						var fields3 = new[]
						              	{indexInfo.Field1, indexInfo.Field2, indexInfo.Field3, indexInfo.Field4, indexInfo.Field5};
						foreach (var unprocessedField0 in fields3)
						{
							if (unprocessedField0 != null && unprocessedField0 != "")
							{
								var nField = unprocessedField0;

								var fie0 = topLevelNode.FindField(nField);

								var hasUnprocessedFld = !indexInfo.Unique && fie0 != null &&
								                        !string.IsNullOrEmpty(fie0.ForeignLink);

								if (hasUnprocessedFld)
									nField += ForeignTableLinkFieldSuffix;

								if (!string.IsNullOrEmpty(nField))
								{
									keyf += "_" + nField;
								}
								xfields2.Add(nField);
							}
						}
						if (indexInfo.Deep)
							xfields2.Add("_Path");

						// generate single key index (either full shallow or with the deeper fields)
						var path = new List<string>(shallow);
						path.AddRange(xfields2);

						var indIdx1 = new TableDef.IndexDef(tdef, GetTableName("IDX_" + keyf), false,
						                                    path.ToArray(), true, indexInfo.Unique, indexInfo.Deep);

						tdef.Indices.Add(indIdx1);

						// For each shallow parent column, an IDXI_ index pairs that single column
						// with the key fields. The usedSortKeys table stops the same combination
						// being added twice.
						foreach (string fld00 in shallow)
						{
							var deepIdxFld = fld00 + "_" + keyf;
							if (!usedSortKeys.Contains(deepIdxFld))
							{
								usedSortKeys[deepIdxFld] = true;
								var pathFlds = new List<string>();
								pathFlds.Add(fld00);
								pathFlds.AddRange(xfields2);
								var deepName = GetTableName("IDXI_" + fld00 + "_" + keyf);

								var idx9 = new TableDef.IndexDef(tdef, deepName, false,
								                                 pathFlds.ToArray(), true, false, indexInfo.Deep);
								tdef.Indices.Add(idx9);
							}
						}
					}
				}

				// A default sort gives a clustered IDX_DEFAULTSORT index and, per parent column,
				// an index that starts with that column ascending.
				if (topLevelNode.DefaultSort != null && topLevelNode.DefaultSort.Length > 0)
				{
					var dsi = new TableDef.IndexDef(GetTableName("IDX_DEFAULTSORT"), true);

					foreach (SortColumn sortcol in topLevelNode.DefaultSort)
						dsi.Fields.Add((SortColumn) sortcol.Clone());
					tdef.Indices.Add(dsi);

					foreach (var fld00 in parentsUsedByForeignKeys)
					{
						var fkname = "Parent_" + fld00.Parent.Name + "_" + fld00.Name;
						var dsiix = new TableDef.IndexDef(GetTableName("IDX_DEFAULTSORT_") + fkname, false);
						dsiix.Fields.Add(new SortColumn(fkname, true));
						foreach (SortColumn scol in topLevelNode.DefaultSort)
							dsiix.Fields.Add((SortColumn) scol.Clone());
						tdef.Indices.Add(dsiix);
					}
				}

				// The root table's default row sets its primary key field to the empty Guid and
				// _RecID to -1.
				if (topLevelNode.Name == topLevelNode.OwnerSchema.Root.Name)
				{
					var rootRow = new Hashtable();
					rootRow[topLevelNode.PrimaryKey.Field1] = Guid.Empty.ToString();
					rootRow["_RecID"] = -1;
					tdef.DefaultContents = new List<Hashtable>();
					tdef.DefaultContents.Add(rootRow);
				}
			}

			// configuration information
			if (schema.ElementDefinitions.Count > 0)
			{
				var sitinf = new TableDef();
				sitinf.Name = GetTableName("_SessionInfo");
                sitinf.Fields.Add(new TableDef.FieldDef("SessionID", "nvarchar(255)", false, typeof (string), null));
                sitinf.Fields.Add(new TableDef.FieldDef("TimeoutDays", "int", true, typeof(int), null));
                sitinf.Fields.Add(new TableDef.FieldDef("TimeoutMins", "int", true, typeof(int), null));
                sitinf.Fields.Add(new TableDef.FieldDef("TimeoutHours", "int", true, typeof(int), null));
                sitinf.Fields.Add(new TableDef.FieldDef("Expires", "datetime", true, typeof(DateTime), null));
                sitinf.Fields.Add(new TableDef.FieldDef("DomainID", "nvarchar(255)", true, typeof(string), null));
                sitinf.Fields.Add(new TableDef.FieldDef("CultureID", "nvarchar(255)", true, typeof(string), null));
                sitinf.Fields.Add(new TableDef.FieldDef("UserName", "nvarchar(255)", true, typeof(string), null));
                sitinf.Fields.Add(new TableDef.FieldDef("Password", "nvarchar(255)", true, typeof(string), null));
                sitinf.Fields.Add(new TableDef.FieldDef("BlobData", "ntext", true, typeof(string), null));
                sitinf.Fields.Add(new TableDef.FieldDef("LastSyncTime", "datetime", true, typeof(DateTime), null));
				sitinf.Fields.Add(new TableDef.FieldDef("PendingActionActionID",
				                                         "nvarchar(1024)", true, typeof (string), null));
				sitinf.Fields.Add(new TableDef.FieldDef("PendingActionTitle",
				                                         "nvarchar(512)", true, typeof (string), null));
				// PendingActionFocusPath is nvarchar(512) for schemas created before a fixed
				// cutoff date and nvarchar(3999) otherwise.
				if (DateParse(schema.CreateDate) < new DateTime(2012, 3, 27, 9, 29, 0))
				{
					sitinf.Fields.Add(new TableDef.FieldDef("PendingActionFocusPath",
					                                         "nvarchar(512)", true, typeof (string), null));
				}
				else
				{
					sitinf.Fields.Add(new TableDef.FieldDef("PendingActionFocusPath",
					                                         "nvarchar(3999)", true, typeof (string), null));
				}
				sitinf.Fields.Add(new TableDef.FieldDef("PendingActionFocusSource",
				                                         "nvarchar(512)", true, typeof (string), null));
				sitinf.Fields.Add(new TableDef.FieldDef("PendingActionFrom",
				                                         "nvarchar(3999)", true, typeof (string), null));
				sitinf.Indices.Add(new TableDef.IndexDef("SES_IDX_1", true, "SessionID", true));
				sitinf.Indices.Add(new TableDef.IndexDef("SES_IDX_2", false, "UserName", true));
				subroutine.Tables.Add(sitinf);

				var sysinfo = new TableDef();
				sysinfo.Name = GetTableName("_CelSystem");
                sysinfo.Fields.Add(new TableDef.FieldDef("SchemaXml", "ntext", true, typeof(string), null));
                sysinfo.Fields.Add(new TableDef.FieldDef("SchemaVersion", "ntext", true, typeof(string), null));
                sysinfo.Fields.Add(new TableDef.FieldDef("EngineVersion", "ntext", true, typeof(string), null));

				sysinfo.DefaultContents = new List<Hashtable>();
				var sysData = new Hashtable();
				sysinfo.DefaultContents.Add(sysData);

				subroutine.Tables.Add(sysinfo);

				// Tokenize runs before sysData is filled, so the stored copy records the
				// _CelSystem row with no values. The live row then receives the serialized layout
				// and versions.
				var serial = subroutine.Tokenize();

				sysData["SchemaXml"] = serial;
				sysData["SchemaVersion"] = schema.Version;
				sysData["EngineVersion"] = "2.0";
			}
			return subroutine;
		}

		/// <summary>
		/// Files every field with a complex type under that type's name, skipping types whose names
		/// start with BL_.
		/// </summary>
		private void GetFieldsOfType(Schema schema, DupDictionary<string, Schema.ElementField> fieldsOfType)
		{
			foreach (Schema.ComplexType ctype in schema.ElementDefinitions.Values)
			{
				if (ctype.Name.StartsWith("BL_"))
					continue;

				foreach (Schema.ElementField field in ctype.Fields.Values)
				{
					if (!string.IsNullOrEmpty(field.ComplexType))
						fieldsOfType.Add(field.ComplexType, field);
				}
			}
		}

		#endregion


		#region DB Connection
		
		/// <summary>
		/// Removes every ';', which separates key=value pairs in a connection string. Null stays
		/// null.
		/// </summary>
		private string ConSSafe(string str)
		{
			if (str == null)
				return null;
			return str.Replace(";", "");
		}

		/// <summary>
		/// Builds the connection string from the fields, or entirely from the user settings when
		/// OverrideDefaults is set. It opens the connection and runs the adapter's initialization.
		/// For example, Server "s", DbName "d", trusted and UserName "" give
		/// Server=s;Database="d";Trusted_Connection=True.
		/// </summary>
		private IDbConnection GetConnection()
		{
			string conStr = "" +
			                "Server=" + ConSSafe(Server) + ";" +
			                "Database=\"" + ConSSafe(DbName) + "\";" +
			                "Trusted_Connection=" + ConSSafe(TrustedConnection.ToString()) +
			                (ConSSafe(UserName) != "" ? ";uid=" + ConSSafe(UserName) + ";pwd=" + ConSSafe(Password) : "");
			if (userSettings.OverrideDefaults)
			{
				conStr = "" + "Server=" + ConSSafe(userSettings.Server) + ";" +
				         "Database=\"" +
				         ConSSafe(userSettings.Database) + "\";" +
				         "Trusted_Connection=" + ConSSafe(userSettings.UseExistingLogin.ToString()) +
				         (ConSSafe(userSettings.UserID) != ""
				          	? ";User ID=" + ConSSafe(userSettings.UserID) + ";Password=" + ConSSafe(userSettings.Password)
				          	: "");
			}

			var sqlconn = new SqlConnection(conStr);
			sqlconn.Open();

			Adapter.RunConnectionInitialization(sqlconn);

			return sqlconn;
		}

		/// <summary>
		/// In-memory XML store with locking, permission checks, updates and events off, holding a
		/// new file with a root for the schema.
		/// </summary>
		private XmlFileDb GetFileDb(Schema schema)
		{
			var xdb = new XmlFileDb();
			xdb.Locking = false;
			xdb.host = host;
			xdb.CheckPermissions = false;
			xdb.FireUpdates = false;
			xdb.FireEvents = false;
			xdb.Clear();

			xdb.DatabaseSchema = schema;
			xdb.RootType = schema.Root.Name;
			xdb.NewFile(true);

			xdb.OnLoadComplete(host);

			xdb.InsertNewRoot();
			return xdb;
		}

		/// <summary>
		/// Loads the XML file into a fresh store, then inserts its whole tree from "/" into SQL
		/// with events off.
		/// </summary>
		private void UploadDatabase(string filename)
		{
			var schema = host.Resolve(SchemaReference) as Schema;
			var xdb = GetFileDb(schema);
			try
			{
				if (xdb.OpenMoniker(filename, true) == FileOpenResult.Fail)
					throw new ApplicationException("Could not open file");
			}
			catch (Exception ex)
			{
				throw new ApplicationException("Unable to read file", ex);
			}
			var sxdb = GetSqlAdapter<SqlAdapter2>();
			sxdb.FireEvents = false;
			// now export whatever we got to the database, with the schema as the export mask
			sxdb.InsertDeep(CPathExpression.Compile("/"), xdb);
			sxdb.FireEvents = true;
		}

		/// <summary>
		/// Builds an SQL adapter from this object's schema and connection fields. The user settings
		/// replace the connection values when OverrideDefaults is set.
		/// </summary>
		private BaseSqlAdapter2 GetSqlAdapter<T>() where T : BaseSqlAdapter2, new()
		{
			var schema = host.Resolve(SchemaReference) as Schema;

			BaseSqlAdapter2 sxdb = new T();
			sxdb.TablePrefix = TablePrefix;

			sxdb.Config = new BaseSqlAdapter2.Settings();
			sxdb.Database = DbName;
			sxdb.Config.DatabaseSchema = schema;
			sxdb.Config.OriginalSchema = schema;
			sxdb.Password = Password;
			sxdb.Config.RootName = schema.Root.Name;
			sxdb.Config.RootTypes = new[] {new BaseSqlAdapter2.Settings.ComplexTypeReference(sxdb.Config.RootName)};
			sxdb.Server = Server;
			sxdb.UseExistingLogin = TrustedConnection;
			sxdb.UserID = UserName;

			if (userSettings.OverrideDefaults)
			{
				sxdb.Database = userSettings.Database;
				sxdb.Password = userSettings.Password;
				sxdb.Server = userSettings.Server;
				sxdb.UseExistingLogin = userSettings.UseExistingLogin;
				sxdb.UserID = userSettings.UserID;
			}
			
			// dont mess around witht the admin sxdb connection object
			sxdb.UserControlled = false;
			sxdb.FireEvents = false;
			sxdb.OnLoadComplete(host);

			return sxdb;
		}

		/// <summary>
		/// Reads the whole SQL tree from "/" into a fresh XML store and saves it to the file.
		/// </summary>
		private void DownloadDatabase(string filename)
		{
			var schema = host.Resolve(SchemaReference) as Schema;
			var xdb = GetFileDb(schema);
			xdb.ValidateUpdates = false;
			var sxdb = GetSqlAdapter<SqlAdapter2>();
			sxdb.QueryDeep(CPathExpression.Compile("/"), xdb);
			xdb.Save(filename);
		}
		#endregion

		/// <summary>
		/// Created on first read when null. The setter expects an SqlAdapterUserSettings instance.
		/// </summary>
		[PropertyNonSerialized]
		public object UserSettings
		{
			get
			{
				if (userSettings == null)
					userSettings = new SqlAdapterUserSettings();
				return userSettings;
			}
			set { userSettings = (SqlAdapterUserSettings) value; }
		}
		private SqlAdapterUserSettings userSettings = new SqlAdapterUserSettings();

		[PropertyNonSerialized]
		public Type UserSettingsType
		{
			get { return typeof (SqlAdapterUserSettings); }
		}

		private class FKeyInfo
		{
			public Schema.ComplexType CType;
			public string Field;
			public string ForeignTable;

			public FKeyInfo()
			{
			}
		}

		public const string ForeignTableLinkFieldSuffix = "__RecID";
		public const string BlobFieldSuffix = "__BLOB";
		private const string ActionInputPrefix = "BL__";
		/// <summary>
		/// CommandTimeout is in seconds, so upgrade commands may run up to 7200 s, two hours.
		/// </summary>
		public const int UpgradeCommandTimeout = 7200;
		/// <summary>
		/// Field-name length limit in SchemaToDatabaseDef. CheckForUpgrades resets it to 50 before
		/// building the current layout.
		/// </summary>
		public int MaxFieldTypeSize = 50;
		public static int PathItemsPerIndexRow = 6;

		/// <summary>
		/// Runs at most once per instance, because doneUpgrade is set in a finally, even after a
		/// failure. It is serialized by a lock on a shared type object. Returns true only when
		/// ApplyUpgrade ran, sets newDatabase when the version could not be read, and closes conn
		/// before returning.
		/// </summary>
		public bool CheckForUpgrades(IDbConnection conn, Schema schema, out bool newDatabase)
		{
			newDatabase = false;
			lock (typeof (SqlDbAdmin))
			{
				try
				{
					if (conn == null)
						return false;

					if (doneUpgrade)
						return false;

					var doneSomething = false;
					IDataReader reader = null;
					var createNew = false;
					var needsUpgrade = false;

					try
					{
						host.DebugTrace("Upgrade", "Retrieving version from database");

						// Any failure reading the version, such as a missing _CelSystem table, is
						// taken to mean a new database to be created in full.
						var cmd0 = (IDbCommand) Adapter.CreateCommand("select SchemaVersion from " + GetTableName("_CelSystem"), conn);
						reader = cmd0.ExecuteReader();
						reader.Read();
						host.DebugTrace("Upgrade", "Done retrieving version from database");

						string version = reader.IsDBNull(0) ? null : reader.GetString(0);
						host.DebugTrace("Upgrade", "Checking version");
						if (version != schema.Version)
							needsUpgrade = true;
						host.DebugTrace("Upgrade", "Needs updgrade? " + needsUpgrade);
						cmd0.Dispose();
						reader.Close();
					}
					catch (Exception ex)
					{
						host.DebugTrace("Upgrade", "Problem retrieving schema, proceeding to create: " + ex);
						needsUpgrade = true;
						createNew = true;
						newDatabase = true;
					}

					try
					{
						if (needsUpgrade)
						{
							host.DebugTrace("Upgrade", "Retrieving schema from database");
							var oldSchemaDef = (DatabaseDef) null;
							// The stored layout is read in one of three forms. A value starting
							// with '<' is schema XML, and one starting with "Database" is the
							// Tokenize format. Anything else is base64 of a binary schema, written
							// to a temp file first.
							var cmd2 = (IDbCommand) Adapter.CreateCommand("select SchemaXml from " + GetTableName("_CelSystem"), conn);
							string xml = null;
							var schemaIsXml = true;
							var existingSqlDef = true;
							try
							{
								reader = cmd2.ExecuteReader();
								reader.Read();
								host.DebugTrace("Upgrade", "Done retrieving schema from database");
								xml = reader.IsDBNull(0) ? null : reader.GetString(0);
								cmd2.Dispose();
								reader.Close();
							}
							catch (Exception)
							{
								existingSqlDef = false;
							}
							string schemaFile = null;
							Schema oldSchema = new Schema();
							if (reader != null)
							{
                                host.DebugTrace("Upgrade", "Extracting schema");

                                schemaFile = host.GetTempFileName();
								var ss = xml;
								host.DebugTrace("Upgrade", "Writing schema to temporary file");
								if (ss != null && ss[0] == '<')
								{
									File.WriteAllText(schemaFile, ss);
								}
								else if (ss != null && ss.StartsWith("Database"))
								{
									existingSqlDef = false;
								}
								else
								{
									schemaIsXml = false;
									File.WriteAllBytes(schemaFile, Convert.FromBase64String(ss));
								}
								host.DebugTrace("Upgrade", "Done writing schema to temporary file");
								host.DebugTrace("Upgrade", "Parsing schema");


								if (existingSqlDef)
								{
									if (schemaIsXml)
										oldSchema = (Schema) host.ReadObjectXml(false, schemaFile, oldSchema);
									else
										oldSchema = (Schema) host.ReadObjectXml(true, schemaFile, oldSchema);
									File.Delete(schemaFile);
								}
								else
								{
									//parse new format
									host.DebugTrace("Upgrade", "NEW FORMAT");
									oldSchemaDef = new DatabaseDef();
									oldSchemaDef.Owner = this;
									if (ss != null)
										oldSchemaDef.Detokenize(ss, schema);
								}
								host.DebugTrace("Upgrade", "Done parsing schema");
							}

							var oldCreateDate = oldSchemaDef == null
							                    	? (oldSchema.CreateDate == null ? DateTime.Now : DateParse(oldSchema.CreateDate))
							                    	: oldSchemaDef.Date;
							host.DebugTrace("Upgrade", "Converting schema");

							DatabaseDef oldDef = null;
							if (existingSqlDef)
								oldDef = SchemaToDatabaseDef(oldSchema, false, new Hashtable());
							else
								oldDef = oldSchemaDef;

							// With no old layout, an empty one is used, so every generated table
							// diffs as Add.
							if (oldDef == null)
							{
								oldSchemaDef = new DatabaseDef();
								oldSchemaDef.Owner = this;
								oldDef = oldSchemaDef;
							}
							MaxFieldTypeSize = 50;

							var op = new Hashtable();
							// Builds the expected layout from the current schema, with index
							// creation dates taken as now.
							var de = SchemaToDatabaseDef(schema, true, op);
							if (schema.ElementDefinitions.Count == 0)
								throw new ApplicationException("The schema file is corrupt");

							// diff the schemas
							host.DebugTrace("Upgrade", "Looking for differences");
							// When the database is new, the _CelSystem table is marked Add rather
							// than Update.
							de.CompareWith(createNew, oldDef);
							de.Prune();
							de.Prune();

							// perform it if !=
							host.DebugTrace("Upgrade", "Done looking for differences");

							if (reader != null)
								reader.Close();

							// Applies the upgrade only when some table still needs work or the
							// root table changed.
							if (de.Tables.Count > 0 || de.NewRoot)
							{
								host.DebugTrace("SqlDbAdmin",
								                "DATABASE UPGRADE REQUIRED. " + de.Tables.Count + " Table(s) need updating.");
								doneSomething = true;
								ApplyUpgrade(conn, de);
								host.DebugTrace("SqlDbAdmin", "SUCCESS: DATABASE UPGRADE SUCCEEDED.");
							}
						}
					}
					finally
					{
						if (conn != null)
							conn.Close();
					}

					return doneSomething;
				}
				finally
				{
					// don't upgrade soething twice
					doneUpgrade = true;
				}
			}
		}
		/// <summary>
		/// Set once the first call finishes, so later calls return false without touching the
		/// database.
		/// </summary>
		private bool doneUpgrade = false;

		private void UpgradeDbButton_Click(object sender, EventArgs e)
		{
		}
	}
}
