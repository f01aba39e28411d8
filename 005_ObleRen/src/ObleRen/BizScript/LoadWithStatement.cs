/*
 * Turns the parsed list of load options into instructions. Each fixed option sets a field of one
 * QueryRequestDetails as Compile walks the list. Range and proximity instead compile their two
 * expressions and then push the option object itself. The details object is pushed last, after
 * every run-time option, so it ends up on top of the stack. Options are handled in the order
 * written, so a later option of the same kind overrides an earlier one or, for sorts, adds to it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GenParser;
using GenParser.ExpressionEngine;
using ZenriNex;
using static ZenriNex.QuerySource;

namespace ObleRen.BizScript
{
	/// <summary>
	/// The "with ..." options of a load, e.g. "load(&amp;path with top 1, fields (Name), sort (Name
	/// ascending))". The fixed options are put into one QueryRequestDetails at compile time; range
	/// and proximity take values at run time and are pushed, with their markers, below it, where
	/// LoadCommand takes them.
	/// </summary>
	public class LoadWithStatement : ICanCompile
	{
		[Order(1)]
		public string With = "with";

		/// <summary>
		/// A comma-separated list; each entry is one of these option types, and Compile has a
		/// branch for every one of them.
		/// </summary>
		[Order(2)]
		[ListSeparator(",")]
		[OneOf(typeof(FieldList), typeof(SortList), typeof(TopDec), typeof(Awaiting), typeof(Proximity), typeof(FileIDs), typeof(Files),
			typeof(RangeDec), typeof(LaxChecking), typeof(BackLinks), typeof(Deep), typeof(Cache), typeof(Lock), typeof(Async))]
		public object[] Options;

		public void Compile(CodeStream context)
		{
			QueryRequestDetails qrd = new QueryRequestDetails();
			// A missing option list still pushes a details object, with nothing set on it.
			foreach (object opt in Options ?? new object[0])
			{
				if (opt is FieldList)
				{
					List<FieldReference> fields = new List<FieldReference>();
					foreach (FieldDefinition fd in ((FieldList)opt).Fields)
					{
						FieldReference fr = new FieldReference(fd.FieldName);
						// An aggregate word other than those listed, or no aggregate, leaves a
						// plain field reference; "groupby" and "file" set flags rather than an
						// aggregate type.
						string agg = fd.Aggregate == null ? null : fd.Aggregate.Type;
						if (agg == "count") fr.AggregateType = AggregateType.Count;
						else if (agg == "min") fr.AggregateType = AggregateType.Minimum;
						else if (agg == "max") fr.AggregateType = AggregateType.Maximum;
						else if (agg == "total") fr.AggregateType = AggregateType.Total;
						else if (agg == "average") fr.AggregateType = AggregateType.Average;
						else if (agg == "groupby") fr.GroupBy = true;
						else if (agg == "file") fr.DownloadBLOBData = FieldReference.BlobAction.Include;
						fields.Add(fr);
					}
					// A second fields option replaces the first list rather than joining it.
					qrd.Fields = fields.ToArray();
				}
				else if (opt is SortList)
				{
					// The flag is true only for "ascending"; sorts are added in the order written.
					foreach (SortDefinition sd in ((SortList)opt).Fields)
						qrd.AddSort(sd.Type == "ascending", sd.FieldName);
				}
				else if (opt is TopDec)
					qrd.RowsToReturn = int.Parse(((TopDec)opt).Num, CultureInfo.InvariantCulture);
				else if (opt is Awaiting)
					qrd.Await = double.Parse(((Awaiting)opt).Num, CultureInfo.InvariantCulture);
				else if (opt is Proximity)
				{
					((Proximity)opt).Long.Compile(context);
					((Proximity)opt).Lat.Compile(context);
					// The option object is pushed after its longitude and latitude values, so at
					// run time it sits just above that pair as their marker.
					context.AddPostFix(opt);
				}
				else if (opt is RangeDec)
				{
					((RangeDec)opt).Start.Compile(context);
					((RangeDec)opt).End.Compile(context);
					// As with proximity: the start value, then the end value, then the option
					// object as marker.
					context.AddPostFix(opt);
				}
				else if (opt is Files)
					qrd.DownloadFileData = true;
				else if (opt is FileIDs)
					qrd.GetInternalFileID = true;
				else if (opt is LaxChecking)
					qrd.AllowNullsInPath = true;
				else if (opt is BackLinks)
				{
					// The type and its link field are found in the schema when the load runs.
					qrd.GetBackLinks = true;
					// The path is kept as text.
					qrd.ForeignField = ((BackLinks)opt).PathToType.ToString();
				}
				else if (opt is Deep)
				{
					qrd.IsDeepQuery = true;
					qrd.DeepQueryConfig = new Synchronizer.TransferConfig();
					// An empty filter map; a Deep option's filter text becomes the only entry of
					// QuickFilter.
					qrd.DeepQueryConfig.Filters = new Dictionary<string, Synchronizer.Filter>();
					if (((Deep)opt).Filter != null)
						qrd.DeepQueryConfig.QuickFilter = new List<string>(new string[] { ((Deep)opt).Filter });
				}
				else if (opt is Cache)
				{
					qrd.UseCache = true;
					// Without a minutes value only UseCache is set.
					if (((Cache)opt).Mins != null)
						qrd.UseCacheMins = int.Parse(((Cache)opt).Mins, CultureInfo.InvariantCulture);
				}
				else if (opt is Lock)
				{
					string type = ((Lock)opt).Type;
					// Any lock type besides "none" and "page" gives an exclusive lock.
					qrd.DefaultLock = type == "none" ? QueryRequestDetails.LockHint.NoLock :
						type == "page" ? QueryRequestDetails.LockHint.PageLock : QueryRequestDetails.LockHint.ExclusiveLock;
				}
				else if (opt is Async)
					qrd.Async = true;
			}
			context.AddPostFix(qrd);
		}
	}
}
