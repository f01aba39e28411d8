using System;
using System.Collections;
using static ZenriNex.QuerySource;
using Radeo.Utilities;

using AppSharp.XAML;

namespace ZenriNex
{
	/// <summary>
	/// BaseSequence defines a set of basic operations to operate on a set of similar nodes.
	/// </summary>
	/// <example>
	/// <code lanuage="CSharp">
	/// using System;
	/// using ZenriNex;
	/// 
	/// //Defines a new type of Node by inheritance
	/// public class Band : VelririoNode
	/// {
	///		public Band(Schema sch, SchemaElement el) : base(sch, el)
	///		{
	///		}
	///
	///		public string BandName
	///		{
	///			get {return (string)this["BandName"];}
	///			set {this["BandName"] = value;}
	///		}
	///     public double Age
	///		{
	///			get {return (double)this["Age"];}
	///			set {this["Age"] = value;}
	///		}
	///		
	///	}
	/// 
	///		To define a new sequence type by inheritance
	///		public class BandSequence : BaseSequence
	///		{
	///		public Band ItemAt(int pos)
	///			{
	///				return (Band)GetSequence().ItemAt(pos);
	///			}
	///		}
	///		
	///
	///		To use this sequence type:
	///		
	///		BandSequence bs = new BandSequence();
	/// </code>
	/// </example>
	public abstract class BaseSequence : IEnumerable
	{
		/// <summary>
		/// Returns the underlying Sequence.
		/// </summary>
		/// <returns>The underlying Sequence</returns>
		public abstract XmlSequence GetSequence();

		/// <summary>
		/// Returns the underlying type of the node.
		/// This is a type that inherits from BaseNode.
		/// </summary>
		/// <returns>The underlying tyupe of the nodes</returns>
		public abstract Type GetNodeType();

		public abstract Schema Schema {get;set;}
		public abstract string SchemaElementName {get;set;}

		public abstract IDataSourceSequence ExportData();



		/// <summary>
		/// Here we add an array to the sequence. This should be an array of nodes instantiated
		/// off BaseNode, or it could be a normal array and the SchemaElementName and Schema must
		/// be set
		/// </summary>
		/// <param name="arr"></param>
		public void AddArray(Array arr)
		{
			// An empty or null array adds nothing and leaves Schema and SchemaElementName
			// untouched.
			if (arr == null || arr.Length == 0) return;

			// The first element decides how the whole array is read; a later element of another
			// kind fails its cast in the loop below.
			if (arr.GetValue(0) is BaseNode)
			{
				BaseNode bn = (BaseNode) arr.GetValue(0);

				// The schema is taken from the first node only, so every node in the array is
				// expected to share it.
				this.Schema = bn.ExportData().Schema;
				this.SchemaElementName = bn.ExportData().SchemaElementName;

				foreach (BaseNode n in arr)
				{
					GetSequence().Add(n.ExportData());
				}
			}
			else if (arr.GetValue(0) is IDataSourceNode || arr.GetValue(0) == null)
			{
				IDataSourceNode bn = (IDataSourceNode)arr.GetValue(0);

				// A schema already on the sequence wins over the first element's, so appending to
				// a filled sequence keeps its record type.
				if (this.GetSequence().Schema !=  null)
				{
					this.Schema = this.GetSequence().Schema;
					this.SchemaElementName = this.GetSequence().SchemaElementName;
				}
				else
				{
					// With no schema on the sequence and a null first element there is nothing to
					// build an empty record from.
					if (bn == null) throw new ApplicationException("NULL values cannot be set in the sequence as no schema is available");

					this.Schema = bn.Schema;
					this.SchemaElementName = bn.SchemaElementName;
				}

				foreach (object n in arr)
				{
					if (n == null)
					{
						// Each null entry becomes an empty record carrying the sequence's schema,
						// so positions in the array are kept.
						XmlInfoSet nn = new XmlInfoSet();
						nn.Schema = this.Schema;
						nn.SchemaElementName = this.SchemaElementName;

						this.GetSequence().Add(nn);
					}
					else this.GetSequence().Add(n);
				}
			}
		}

