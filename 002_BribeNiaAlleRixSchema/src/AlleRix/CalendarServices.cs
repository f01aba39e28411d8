using System;
using System.Collections.Generic;
using System.Linq;
using ZenriNex;
using BribeNia.AlleRix.Schema;
using ObleRen.BizScript;
using Radeo.Utilities;
using System.Collections;

namespace AlleRix
{
	public class CalendarServices
	{
		public BribeNia.AlleRix.AppObjects App;

		[DbfMethod(DbfMethodTypes.Query)]
		public IDataSource GetCalendarEvents(IDataSourceNode input)
		{
			string path = input.GetChildData("Path").ToString(), fromField = input.GetChildData("FromField").ToString(), toField = input.GetChildData("ToField").ToString();
			double start = double.Parse(input.GetChildData("start").ToString()), end = double.Parse(input.GetChildData("end").ToString());
			bool allDay = input.GetChildData("allDay").ToString() == "true";
			
			///<summary>
			///Convert start/end from javascript to C# DateTime
			///</summary>
			DateTime 
				startDate = new DateTime(1970,1,1,0,0,0).AddSeconds(start), 
				endDate = new DateTime(1970,1,1,0,0,0).AddSeconds(end);

			///<summary>
			///Setup the CPath to each record for the given date in which the from date falls in
			///</summary>
			CPathExpression cpath = CPathExpression.Compile(path);
			Schema schema = StandingData.GetCType(App).OwnerSchema;
			Schema.ComplexType ct = cpath.GetCType(schema);

			// Both bounds filter the same field, so the second predicate is added as a duplicate.
			cpath.AppendPredicate(fromField,">=",startDate);
			cpath.AppendPredicate(fromField,"<=",endDate,true);

			///<summary>
			///Run query
			///</summary>
			IDataSourceSequence seq1 = App.Host.RunSnapshotQuerySequence(App.Queries.SqlDatabase.GetQuerySession(),cpath, null);

			cpath.GetLastPathItem().ClearPredicates();

			cpath.AppendPredicate(toField,">=",startDate);
			cpath.AppendPredicate(toField,"<=",endDate,true);

			IDataSourceSequence seq2 = App.Host.RunSnapshotQuerySequence(App.Queries.SqlDatabase.GetQuerySession(), cpath, null);

			XmlSequence xmlSeq = new XmlSequence();

			///<summary>
			///Hashtable to prime out duplicates
			///</summary>
			Hashtable ht = new Hashtable();

			///<summary>
			///Index of the event
			///</summary>
			int index = 0;

			foreach(ICollection seq in new ICollection[] { seq1, seq2 })
			{
				foreach(IDataSourceNode record in seq)
				{
					string title = XmlInfoSet.GetTitle(record);

					if(ht.Contains(title))
						continue;
					else
						ht[title] = true;

					XmlSequence.SetPaths(cpath,record);

					XmlInfoSet cal = new XmlInfoSet();
					cal.Name = "Event";
					cal["id"] = index++;
					cal["title"] = title;
					cal["allDay"] = allDay;
					cal["start"] = record.GetChildData(fromField);
					cal["end"] = record.GetChildData(toField);
					cal["url"] = WebViewServer.WebViewServer.CreateURLForXPath(record.Path,true);
					xmlSeq.Add(cal);
				}
			}

			return xmlSeq;
		}
	}
}
