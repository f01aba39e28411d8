using System.Xml.XPath;
using ZenriNex;
using static ZenriNex.QuerySource;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;


namespace BribeNia.DbFramework
{
    public partial class Queries
    {
        public partial class SqlDatabaseClass
        {
	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in DropdownListGenerationScript.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>       
            public DropdownListGenerationScript SelectSingleDropdownListGenerationScript(string path,
				DropdownListGenerationScript.QueryRequest request)
            {
                // A null request is replaced by a fresh typed request so that the row limit below
                // always has an object to write to.
                if (request == null)
                    request = new DropdownListGenerationScript.QueryRequest();
                // This overwrites any RowsToReturn the caller set, and because the caller's own
                // request object is changed, a reused request keeps the limit of 1 afterwards.
                request.RowsToReturn = 1;
                // Each call opens its own session and compiles the path again, so nothing is
                // shared between two calls. A path that does not compile fails here, before any
                // rows are read.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                // The sequence wraps the snapshot data source, which holds at most one row because
                // of the limit set above.
                DropdownListGenerationScriptSequence _list_ = new DropdownListGenerationScriptSequence(_env_);
                // Count is checked first so that no item is read from an empty result. The caller
                // gets null rather than an exception when nothing matches.
                if (_list_.Count == 0)
                    return null;
                // Index 1 is the item this method hands back whenever the result is not empty.
                return _list_[1];
            }