		/// <summary>
		/// Returns the IEnumerator of the sequence.
		/// </summary>
		/// <returns>IEnumerator of the sequence</returns>
		public IEnumerator GetEnumerator() 
		{
			return new SequenceEnumerator(GetSequence(), GetSequence().GetEnumerator(), this.GetNodeType());
		}

		private class SequenceEnumerator : IEnumerator
		{
			public IEnumerator InnerEnumerator;
			IDataSourceSequence Seq;
			Type nodeType;

			public SequenceEnumerator(IDataSourceSequence seq, IEnumerator enumer, Type tp)
			{
				this.InnerEnumerator = enumer;
				this.nodeType = tp;
				this.Seq = seq;
			}

			public void Reset() 
			{
				InnerEnumerator.Reset();
			}

			/// <summary>
			/// Returns the current node
			/// </summary>
			public object Current
			{
				get 
				{
					IDataSourceNode n = (IDataSourceNode)this.InnerEnumerator.Current;

					// Nodes without a schema are handed back raw, since a typed node cannot be
					// built without one.
					if (n.Schema == null) return n;

					// The node type must have a public constructor taking (Schema, SchemaElement);
					// each read of Current builds a new wrapper.
					BaseNode bn = (BaseNode) Activator.CreateInstance(nodeType, new object[] {this.Seq.Schema, this.Seq.Schema.FindElement(this.Seq.SchemaElementName)});

					bn.ImportData(n, false);

					return bn;
				}
			}

			public bool MoveNext() 
			{
				return InnerEnumerator.MoveNext();
			}
		}

		/// <summary>
		/// Converts the current sequence to a timeseries. The timeSeriesSettings
		/// format describes the date field to be converted, and also the period's time.
		/// See the TimeSeries class for more information.
		/// </summary>
		/// <param name="timeSeriesSettings">The settings for conversion</param>
		/// <returns>The new time series sequence as an IDataSourceSequence</returns>
		public IDataSourceSequence ConvertSequenceToTimeSeries(QueryRequestDetails.TimeSeriesSettings timeSeriesSettings)
		{
			IDataSourceSequence inSeq = GetSequence();
			return ConvertSequenceToTimeSeries(inSeq, timeSeriesSettings);
		}

		private static DateTime GetDateFromDateOrYear(IDataSourceNode node, string dateField, QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement increment, double dayInc)
		{
			object objVal = node.GetChildData(dateField);
			return GetDateFromDateOrYear(objVal, increment, dayInc);
		}

		private static DateTime GetDateFromDateOrYear(object obj, QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement increment, double dayInc)
		{
			DateTime val = DateTime.MinValue;
			if (obj is DateTime) val = (DateTime) obj;
			else if (obj is double) val = new DateTime((int)(double)obj,1,1);
			else if (obj == null) val = DateTime.MinValue;
			else throw new ApplicationException("Invalid date data");

			if (dayInc > 0)
			{
				// Bucket widths above 365 days are rejected.
				if (dayInc > 365) throw new ApplicationException("Increment too large, must be less than 366");

				// Rounds down to a multiple of dayInc days on the OLE date scale; for dayInc 7 an
				// OA date of 45000.4 becomes 44996.
				val = DateTime.FromOADate(((int) (val.ToOADate() / dayInc)) * dayInc);
			}

			// The increment is applied after the day bucketing, so both can shift the same date.
			if (increment == QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement.Annually) val = new DateTime(val.Year,1,1);
			else if (increment == QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement.Daily) val = val;
			else if (increment == QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement.Weekly) val = new DateTime(val.Year, 1, 1).AddDays((val.DayOfYear / 52) * 52);
			else if (increment == QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement.Monthly) val = new DateTime(val.Year, val.Month, 1);

			return val;
		}

		private static void SetDateFromDateOrYear(bool isYearly, IDataSourceNode node, string dateField, DateTime val, QueryRequestDetails.TimeSeriesSettings tss, bool exactDate)
		{
			// Yearly date fields hold the year as a number, so only the year is written back.
			if (isYearly)
				node.InternalSet(dateField, val.Year);
			else
			{
				if (!exactDate)
					node.InternalSet(dateField, GetDateFromDateOrYear(val,tss.Increment, tss.IncrementDays));
				else
					node.InternalSet(dateField, val);
			}
		}

