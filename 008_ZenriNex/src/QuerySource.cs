using System;
using System.Collections.Generic;
using System.Windows;

namespace ZenriNex
{
    /// <summary>
    /// Summary description for QuerySource.
    /// </summary>
    public abstract class QuerySource
    {
        protected QuerySource()
        {
        }

        public IQuerySourceSession Owner;

        public IDataInsertAction InsertAction;
        public IDataUpdateAction UpdateAction;
        public IDataDeleteAction DeleteAction;
        public IDataMoveAction MoveAction;
        public object Tag = null;
        public object Tag2 = null;

        /// <summary>
        /// A named argument passed with a request; sub-query parameters carry a path and request of
        /// their own instead of a plain value.
        /// </summary>
        public class QueryParameter
        {
            public enum ParameterTypes
            {
                Value,
                SubQuery
            }

            public string Name;
            public object Value;
            public ParameterTypes ParamType = ParameterTypes.Value;

            // Used only for sub-query paramters
            public CPathExpression SubQueryPath = null;
            /// <summary>
            /// Read only when ParamType is SubQuery; left null for value parameters.
            /// </summary>
            public QueryRequestDetails SubQueryRequest = null;
        }

        /// <summary>
        /// Everything a source needs to answer one query; a fresh instance asks for all rows with
        /// row locks, no deep copy and no time series.
        /// </summary>
        public class QueryRequestDetails
        {
            /// <summary>
            /// Bounding box for a geographic search, as two longitudes and two latitudes.
            /// </summary>
            public class SpatialBox
            {
                public double Long1;
                public double Long2;
                public double Lat1;
                public double Lat2;
            }

            /// <summary>
            /// Turns the result into a series of periods; ignored unless IsTimeSeries is true.
            /// </summary>
            public class TimeSeriesSettings
            {
                public enum TimeSeriesIncrement
                {
                    Daily,
                    Weekly,
                    Monthly,
                    Annually,
                    Days = Daily,
                    Weeks = Weekly,
                    MonthBased = Monthly
                }

                public bool IsTimeSeries = false;
                public TimeSeriesIncrement Increment = TimeSeriesIncrement.Daily;
                /// <summary>
                /// Defaults to zero, leaving the period length to Increment.
                /// </summary>
                public double IncrementDays = 0.0;

                public string DateField = null;

                public DateTime IncludeStartDate = Radeo.Utilities.Utility.NullDate;
                public DateTime IncludeEndDate = Radeo.Utilities.Utility.NullDate;

                public enum AggregateFunction
                {
                    Average,
                    LastInPeriod,
                    Sum,
                    Raw = Sum,
                    Value = LastInPeriod
                }

                public AggregateFunction Aggregate = AggregateFunction.Average;
                public BaseSequence.GroupAggregateType InterPeriodAggregate = BaseSequence.GroupAggregateType.First;

                /// <summary>
                /// Zero requests no reduction of the number of points.
                /// </summary>
                public int ReduceToPoints = 0;

                public List<string> ValueFields = new List<string>();
            }

            public enum LockHint
            {
                None,
                FastFirstRow,
                NoLock,
                PageLock,
                ReadCommitted,
                ReadUnCommitted,
                RowLock,
                Serializable,
                UpdateLock,
                ExclusiveLock,
                // The names the query sessions and callers use for the same hints.
                FASTFIRSTROW = FastFirstRow,
                NOLOCK = NoLock,
                Manual = NoLock,
                PAGELOCK = PageLock,
                READCOMMITTED = ReadCommitted,
                READUNCOMMITTED = ReadUnCommitted,
                ReadUncommitted = ReadUnCommitted,
                ROWLOCK = RowLock,
                SERIALIZABLE = Serializable,
                SerializedAccess = Serializable,
                UPDLOCK = UpdateLock,
                Update = UpdateLock,
                XLOCK = ExclusiveLock,
                ReadUncommittedAndFirstRow = ExclusiveLock,
                LOCK_LOCKS_AND_XLOCK = ExclusiveLock
            }

            /// <summary>
            /// Per-type lock hints; types not listed fall back to DefaultLock.
            /// </summary>
            public Dictionary<Schema.ComplexType, LockHint> LockHintsByType = new Dictionary<Schema.ComplexType, LockHint>();
            public LockHint DefaultLock = LockHint.RowLock;