            #region Select ActionInputTypes

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesSequence SelectActionInputTypes(
                ActionInputTypesPath path)
            {
                // Only the builder's path string is passed on, so this overload always runs with
                // the default request. A null builder throws here before any query starts.
                return SelectActionInputTypes(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesSequence SelectActionInputTypes(string path,
				ActionInputTypes.QueryRequest request)
            {
                // With no request given, a plain QueryRequestDetails is used, so no row limit or
                // other typed setting applies. A request the caller passes in goes through
                // unchanged, and this method never writes to it. Each call opens its own session
                // and compiles the path again.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                // The whole result is returned as a sequence. An empty result gives an empty
                // sequence, never null.
                ActionInputTypesSequence _list_
                    = new ActionInputTypesSequence(_env_);
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesSequence SelectActionInputTypes(string path)
            {
                // Passing null means the base QueryRequestDetails defaults are used.
                return SelectActionInputTypes(path, null);
            }



            #endregion
            #region SelectSingle ActionInputTypes

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypes SelectSingleActionInputTypes(
                ActionInputTypesPath path)
            {
                // A null request is passed on, so the string overload creates a typed request with
                // a limit of one row. A null builder throws here.
                return SelectSingleActionInputTypes(path.path, null);
            }
            
	        /// <summary>
	        /// This method is the code generated version of SelectSingle.
	        /// It takes single ActionInputTypesPath parameter in addition to QueryRequestDetails.
	        /// </summary>        
            public ActionInputTypes SelectSingleActionInputTypes(
                ActionInputTypesPath path, ActionInputTypes.QueryRequest request)
            {
                // Only the path string is taken from the builder. The request still has its
                // RowsToReturn set to 1 by the overload it calls.
                return SelectSingleActionInputTypes(path.path, request);
            }


	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in ActionInputTypes.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>        
            public ActionInputTypes SelectSingleActionInputTypes(string path,
				ActionInputTypes.QueryRequest request)
            {
                // A typed request is created when none is given, unlike the Select overload, which
                // falls back to the base QueryRequestDetails.
                if (request == null)
                    request = new ActionInputTypes.QueryRequest();
                // This always wins over the caller's RowsToReturn and changes the request object
                // the caller passed in.
                request.RowsToReturn = 1;
                // A new session is opened and the path compiled on every call. Compile errors
                // surface here.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                ActionInputTypesSequence _list_ = new ActionInputTypesSequence(_env_);
                // An empty result gives null, so callers must check for null before using the
                // item.
                if (_list_.Count == 0)
                    return null;
                // This is reached only when at least one row came back.
                return _list_[1];
            }

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
	        /// </summary>        
            public ActionInputTypes SelectSingleActionInputTypes(string path)
            {
                // With a null request, the limit of 1 is set on a new request, not on one the
                // caller owns.
                return SelectSingleActionInputTypes(path, null);
            }


            #endregion
            #region Select ActionInputTypesSubmitCodeModule

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesSubmitCodeModuleSequence SelectActionInputTypesSubmitCodeModule(
                ActionInputTypesSubmitCodeModulePath path)
            {
                // The builder is reduced to its path string, so the default request is used. A
                // null builder throws.
                return SelectActionInputTypesSubmitCodeModule(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesSubmitCodeModuleSequence SelectActionInputTypesSubmitCodeModule(string path,
				ActionInputTypesSubmitCodeModule.QueryRequest request)
            {
                // A null request becomes the base QueryRequestDetails with no row limit. A given
                // request is passed through unchanged.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                ActionInputTypesSubmitCodeModuleSequence _list_
                    = new ActionInputTypesSubmitCodeModuleSequence(_env_);
                // An empty match gives an empty sequence, not null.
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesSubmitCodeModuleSequence SelectActionInputTypesSubmitCodeModule(string path)
            {
                return SelectActionInputTypesSubmitCodeModule(path, null);
            }



            #endregion
            #region SelectSingle ActionInputTypesSubmitCodeModule

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesSubmitCodeModule SelectSingleActionInputTypesSubmitCodeModule(
                ActionInputTypesSubmitCodeModulePath path)
            {
                // A null request is passed on, so a new typed request with a limit of one row is
                // built further down.
                return SelectSingleActionInputTypesSubmitCodeModule(path.path, null);
            }
            
	        /// <summary>
	        /// This method is the code generated version of SelectSingle.
	        /// It takes single ActionInputTypesSubmitCodeModulePath parameter in addition to QueryRequestDetails.
	        /// </summary>        
            public ActionInputTypesSubmitCodeModule SelectSingleActionInputTypesSubmitCodeModule(
                ActionInputTypesSubmitCodeModulePath path, ActionInputTypesSubmitCodeModule.QueryRequest request)
            {
                // Only the path string is used from the builder, and the row limit is still forced
                // to 1.
                return SelectSingleActionInputTypesSubmitCodeModule(path.path, request);
            }


	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in ActionInputTypesSubmitCodeModule.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>        
            public ActionInputTypesSubmitCodeModule SelectSingleActionInputTypesSubmitCodeModule(string path,
				ActionInputTypesSubmitCodeModule.QueryRequest request)
            {
                // A typed request is built when none is given, so the assignment below never hits
                // null.
                if (request == null)
                    request = new ActionInputTypesSubmitCodeModule.QueryRequest();
                // This overwrites the caller's RowsToReturn and stays on the caller's object after
                // the call.
                request.RowsToReturn = 1;
                // A new session and a freshly compiled path are used on each call.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                ActionInputTypesSubmitCodeModuleSequence _list_ = new ActionInputTypesSubmitCodeModuleSequence(_env_);
                // No match returns null rather than throwing.
                if (_list_.Count == 0)
                    return null;
                return _list_[1];
            }

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
	        /// </summary>        
            public ActionInputTypesSubmitCodeModule SelectSingleActionInputTypesSubmitCodeModule(string path)
            {
                return SelectSingleActionInputTypesSubmitCodeModule(path, null);
            }


            #endregion
            #region Select ActionInputTypesNewApp

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesNewAppSequence SelectActionInputTypesNewApp(
                ActionInputTypesNewAppPath path)
            {
                // This runs with the default request, because only path.path is passed on.
                return SelectActionInputTypesNewApp(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesNewAppSequence SelectActionInputTypesNewApp(string path,
				ActionInputTypesNewApp.QueryRequest request)
            {
                // A null request falls back to the base QueryRequestDetails, so no row limit
                // applies.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                ActionInputTypesNewAppSequence _list_
                    = new ActionInputTypesNewAppSequence(_env_);
                // The sequence may be empty but is never null.
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesNewAppSequence SelectActionInputTypesNewApp(string path)
            {
                return SelectActionInputTypesNewApp(path, null);
            }



            #endregion
            #region SelectSingle ActionInputTypesNewApp

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesNewApp SelectSingleActionInputTypesNewApp(
                ActionInputTypesNewAppPath path)
            {
                // The null request leads to a new typed request with RowsToReturn = 1.
                return SelectSingleActionInputTypesNewApp(path.path, null);
            }
            
	        /// <summary>
	        /// This method is the code generated version of SelectSingle.
	        /// It takes single ActionInputTypesNewAppPath parameter in addition to QueryRequestDetails.
	        /// </summary>        
            public ActionInputTypesNewApp SelectSingleActionInputTypesNewApp(
                ActionInputTypesNewAppPath path, ActionInputTypesNewApp.QueryRequest request)
            {
                // The caller's request is passed on and will have its RowsToReturn set to 1.
                return SelectSingleActionInputTypesNewApp(path.path, request);
            }


	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in ActionInputTypesNewApp.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>        
            public ActionInputTypesNewApp SelectSingleActionInputTypesNewApp(string path,
				ActionInputTypesNewApp.QueryRequest request)
            {
                // A typed request is created when none is given.
                if (request == null)
                    request = new ActionInputTypesNewApp.QueryRequest();
                // This forces one row and changes the caller's request in place.
                request.RowsToReturn = 1;
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                ActionInputTypesNewAppSequence _list_ = new ActionInputTypesNewAppSequence(_env_);
                // An empty result returns null.
                if (_list_.Count == 0)
                    return null;
                return _list_[1];
            }

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
	        /// </summary>        
            public ActionInputTypesNewApp SelectSingleActionInputTypesNewApp(string path)
            {
                return SelectSingleActionInputTypesNewApp(path, null);
            }


            #endregion
            #region Select ActionInputTypesPublishConfig

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesPublishConfigSequence SelectActionInputTypesPublishConfig(
                ActionInputTypesPublishConfigPath path)
            {
                // The path builder is reduced to its string, and the default request is used.
                return SelectActionInputTypesPublishConfig(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesPublishConfigSequence SelectActionInputTypesPublishConfig(string path,
				ActionInputTypesPublishConfig.QueryRequest request)
            {
                // A null request becomes QueryRequestDetails with default settings. A given
                // request is not altered.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                ActionInputTypesPublishConfigSequence _list_
                    = new ActionInputTypesPublishConfigSequence(_env_);
                // An empty result is an empty sequence, not null.
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesPublishConfigSequence SelectActionInputTypesPublishConfig(string path)
            {
                return SelectActionInputTypesPublishConfig(path, null);
            }



            #endregion
            #region SelectSingle ActionInputTypesPublishConfig

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesPublishConfig SelectSingleActionInputTypesPublishConfig(
                ActionInputTypesPublishConfigPath path)
            {
                // The null request makes the string overload create a one-row request.
                return SelectSingleActionInputTypesPublishConfig(path.path, null);
            }
            
	        /// <summary>
	        /// This method is the code generated version of SelectSingle.
	        /// It takes single ActionInputTypesPublishConfigPath parameter in addition to QueryRequestDetails.
	        /// </summary>        
            public ActionInputTypesPublishConfig SelectSingleActionInputTypesPublishConfig(
                ActionInputTypesPublishConfigPath path, ActionInputTypesPublishConfig.QueryRequest request)
            {
                // The row limit of the passed request is overwritten with 1 further down.
                return SelectSingleActionInputTypesPublishConfig(path.path, request);
            }


	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in ActionInputTypesPublishConfig.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>        
            public ActionInputTypesPublishConfig SelectSingleActionInputTypesPublishConfig(string path,
				ActionInputTypesPublishConfig.QueryRequest request)
            {
                // A typed request is created when none is given.
                if (request == null)
                    request = new ActionInputTypesPublishConfig.QueryRequest();
                // This overwrites the caller's RowsToReturn and the change persists on their
                // object.
                request.RowsToReturn = 1;
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                ActionInputTypesPublishConfigSequence _list_ = new ActionInputTypesPublishConfigSequence(_env_);
                // No match gives null.
                if (_list_.Count == 0)
                    return null;
                return _list_[1];
            }

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
	        /// </summary>        
            public ActionInputTypesPublishConfig SelectSingleActionInputTypesPublishConfig(string path)
            {
                return SelectSingleActionInputTypesPublishConfig(path, null);
            }


            #endregion
            #region Select ActionInputTypesQuickPublish

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesQuickPublishSequence SelectActionInputTypesQuickPublish(
                ActionInputTypesQuickPublishPath path)
            {
                // Only the builder's path string is used, with default settings.
                return SelectActionInputTypesQuickPublish(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesQuickPublishSequence SelectActionInputTypesQuickPublish(string path,
				ActionInputTypesQuickPublish.QueryRequest request)
            {
                // A null request falls back to the base QueryRequestDetails, and a given one
                // passes through untouched.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                ActionInputTypesQuickPublishSequence _list_
                    = new ActionInputTypesQuickPublishSequence(_env_);
                // The sequence is returned even when empty.
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesQuickPublishSequence SelectActionInputTypesQuickPublish(string path)
            {
                return SelectActionInputTypesQuickPublish(path, null);
            }



            #endregion
            #region SelectSingle ActionInputTypesQuickPublish

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesQuickPublish SelectSingleActionInputTypesQuickPublish(
                ActionInputTypesQuickPublishPath path)
            {
                // The null request leads to a new request limited to one row.
                return SelectSingleActionInputTypesQuickPublish(path.path, null);
            }
            
	        /// <summary>
	        /// This method is the code generated version of SelectSingle.
	        /// It takes single ActionInputTypesQuickPublishPath parameter in addition to QueryRequestDetails.
	        /// </summary>        
            public ActionInputTypesQuickPublish SelectSingleActionInputTypesQuickPublish(
                ActionInputTypesQuickPublishPath path, ActionInputTypesQuickPublish.QueryRequest request)
            {
                // The passed request will have RowsToReturn forced to 1.
                return SelectSingleActionInputTypesQuickPublish(path.path, request);
            }


	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in ActionInputTypesQuickPublish.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>        
            public ActionInputTypesQuickPublish SelectSingleActionInputTypesQuickPublish(string path,
				ActionInputTypesQuickPublish.QueryRequest request)
            {
                if (request == null)
                    request = new ActionInputTypesQuickPublish.QueryRequest();
                // The caller's own RowsToReturn setting is replaced and stays replaced after the
                // call.
                request.RowsToReturn = 1;
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                ActionInputTypesQuickPublishSequence _list_ = new ActionInputTypesQuickPublishSequence(_env_);
                // Null, not an exception, signals that nothing matched.
                if (_list_.Count == 0)
                    return null;
                return _list_[1];
            }

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
	        /// </summary>        
            public ActionInputTypesQuickPublish SelectSingleActionInputTypesQuickPublish(string path)
            {
                return SelectSingleActionInputTypesQuickPublish(path, null);
            }


            #endregion
            #region Select ActionInputTypesImportSpreadsheetStructure

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesImportSpreadsheetStructureSequence SelectActionInputTypesImportSpreadsheetStructure(
                ActionInputTypesImportSpreadsheetStructurePath path)
            {
                // The default request is used, because only the path string is passed on.
                return SelectActionInputTypesImportSpreadsheetStructure(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesImportSpreadsheetStructureSequence SelectActionInputTypesImportSpreadsheetStructure(string path,
				ActionInputTypesImportSpreadsheetStructure.QueryRequest request)
            {
                // A null request becomes the base QueryRequestDetails with no row limit.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                ActionInputTypesImportSpreadsheetStructureSequence _list_
                    = new ActionInputTypesImportSpreadsheetStructureSequence(_env_);
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesImportSpreadsheetStructureSequence SelectActionInputTypesImportSpreadsheetStructure(string path)
            {
                return SelectActionInputTypesImportSpreadsheetStructure(path, null);
            }



            #endregion
            #region SelectSingle ActionInputTypesImportSpreadsheetStructure

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesImportSpreadsheetStructure SelectSingleActionInputTypesImportSpreadsheetStructure(
                ActionInputTypesImportSpreadsheetStructurePath path)
            {
                // The null request makes the string overload build a new one-row request.
                return SelectSingleActionInputTypesImportSpreadsheetStructure(path.path, null);
            }
            
	        /// <summary>
	        /// This method is the code generated version of SelectSingle.
	        /// It takes single ActionInputTypesImportSpreadsheetStructurePath parameter in addition to QueryRequestDetails.
	        /// </summary>        
            public ActionInputTypesImportSpreadsheetStructure SelectSingleActionInputTypesImportSpreadsheetStructure(
                ActionInputTypesImportSpreadsheetStructurePath path, ActionInputTypesImportSpreadsheetStructure.QueryRequest request)
            {
                return SelectSingleActionInputTypesImportSpreadsheetStructure(path.path, request);
            }


	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in ActionInputTypesImportSpreadsheetStructure.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>        
            public ActionInputTypesImportSpreadsheetStructure SelectSingleActionInputTypesImportSpreadsheetStructure(string path,
				ActionInputTypesImportSpreadsheetStructure.QueryRequest request)
            {
                if (request == null)
                    request = new ActionInputTypesImportSpreadsheetStructure.QueryRequest();
                // This forces one row and changes the caller's request in place.
                request.RowsToReturn = 1;
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                ActionInputTypesImportSpreadsheetStructureSequence _list_ = new ActionInputTypesImportSpreadsheetStructureSequence(_env_);
                // An empty result returns null.
                if (_list_.Count == 0)
                    return null;
                return _list_[1];
            }

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
	        /// </summary>        
            public ActionInputTypesImportSpreadsheetStructure SelectSingleActionInputTypesImportSpreadsheetStructure(string path)
            {
                return SelectSingleActionInputTypesImportSpreadsheetStructure(path, null);
            }


            #endregion
            #region Select ActionInputTypesNewCalcField

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesNewCalcFieldSequence SelectActionInputTypesNewCalcField(
                ActionInputTypesNewCalcFieldPath path)
            {
                // The builder path string is used with the default request.
                return SelectActionInputTypesNewCalcField(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesNewCalcFieldSequence SelectActionInputTypesNewCalcField(string path,
				ActionInputTypesNewCalcField.QueryRequest request)
            {
                // A null request falls back to QueryRequestDetails, and a given request is passed
                // on unchanged.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                ActionInputTypesNewCalcFieldSequence _list_
                    = new ActionInputTypesNewCalcFieldSequence(_env_);
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesNewCalcFieldSequence SelectActionInputTypesNewCalcField(string path)
            {
                return SelectActionInputTypesNewCalcField(path, null);
            }



            #endregion
            #region SelectSingle ActionInputTypesNewCalcField

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesNewCalcField SelectSingleActionInputTypesNewCalcField(
                ActionInputTypesNewCalcFieldPath path)
            {
                // A new request limited to one row is created further down.
                return SelectSingleActionInputTypesNewCalcField(path.path, null);
            }
            
	        /// <summary>
	        /// This method is the code generated version of SelectSingle.
	        /// It takes single ActionInputTypesNewCalcFieldPath parameter in addition to QueryRequestDetails.
	        /// </summary>        
            public ActionInputTypesNewCalcField SelectSingleActionInputTypesNewCalcField(
                ActionInputTypesNewCalcFieldPath path, ActionInputTypesNewCalcField.QueryRequest request)
            {
                return SelectSingleActionInputTypesNewCalcField(path.path, request);
            }


	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in ActionInputTypesNewCalcField.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>        
            public ActionInputTypesNewCalcField SelectSingleActionInputTypesNewCalcField(string path,
				ActionInputTypesNewCalcField.QueryRequest request)
            {
                if (request == null)
                    request = new ActionInputTypesNewCalcField.QueryRequest();
                // This overwrites any row limit the caller set on this request object.
                request.RowsToReturn = 1;
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                ActionInputTypesNewCalcFieldSequence _list_ = new ActionInputTypesNewCalcFieldSequence(_env_);
                // No match returns null.
                if (_list_.Count == 0)
                    return null;
                return _list_[1];
            }

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
	        /// </summary>        
            public ActionInputTypesNewCalcField SelectSingleActionInputTypesNewCalcField(string path)
            {
                return SelectSingleActionInputTypesNewCalcField(path, null);
            }


            #endregion
            #region Select ActionInputTypesSetDefaultData

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesSetDefaultDataSequence SelectActionInputTypesSetDefaultData(
                ActionInputTypesSetDefaultDataPath path)
            {
                // Only path.path is used, with default settings.
                return SelectActionInputTypesSetDefaultData(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesSetDefaultDataSequence SelectActionInputTypesSetDefaultData(string path,
				ActionInputTypesSetDefaultData.QueryRequest request)
            {
                // A null request becomes the base QueryRequestDetails, so all matches are
                // returned.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                ActionInputTypesSetDefaultDataSequence _list_
                    = new ActionInputTypesSetDefaultDataSequence(_env_);
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesSetDefaultDataSequence SelectActionInputTypesSetDefaultData(string path)
            {
                return SelectActionInputTypesSetDefaultData(path, null);
            }



            #endregion
            #region SelectSingle ActionInputTypesSetDefaultData

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesSetDefaultData SelectSingleActionInputTypesSetDefaultData(
                ActionInputTypesSetDefaultDataPath path)
            {
                // The null request leads to a new one-row request.
                return SelectSingleActionInputTypesSetDefaultData(path.path, null);
            }
            
	        /// <summary>
	        /// This method is the code generated version of SelectSingle.
	        /// It takes single ActionInputTypesSetDefaultDataPath parameter in addition to QueryRequestDetails.
	        /// </summary>        
            public ActionInputTypesSetDefaultData SelectSingleActionInputTypesSetDefaultData(
                ActionInputTypesSetDefaultDataPath path, ActionInputTypesSetDefaultData.QueryRequest request)
            {
                return SelectSingleActionInputTypesSetDefaultData(path.path, request);
            }


	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in ActionInputTypesSetDefaultData.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>        
            public ActionInputTypesSetDefaultData SelectSingleActionInputTypesSetDefaultData(string path,
				ActionInputTypesSetDefaultData.QueryRequest request)
            {
                if (request == null)
                    request = new ActionInputTypesSetDefaultData.QueryRequest();
                // The caller's RowsToReturn is replaced with 1 and stays changed.
                request.RowsToReturn = 1;
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                ActionInputTypesSetDefaultDataSequence _list_ = new ActionInputTypesSetDefaultDataSequence(_env_);
                // An empty result returns null.
                if (_list_.Count == 0)
                    return null;
                return _list_[1];
            }

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
	        /// </summary>        
            public ActionInputTypesSetDefaultData SelectSingleActionInputTypesSetDefaultData(string path)
            {
                return SelectSingleActionInputTypesSetDefaultData(path, null);
            }


            #endregion
            #region Select ActionInputTypesNewAppTab

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesNewAppTabSequence SelectActionInputTypesNewAppTab(
                ActionInputTypesNewAppTabPath path)
            {
                // The default request is used for the builder path.
                return SelectActionInputTypesNewAppTab(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesNewAppTabSequence SelectActionInputTypesNewAppTab(string path,
				ActionInputTypesNewAppTab.QueryRequest request)
            {
                // A null request falls back to QueryRequestDetails with no row limit.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                ActionInputTypesNewAppTabSequence _list_
                    = new ActionInputTypesNewAppTabSequence(_env_);
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesNewAppTabSequence SelectActionInputTypesNewAppTab(string path)
            {
                return SelectActionInputTypesNewAppTab(path, null);
            }



            #endregion
            #region SelectSingle ActionInputTypesNewAppTab

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesNewAppTab SelectSingleActionInputTypesNewAppTab(
                ActionInputTypesNewAppTabPath path)
            {
                // A new request limited to one row is built further down.
                return SelectSingleActionInputTypesNewAppTab(path.path, null);
            }
            
	        /// <summary>
	        /// This method is the code generated version of SelectSingle.
	        /// It takes single ActionInputTypesNewAppTabPath parameter in addition to QueryRequestDetails.
	        /// </summary>        
            public ActionInputTypesNewAppTab SelectSingleActionInputTypesNewAppTab(
                ActionInputTypesNewAppTabPath path, ActionInputTypesNewAppTab.QueryRequest request)
            {
                return SelectSingleActionInputTypesNewAppTab(path.path, request);
            }


	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
			///
	        /// The parameters it may set in ActionInputTypesNewAppTab.QueryRequest include:
	        /// QueryRequestMode.RowsToReturn (RowsToReturn = 1)
	        /// </summary>        
            public ActionInputTypesNewAppTab SelectSingleActionInputTypesNewAppTab(string path,
				ActionInputTypesNewAppTab.QueryRequest request)
            {
                if (request == null)
                    request = new ActionInputTypesNewAppTab.QueryRequest();
                // This forces one row on the request object the caller passed in.
                request.RowsToReturn = 1;
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), request);
                ActionInputTypesNewAppTabSequence _list_ = new ActionInputTypesNewAppTabSequence(_env_);
                // No match gives null.
                if (_list_.Count == 0)
                    return null;
                return _list_[1];
            }

	        /// <summary>
	        /// This method is the code generated parameter version of SelectSingle.
	        /// It returns the single item found, or null when there is none.
	        /// </summary>        
            public ActionInputTypesNewAppTab SelectSingleActionInputTypesNewAppTab(string path)
            {
                return SelectSingleActionInputTypesNewAppTab(path, null);
            }


            #endregion
            #region Select ActionInputTypesSampleForm

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// It takes a path builder instead of a path string.
	        /// </summary>        
            public ActionInputTypesSampleFormSequence SelectActionInputTypesSampleForm(
                ActionInputTypesSampleFormPath path)
            {
                // Only the builder's path string is used, with the default request.
                return SelectActionInputTypesSampleForm(path.path);
            }
            

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesSampleFormSequence SelectActionInputTypesSampleForm(string path,
				ActionInputTypesSampleForm.QueryRequest request)
            {
                // A null request becomes the base QueryRequestDetails. A given request passes
                // through unchanged, and each call opens its own session.
                IDataSource _env_ = host.RunSnapshotQuery(qeh.StartSession(),
                    CPathExpression.Compile(path), (request == null) ? new QueryRequestDetails() : request);
                ActionInputTypesSampleFormSequence _list_
                    = new ActionInputTypesSampleFormSequence(_env_);
                // An empty result is an empty sequence, not null.
                return _list_;
            }

	        /// <summary>
	        /// This method is the code generated parameter version of Select.
	        /// </summary>        
            public ActionInputTypesSampleFormSequence SelectActionInputTypesSampleForm(string path)
            {
                // Null selects the base QueryRequestDetails defaults.
                return SelectActionInputTypesSampleForm(path, null);
            }



            #endregion
        }
    }
}