		/// <summary>
		/// Converts the current sequence to a time series. The timeSeriesSettings describes
		/// the record field that defines the dates.
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="timeSeriesSettings"></param>
		/// <returns></returns>
		public static IDataSourceSequence ConvertSequenceToTimeSeries(IDataSourceSequence ds, QueryRequestDetails.TimeSeriesSettings timeSeriesSettings)
		{
			// With no value fields given, every double field of the record is used, and the
			// settings object itself is changed.
			if (timeSeriesSettings.ValueFields.Count == 0)
			{
				foreach (Schema.ElementField ed in ds.Schema.FindElement(ds.SchemaElementName))
				{
					if (ed.IsTypePrimitive && ed.PrimitiveDataType == typeof(double))
						timeSeriesSettings.ValueFields.Add(ed.Name);
				}
			}

			// Records sharing a calendar day are merged first, so the gap fill below sees at most
			// one record per day.
			ds = BaseSequence.PerformGrouping(timeSeriesSettings.DateField, ds, timeSeriesSettings.InterPeriodAggregate);

			var ds2 = new XmlSequence();
			ds2.ImportData(ds);
			ds2.Sort(true, timeSeriesSettings.DateField);
			XmlSequence res = new XmlSequence();
			res.SchemaElementName = ds.SchemaElementName;
			res.Schema = ds.Schema;

			int nxt = 1;
			// An empty input returns an empty sequence carrying the input schema.
			if (ds2.Count == 0) return res;

			// Our start date
			DateTime dt = GetDateForGroup(timeSeriesSettings, ds2, 1);
			DateTime end = GetDateForGroup(timeSeriesSettings, ds2, ds2.Count);

			if (timeSeriesSettings.ReduceToPoints > 0 && ds2.Count > 0)
			{
				double totalDays = (end - dt).TotalDays;
				// The day bucket is chosen so the span yields about 30 points, never less than one
				// day.
				timeSeriesSettings.IncrementDays = totalDays / 30;

				if (timeSeriesSettings.IncrementDays < 1)
					timeSeriesSettings.IncrementDays = 1;
			}

			// Fill in any blank days
			res.Add(ds2.ItemAt(1));

			var test = ds2.ItemAt(1) as IDataSourceNode;
			
			// One record per calendar day from first to last date; a day with no record repeats
			// the values of the latest earlier record.
			for (int i = 1; i <= (end - dt).TotalDays; i++)
			{
				DateTime testDate = dt.AddDays(i);

				if (nxt < ds2.Count && GetDateForGroup(timeSeriesSettings,ds2, nxt+1) <= testDate)
				{
					nxt++;
					test = (IDataSourceNode)ds2.ItemAt(nxt);
				}
				
				XmlInfoSet xis = new XmlInfoSet(test.Schema, test.SchemaElementName);
				xis.ImportData(test);

				xis.InternalSet(timeSeriesSettings.DateField, testDate);
				res.Add(xis);
			}

			// Set the boundaries
			if (timeSeriesSettings.IncludeStartDate != Radeo.Utilities.Utility.NullDate)
			{
				while (GetDateForGroup(timeSeriesSettings,res, 1) < timeSeriesSettings.IncludeStartDate) res.RemoveAtOneBase(1);
				// Copies of the first record are prepended one day at a time until the series
				// starts on IncludeStartDate.
				while (GetDateForGroup(timeSeriesSettings,res, 1) > timeSeriesSettings.IncludeStartDate) 
				{	// really slow to insert here
                    XmlInfoSet xis = new XmlInfoSet(test.Schema, test.SchemaElementName);
					xis.ImportData((IDataSourceNode)res.ItemAt(1));
					xis.InternalSet(timeSeriesSettings.DateField, GetDateForGroup(timeSeriesSettings,res, 1).AddDays(-1));
					res.InsertOneBase(1,xis);
				}
			}

			if (timeSeriesSettings.IncludeEndDate != Radeo.Utilities.Utility.NullDate)
			{
				while (GetDateForGroup(timeSeriesSettings,res, res.Count) > timeSeriesSettings.IncludeEndDate)
					res.RemoveAtOneBase(res.Count);

				// Copies of the last record are appended one day at a time until the series ends
				// on IncludeEndDate.
				while (GetDateForGroup(timeSeriesSettings,res, res.Count) < timeSeriesSettings.IncludeEndDate)
				{
                    XmlInfoSet xis = new XmlInfoSet(test.Schema, test.SchemaElementName);
					xis.ImportData((IDataSourceNode)res.ItemAt(res.Count));
					xis.InternalSet(timeSeriesSettings.DateField, GetDateForGroup(timeSeriesSettings,res,res.Count).AddDays(1));
					res.Add(xis);
				}
			}

			if (timeSeriesSettings.Increment != 0 || timeSeriesSettings.IncrementDays > 1)
			{
				XmlSequence res2 = new XmlSequence();
				res2.Schema = res.Schema;
				res2.SchemaElementName = res.SchemaElementName;
				dt = GetDateForGroup(timeSeriesSettings,res, 1);
				test = new XmlInfoSet();
				test.SchemaElementName = res.SchemaElementName;
				test.Schema = res.Schema;

				bool hitEnd = false;
				// The loop runs one extra pass after the last row, with i held at Count, so the
				// final period is written to res2.
				for (int i = 1; i <= res.Count || hitEnd; i++)
				{
					IDataSourceNode tn = res.ItemAt(i) as IDataSourceNode;
					// A change of period key closes the current bucket under the previous key and
					// starts a new one.
					if (dt != GetDateFromDateOrYear(tn, timeSeriesSettings.DateField, timeSeriesSettings.Increment, timeSeriesSettings.IncrementDays) || hitEnd)
					{
						test.InternalSet(timeSeriesSettings.DateField, dt);
						res2.Add(test);
						test = new XmlInfoSet();
						test.SchemaElementName = res.SchemaElementName;
						test.Schema = res.Schema;
						dt = GetDateFromDateOrYear(tn, timeSeriesSettings.DateField, timeSeriesSettings.Increment, timeSeriesSettings.IncrementDays);
					}

					foreach (string field in timeSeriesSettings.ValueFields)
					{
						// Values are summed within a period unless LastInPeriod is chosen, in
						// which case the latest value replaces the earlier ones.
						if (test.GetChildData(field) == null || timeSeriesSettings.Aggregate == QueryRequestDetails.TimeSeriesSettings.AggregateFunction.LastInPeriod) 
							test.InternalSet(field, tn.GetChildData(field));
						else if (tn.GetChildData(field) != null) 
							test.InternalSet(field, (double)Utility.ChangeType(test.GetChildData(field), typeof(double)) + 
								(double) Utility.ChangeType(tn.GetChildData(field), typeof(double)));
					}

					if (hitEnd)
					{
						// Done already, that last row didn't get out somehow...
						break;
					}

					if (i == res.Count)
					{
						hitEnd = true;
						i--;
					}
				}

				res = res2;
			}

			return res;
		}