            /// <summary>
            /// -1 requests every row.
            /// </summary>
            public int RowsToReturn = -1;
            public double Await = 0;
            public FieldReference[] Fields;
            public SortColumn[] PreferredSort;
            public int StartingAtRow;

            public int Priority = 0;
            public bool ForDropdown = false;
            public bool DownloadFileData = false;
            public bool DownloadFileAsSnapshot = false;

            public bool IncludeRecIDs = false;
            public bool GetBackLinks = false;
            public bool ChangesOnly = false;
            public bool GeoSpatialSearch = false;
            public SpatialBox GeoSpatialBox = null;
            /// <summary>
            /// A negative distance sets no distance limit.
            /// </summary>
            public double GeoSpatialMaxDist = -1.0;
            public double GeoSpatialLatitude;
            public double GeoSpatialLongitude;

            public Schema.ComplexType ForeignTable;
            public string ForeignField;
            public string ForeignRecordID;

            public bool GetDescendents = false;
            public string GetDescendentsType;
            public CPathPredicate GetDescendentsPredicate;
            public bool AllowExternalData = true;

            public FilterDef[] UserFilter = null;

            public CPathExpression Path;

            public bool AllowNullsInPath = false;

            public Dictionary<string, QueryParameter> Parameters = new Dictionary<string, QueryParameter>();

            public Schema.ComplexType ExpectedType;

            /// <summary>
            /// Lets the host answer from a cached result of the same path: UseCacheMins 0 is the
            /// session's cache, a positive value the shared cache with that age limit.
            /// </summary>
            public bool UseCache = false;
            public int UseCacheMins = 0;
            /// <summary>
            /// Asks the store for the internal ID of each posted file instead of its content.
            /// </summary>
            public bool GetInternalFileID = false;
            /// <summary>
            /// The caller takes the result later instead of waiting for it.
            /// </summary>
            public bool Async = false;

            public bool IsDeepQuery = false;
            public Synchronizer.TransferConfig DeepQueryConfig;
            public TimeSeriesSettings TimeSeriesConfig = null;

            public QueryRequestDetails()
            {
            }

            /// <summary>
            /// A copy of the request; its arrays, lists and settings objects are shared with this one.
            /// </summary>
            public QueryRequestDetails Clone()
            {
                return (QueryRequestDetails)MemberwiseClone();
            }

            /// <summary>
            /// Fields is stored as the given array, not copied.
            /// </summary>
            public QueryRequestDetails(FieldReference[] fields)
            {
                this.Fields = fields;
            }

            /// <summary>
            /// Appends a sort after any already set, so earlier sorts keep priority; ascDesc is
            /// passed to SortColumn as given.
            /// </summary>
            public void AddSort(bool ascDesc, string field)
            {
                // A new array is built each time, leaving any array a caller already holds
                // unchanged.
                List<SortColumn> sorts = new List<SortColumn>();
                if (PreferredSort != null)
                    sorts.AddRange(PreferredSort);
                sorts.Add(new SortColumn(field, ascDesc));
                PreferredSort = sorts.ToArray();
            }
            /// <summary>
            /// This function is used for deep queries. Specifying a deap query will create an
            /// external database, copy records from the primary database to the external
            /// database, make any applicable updates to the external database, and return the
            /// results. Deep queries may cause performance issues with larger data sets. Use 
            /// this method to identify the types that should be included in the query. For filtering,
            /// call the DeepQueryAddFilter() method. By default no filtering will be performed.
            /// </summary>
            public void DeepQuery(params Schema.ComplexType[] ctypes)
            {
                // Each call replaces DeepQueryConfig, so filters added earlier are dropped; call
                // this before DeepQueryAddFilter.
                IsDeepQuery = true;

                DeepQueryConfig = new Synchronizer.TransferConfig();

                DeepQueryConfig.Filters = new Dictionary<string, Synchronizer.Filter>();
                Dictionary<Schema.ComplexType, List<FilterDef>> map = new Dictionary<Schema.ComplexType, List<FilterDef>>();
                foreach (Schema.ComplexType ctype in ctypes)
                {
                    // One filter with an empty operator and no field per type, which includes the
                    // type unfiltered.
                    FilterDef filterDef = new FilterDef();
                    filterDef.CType = ctype;
                    filterDef.Operator = "";

                    List<FilterDef> list = new List<FilterDef>();
                    list.Add(filterDef);

                    // Dictionary.Add throws ArgumentException if the same type is passed twice.
                    map.Add(ctype, list);
                }

                DeepQueryConfig.SetFilters(map);
            }
            /// <summary>
            /// Adds filtering to a Deep Query. 
            /// </summary>
            public void DeepQueryAddFilter(IApplicationRepository app, Type type)
            {
                DeepQueryAddFilter(app, type, null, null, null);
            }