		private static DateTime GetDateForGroup(QueryRequestDetails.TimeSeriesSettings timeSeriesSettings, XmlSequence grouped, int index)
		{
			// The date field must hold a DateTime; the time of day is dropped. Index is one-based.
			return ((DateTime)((IDataSourceNode) grouped.ItemAt(index)).GetChildData(timeSeriesSettings.DateField)).Date;
		}

		public static IDataSourceSequence ConvertSequenceToTimeSeries2(IDataSourceSequence ds, QueryRequestDetails.TimeSeriesSettings timeSeriesSettings)
		{
			string from = timeSeriesSettings.DateField;

			if (timeSeriesSettings.ValueFields.Count == 0)
			{
				foreach (Schema.ElementField ed in ds.Schema.FindElement(ds.SchemaElementName))
				{
					if (ed.IsTypePrimitive && ed.PrimitiveDataType == typeof(double))
						timeSeriesSettings.ValueFields.Add(ed.Name);
				}
			}

			var dateFieldDef = ds.Schema.FindElement(ds.SchemaElementName).FindField(from);

			// Numeric date fields are read as years; any other type except DateTime is rejected.
			bool isYearly = dateFieldDef.PrimitiveDataType == typeof(double) || 
				dateFieldDef.PrimitiveDataType == typeof(int) || dateFieldDef.PrimitiveDataType == typeof(long);

			if (!dateFieldDef.IsTypePrimitive || (!isYearly && dateFieldDef.PrimitiveDataType != typeof(DateTime)))
				throw new ApplicationException("Time Series error: The field " + from + " is not a date time field");

			DateTime lastDate = DateTime.MinValue;
			IDataSourceNode last = null;
			XmlSequence res = new XmlSequence(false);
			res.Schema = ds.Schema;
			res.SchemaElementName = ds.SchemaElementName;

			var sorted = new XmlSequence(false);
			sorted.SchemaElementName = res.SchemaElementName;
			sorted.Schema = res.Schema;
			sorted.AddRange((ICollection)ds);
			sorted.Sort(new SortColumn(from, true));

			DateTime currentDate = DateTime.MinValue;
			if (sorted.Count > 0)
			{
				var tn = sorted.ItemAt(1) as IDataSourceNode;
				currentDate = GetDateFromDateOrYear(tn, from, timeSeriesSettings.Increment, timeSeriesSettings.IncrementDays);
				last = sorted.ItemAt(1) as IDataSourceNode;
				lastDate = currentDate;
			}


			// A start date before the first record moves the gap fill's starting point back to
			// that date.
			if (timeSeriesSettings.IncludeStartDate != DateTime.MinValue && currentDate > timeSeriesSettings.IncludeStartDate)
			{
				lastDate = timeSeriesSettings.IncludeStartDate;
            }


			int cur = 0;
			XmlInfoSet group = null;
			bool groupNode = false;
			int groupCount = 0;
			bool endDateClipped = false;
			bool endReached = false;

			foreach (IDataSourceNode n in sorted)
			{
				DateTime dt = GetDateFromDateOrYear(n, from, timeSeriesSettings.Increment, timeSeriesSettings.IncrementDays);

				// Records past IncludeEndDate end the walk; the sort puts all later ones after
				// them.
				if (timeSeriesSettings.IncludeEndDate != DateTime.MinValue && dt > timeSeriesSettings.IncludeEndDate)
				{
					break;
				}

				while (true)
				{
					// this is a special case to wrap up the grouping
					if (cur == sorted.Count-1 && endDateClipped == false)
						if (timeSeriesSettings.IncludeEndDate != DateTime.MinValue && dt > timeSeriesSettings.IncludeEndDate)
						{
							dt = timeSeriesSettings.IncludeEndDate;
							endDateClipped = true;
						}

					// A later date writes out the pending group, or the previous record, once for
					// each day of the gap.
					if (dt > lastDate || endReached)
					{
						// We have to fill in the gap
						if (last == null && group == null)
						{
							lastDate = dt;
						}
						else
						{
							// Whole days between the previous and current date; fractions are
							// dropped.
							int dayDiff = (int)(dt - lastDate).TotalDays;

							if (groupNode)
							{
								if (timeSeriesSettings.Aggregate == QueryRequestDetails.TimeSeriesSettings.AggregateFunction.Average)
								{
									// We need to Average
									foreach (string field in timeSeriesSettings.ValueFields)
									{
										if (group.GetChildData(field) != null) group.InternalSet(field, (double)Utility.ChangeType(group.GetChildData(field), typeof(double))/groupCount);
									}
								}

								// A finished group is written once, unless the end date was
								// clipped, where the gap is split into IncrementDays steps.
								if (!endDateClipped)
									dayDiff = 1;
								else
								{
									double incDays = 1.0;
									if (timeSeriesSettings.Increment == QueryRequestDetails.TimeSeriesSettings.TimeSeriesIncrement.Daily)
										incDays = timeSeriesSettings.IncrementDays;
									else
										throw new ApplicationException("Internal error: Operation not supported");

									// A zero IncrementDays falls back to one-day steps so the
									// division below cannot fail.
									if (incDays == 0) incDays = 1;
									dayDiff = (int) (dayDiff/incDays);
								}
							}

							for (int j = 1; j <= dayDiff; j++)
							{
								XmlInfoSet a = new XmlInfoSet(n.Schema, n.SchemaElementName);
								a.ImportData(group==null ? n : group);

								// The written dates step by IncrementDays from the previous date
								// when it is positive, otherwise by one day.
								DateTime nextDate = timeSeriesSettings.IncrementDays > 0 ? lastDate.AddDays(((double)j)*timeSeriesSettings.IncrementDays) : lastDate.AddDays(j);
								SetDateFromDateOrYear(isYearly, a, from, nextDate, timeSeriesSettings, true);

								res.Add(a);
							}

							group = null;
							groupNode = false;
							groupCount = 0;
						}

						lastDate = dt;
					}
					else if (dt == lastDate)
					{
						// Group the days
						if (group == null)
						{
							// Should only group from the second item
							groupNode = true;
							// The first record of a run with equal dates opens a group holding its
							// values and the shared date.
							group = new XmlInfoSet(n.Schema, n.SchemaElementName);
							group.ImportData(n);
							group.InternalSet(from, dt);
							groupCount = 1;
						}
						else
						{
							// Add all the fields
							groupCount++;

							if (timeSeriesSettings.ValueFields.Count == 0)
								throw new ApplicationException("Internal error: Must provide value fields for time series function");

							foreach (string field in timeSeriesSettings.ValueFields)
							{
								if (group.GetChildData(field) == null || timeSeriesSettings.Aggregate == QueryRequestDetails.TimeSeriesSettings.AggregateFunction.LastInPeriod) 
									group.InternalSet(field, n.GetChildData(field));
								else if (n.GetChildData(field) != null) 
									group.InternalSet(field, (double)Utility.ChangeType(group.GetChildData(field), typeof(double)) + 
										(double) Utility.ChangeType(n.GetChildData(field), typeof(double)));
							}
						}
					}
					else if (dt < lastDate)
					{
						// The input was sorted above, so a falling date points to a date read that
						// disagrees with the sort order.
						throw new ApplicationException("Internal error: The input data to the time-series engine must contain sequential dates");
					}

					last = n;

					if (endReached) break;

					// Hit the end
					if (cur == sorted.Count-1)
					{
						// need to force out the last node here
						endReached = true;
						// At the last record the loop runs once more with endReached set so the
						// pending group or gap is written.
						continue;
					}

					break;
				}

				if (endReached) break;

				cur++;
			}

			// The last record is added only when its date is past the last date written.
			if (last != null && GetDateFromDateOrYear(last, from, timeSeriesSettings.Increment, timeSeriesSettings.IncrementDays) > lastDate) 
			{
				res.Add(last);
			}

			return res;
		}

		/// <summary>
		/// This sorts the node contained in the sequence
		/// </summary>
		/// <example>
		/// Here is how to sort on column 1 descending and column 2 descending:
		/// <code language="CSharp">Seq.Sort(1, 2)</code>
		/// Here's how to sort on date descending. Here we pass the value for descending.
		/// <code language="CSharp">TestSeq.Sort(false, "Date")</code>
		/// </example>
		/// <param name="fields">List of columns</param>
		public void Sort(params object[] fields)
		{
			if (this.GetSequence().Count == 0) 
				return;

			this.GetSequence().Sort(fields);
		}

		/// <summary>
		/// Adds a copy of the node passed in to the sequence.
		/// </summary>
		/// <param name="oldItem">Item to copy</param>
		/// <returns>The new node added to the sequence.</returns>
		public IDataSource AddCopy(ISupportsSaxda oldItem)
		{
			IDataSource copy = oldItem.ExportData();
			this.GetSequence().Add(copy);
			return copy;
		}

		/// <summary>
		/// Adds a sequence to the current sequence
		/// </summary>
		/// <param name="source">Source sequence to copy</param>
		public void AddRange(IDataSourceSequence source)
		{
			this.GetSequence().AddRange((ICollection)source);
		}

		/// <summary>
		/// Clears the sequence to empty
		/// </summary>
		public void Clear()
		{
			this.GetSequence().Clear();
		}