            /// <summary>
            /// Adds filtering to a deep query.
            /// </summary>
            public void DeepQueryAddFilter(IApplicationRepository app, Type type, string field, string comparator, object val)
            {
                // Marks the request as deep even when DeepQuery was never called, creating the
                // config on demand below.
                IsDeepQuery = true;

                // create the filter config if it hasn't happened yet
                if (DeepQueryConfig == null)
                    DeepQueryConfig = new Synchronizer.TransferConfig();
                if (DeepQueryConfig.Filters == null)
                    DeepQueryConfig.Filters = new Dictionary<string, Synchronizer.Filter>();

                Schema.ComplexType ctype = null;

                // The schema type is found through the XmlType attribute's namespace and type
                // name, so only generated record classes work here.
                object[] attrs = type.GetCustomAttributes(typeof(System.Xml.Serialization.XmlTypeAttribute), true); // should only be one of these
                if (attrs.Length > 0)
                {
                    Schema schema = app.Host.FindSchema(((System.Xml.Serialization.XmlTypeAttribute)attrs[0]).Namespace);

                    ctype = schema.FindElement(((System.Xml.Serialization.XmlTypeAttribute)attrs[0]).TypeName);
                }
                else
                {
                    // Thrown for any class lacking an XmlType attribute.
                    throw new ApplicationException("Invalid type. The type must be a cyvovex type.");
                }

                // The overload with only a type passes a null field, comparator and value, giving
                // a filter that only names the type.
                DeepQueryAddFilter(field, comparator, val, ctype);
            }

            /// <summary>
            /// Expects DeepQueryConfig to exist already, through DeepQuery or the other overloads.
            /// </summary>
            public void DeepQueryAddFilter(string field, string comparator, object val, Schema.ComplexType ctype)
            {
                FilterDef filterDef = new FilterDef();
                filterDef.CType = ctype;
                // A null comparator keeps the operator FilterDef gives by default.
                if (comparator != null)
                    filterDef.Operator = comparator;
                filterDef.Field = field;
                filterDef.Value = val;

                DeepQueryConfig.AddFilter(filterDef);
            }
        }

        public class QueryResponse
        {
            public object Result;

            /// <summary>
            /// Set when a source returns before all data is in; Result may then be partial.
            /// </summary>
            public bool DataPending = false;

            public QueryResponse()
            {
            }
        }

        // Session Lifetime Methods
        public abstract void Reset();
        public abstract void Navigate(string childName, CPathPredicate predicate, QueryRequestDetails requestDetails);
        public abstract QueryResponse Realize(CPathExpression path, QueryRequestDetails requestDetails);
        public abstract IDeepQueryProvider GetDeepQueryProcessor();
        public abstract IDeepInsertProvider GetDeepInsertProcessor();
        /// <summary>
        /// Maps a record number of the named type to a string form.
        /// </summary>
        public abstract string ResolveRecordNumber(string ctypeName, int recNum);

        /// <summary>
        /// Sets the next record number for the named type.
        /// </summary>
        public abstract void SetCounterSeed(string ctypeName, int nextRecNum);

        /// <summary>
        /// The query source manages the bookmark. The query
        /// source must GetSet a bookmark when another query source must fall off the record starting at the same
        /// location as the query source that has the bookmark. 
        /// </summary>
        public abstract object Bookmark
        {
            get;
            set;
        }


        /// <summary>
        /// Use this method to ensure that the data pulled in the latest request is not expired.
        /// </summary>
        public abstract object AddInterest();
        /// <summary>
        /// Takes the token returned by AddInterest.
        /// </summary>
        public abstract void RemoveInterest(object token);

        #region Processors
        public interface IDeepQueryProvider
        {
            IDataSourceSequence PerformTransfer(Synchronizer.TransferConfig transferConfig);
        }

        public interface IDeepInsertProvider
        {
            void PerformDeepInsert(CPathExpression path, IDataSourceSequence sequence);
        }
        #endregion
    }
}