		/// <summary>
		/// Replaces a given record in a sequence to a new item
		/// </summary>
		/// <param name="index">The index is 1 based</param>
		/// <param name="item">The item is a derivative of BaseNode.
		/// All items should have the same record type (order derivative)
		/// In addition the items in the sequence must be consistent with respect to 
		/// the attached schemas.
		/// </param>
		public void Replace(int index, ISupportsSaxda item)
		{
			// The index is one-based while the underlying sequence is zero-based.
			this.GetSequence()[index-1] = item.ExportData();
		}

		/// <summary>
		/// Replaces a given record in the sequence with a new item
		/// </summary>
		/// <param name="field">Field queried</param>
		/// <param name="key">The key value to replace</param>
		/// <param name="item">The item to use. This is derived from BaseNode.
		/// All items should have the same record type (order derivative). In
		/// addition the items in the sequence must be consistent with respect to
		/// the attached schemas.
		/// </param>
		public bool Replace(string field, object key, ISupportsSaxda item)
		{
			int pos = 0;
			int index = -1;

			IDataSourceNode osItem = null;
			 
			foreach (IDataSourceNode xmlSet in this.GetSequence())
			{
				object val = xmlSet.GetChildData(field);

				// The first record whose field equals key is replaced; records where the field is
				// null never match.
				if (val != null && val.Equals(key))
				{
					index = pos;
					osItem = xmlSet;
					break;
				}

				pos++;
			}

			if (index == -1) 
			{
				return false;
			}

			this.Replace(index+1, item);
			return true;
		}

		public enum GroupAggregateType 
		{
			Sum, Last, First, Average, General = Last
		}

		internal static object GetGroupVal(object val)
		{
			// Dates group by calendar day, so times of day within one day fall into one group.
			if (val is DateTime) return ((DateTime)val).Date;
			else return val;
		}


        // Performs grouping within a sequence based on a specific field.
		public static XmlSequence PerformGrouping(string fieldName, IDataSourceSequence children, GroupAggregateType sumOrLast)
		{
			DupHashtable groups = new DupHashtable();

			if (children != null)
			{
				foreach (IDataSourceNode node in children)
				{
					object val = node.GetChildData(fieldName);

					// Records with a null group field are gathered under one shared "(unset)" key.
					if (val == null) val = "(unset)";

					groups.Add(GetGroupVal(val), node);
				}
			}

			XmlSequence res = new XmlSequence();
			res.Schema = children == null ? null : children.Schema;
			res.SchemaElementName = children == null ? null : children.SchemaElementName;

			foreach (object o in groups.Keys) 
			{
				// A null children with no records gives no groups, so this never reads children's
				// schema when it is null.
				XmlInfoSet xis = new XmlInfoSet(children.Schema, children.SchemaElementName);

				XmlSequence seq = new XmlSequence();
				// The group list holds the same records as the input without taking ownership of
				// them.
				seq.DoNotTakeOwnership = true;
				seq.SchemaElementName = children.SchemaElementName;
				seq.Schema = children.Schema;

				bool first = false;

				foreach (IDataSourceNode n in groups.GetList(o)) 
				{
					seq.Add(n);

					foreach (Schema.ElementField ef in n.Schema.FindElement(n.SchemaElementName).Fields.Values)
					{
						if (ef.IsTypePrimitive) 
						{
							if (ef.PrimitiveDataType == typeof(double))
							{
								double sum = 0;

								// For Sum each double field adds to the group's running total;
								// First skips every record after the first; Last overwrites with
								// each record.
								if (sumOrLast == GroupAggregateType.Sum && xis.Contains(ef.Name)) 
									sum = (double) Compiler.Coerce(xis[ef.Name], typeof(double));

								if (sumOrLast == GroupAggregateType.First && first)
									continue;

								sum += (double) Compiler.Coerce(n.GetChildData(ef.Name), typeof(double));
								xis[ef.Name] = sum;

							}
							else xis[ef.Name] = GetGroupVal(n.GetChildData(ef.Name));
						}
					}

					first = true;
				}

				// Every group record carries its source records under GroupContent.
				xis["GroupContent"] = seq;
				res.Add(xis);
			}

			if (res.Schema != null && res.Schema.FindElement(res.SchemaElementName) != null &&
				res.Schema.FindElement(res.SchemaElementName).DefaultSort != null)
			{
				// Groups are sorted by the group field only when the record type declares a
				// default sort.
				res.Sort(new SortColumn(fieldName, true));
			}

			return res;
		}

		public static XmlSequence PerformSumGrouping(string fieldName, IDataSourceSequence children)
		{
			return PerformGrouping(fieldName, children, GroupAggregateType.Sum);
		}
	}
}
