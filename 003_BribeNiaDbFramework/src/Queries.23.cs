namespace BribeNia.DbFramework {
    using System;
    using System.CodeDom.Compiler;
    using ZenriNex;
    using System.Windows.Forms;
    using static ZenriNex.Utility;
    using Radeo.Utilities;
    using static BribeNia.DbFramework.Schema.PathBuilder;
    using BribeNia.DbFramework.Schema;
    using System.Data.SqlClient;
    
    /// <summary>
    ///Queries class is used to generate a class to perform operations on queries
    /// </summary>
    public partial class Queries {
        /// <summary>
        ///An object used to perform queries on this connection type
        /// </summary>
        public partial class SqlDatabaseClass {
            
            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.HowToEntry relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationHowToEntryPath nodePath, BribeNia.DbFramework.Schema.ApplicationHowToEntry node, params UpdateDetails[] cfg) {
                // The guard runs before a session is started, so a node that was not produced by
                // GetChanges never reaches the database. A null node fails at this property read
                // with a NullReferenceException.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Only the first UpdateDetails is used and any further ones are ignored. A call
                // with no cfg, or with an explicit null array (which a params parameter accepts),
                // passes null instead. The null test must stay ahead of cfg.Length, because with a
                // null array the Length read would throw before the update runs. For example,
                // Update(p, n, a, b) sends a, and Update(p, n) sends null.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // If the update fails, only the exception attached to the first warning reaches
                // the caller, and any later warnings are dropped. Its type comes from the update
                // action, so it need not be the ApplicationException the guard throws. A
                // successful update returns normally and passes nothing back.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.HowToEntry.Stage relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationHowToEntryStagePath nodePath, BribeNia.DbFramework.Schema.ApplicationHowToEntryStage node, params UpdateDetails[] cfg) {
                // The check comes before ExportData, so only extracted changes are ever exported
                // for a Stage node.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // A new session is started on each call, so separate Update calls never share one
                // through this method. Only cfg[0] is used for the Stage relation.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Any warnings after the first are discarded, so the caller sees one failure for
                // the whole Stage save.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.HowToEntry.Stage.FieldsToCheck relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath nodePath, BribeNia.DbFramework.Schema.ApplicationHowToEntryStageFieldsToCheck node, params UpdateDetails[] cfg) {
                // Calling GetChanges on the FieldsToCheck node first is the only way past this
                // check.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // nodePath.path carries the FieldsToCheck relation. The overload is picked by the
                // path and node types together.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // The rethrown exception belongs to the first warning only, whatever else failed
                // in the FieldsToCheck save.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.HowToEntry.Stage.RelatedTutorials relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationHowToEntryStageRelatedTutorialsPath nodePath, BribeNia.DbFramework.Schema.ApplicationHowToEntryStageRelatedTutorials node, params UpdateDetails[] cfg) {
                // A full RelatedTutorials node is rejected here, before any session is opened.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Omitting cfg or passing an empty array sends null as the configuration for
                // RelatedTutorials.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A failed RelatedTutorials save is reported only as an exception. Nothing is
                // returned.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.TutorialGroup relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationTutorialGroupPath nodePath, BribeNia.DbFramework.Schema.ApplicationTutorialGroup node, params UpdateDetails[] cfg) {
                // GetChanges must already have run on the TutorialGroup node. Otherwise nothing is
                // saved.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // The TutorialGroup export happens after the guard, so it reflects the extracted
                // changes.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Later warnings for TutorialGroup are lost, and only Warnings[0] is surfaced.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.ChangeLog relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationChangeLogPath nodePath, BribeNia.DbFramework.Schema.ApplicationChangeLog node, params UpdateDetails[] cfg) {
                // The ChangeLog node is rejected before any database work if changes were not
                // extracted.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Extra UpdateDetails beyond the first are silently ignored for ChangeLog.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // The exception thrown for ChangeLog may be of any type the update action
                // attached.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.Advanced relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationAdvancedPath nodePath, BribeNia.DbFramework.Schema.ApplicationAdvanced node, params UpdateDetails[] cfg) {
                // The Advanced node must carry extracted changes, or an ApplicationException is
                // thrown here.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Each Advanced update opens its own session through StartSession.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only the first warning's exception is thrown when the Advanced save fails.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.Advanced.HomePageLinks relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationAdvancedHomePageLinksPath nodePath, BribeNia.DbFramework.Schema.ApplicationAdvancedHomePageLinks node, params UpdateDetails[] cfg) {
                // No session is started for HomePageLinks unless changes were extracted first.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Passing a null array for cfg is handled here and sends null, so the call does
                // not throw on cfg.Length.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // The HomePageLinks failure surfaces as the first warning's exception, and the
                // rest are dropped.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.Advanced.SystemEvents relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationAdvancedSystemEventsPath nodePath, BribeNia.DbFramework.Schema.ApplicationAdvancedSystemEvents node, params UpdateDetails[] cfg) {
                // The SystemEvents node must come from GetChanges before it can be saved.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // The path type fixes the relation written, here Advanced.SystemEvents.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Callers learn of a failed SystemEvents save only through this exception.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.ToDoList relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationToDoListPath nodePath, BribeNia.DbFramework.Schema.ApplicationToDoList node, params UpdateDetails[] cfg) {
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.Notifications relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationNotificationsPath nodePath, BribeNia.DbFramework.Schema.ApplicationNotifications node, params UpdateDetails[] cfg) {
                // Notifications nodes without extracted changes are refused before the database is
                // touched.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // A fresh session is started for every Notifications update.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A failed Notifications save rethrows only the first warning's exception.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.Notifications.FilterForChangeLog relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationNotificationsFilterForChangeLogPath nodePath, BribeNia.DbFramework.Schema.ApplicationNotificationsFilterForChangeLog node, params UpdateDetails[] cfg) {
                // FilterForChangeLog requires GetChanges first, and the check runs ahead of the
                // session.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // An empty cfg array sends null for the FilterForChangeLog configuration.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // The exception rethrown for FilterForChangeLog may differ in type from the
                // guard's.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.Help relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationHelpPath nodePath, BribeNia.DbFramework.Schema.ApplicationHelp node, params UpdateDetails[] cfg) {
                // A Help node not produced by GetChanges never reaches the update action.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // The Help update uses cfg[0] only, and later entries have no effect.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only the first warning's exception propagates from a failed Help save.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.ReportSubscriptions relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationReportSubscriptionsPath nodePath, BribeNia.DbFramework.Schema.ApplicationReportSubscriptions node, params UpdateDetails[] cfg) {
                // ReportSubscriptions is rejected here unless GetChanges has run on it.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // The ReportSubscriptions save always runs in a newly started session.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A ReportSubscriptions failure shows only the first warning, and later ones are
                // dropped.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.ReportSubscriptions.Archive relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationReportSubscriptionsArchivePath nodePath, BribeNia.DbFramework.Schema.ApplicationReportSubscriptionsArchive node, params UpdateDetails[] cfg) {
                // The Archive guard runs before any session, so rejection writes nothing.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // An explicit null cfg array sends null for the Archive configuration.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // An Archive failure surfaces as an exception, because this method returns
                // nothing.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Application.NotificationTemplates relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ApplicationNotificationTemplatesPath nodePath, BribeNia.DbFramework.Schema.ApplicationNotificationTemplates node, params UpdateDetails[] cfg) {
                // NotificationTemplates must hold extracted changes before it can be exported.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Further UpdateDetails are ignored for NotificationTemplates, and only the first
                // is used.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only Warnings[0] decides which exception a failed NotificationTemplates save
                // throws.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Permission relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.PermissionPath nodePath, BribeNia.DbFramework.Schema.Permission node, params UpdateDetails[] cfg) {
                // A Permission node without extracted changes is refused before the database is
                // reached.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // The Permission relation is fixed by the PermissionPath passed in.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Later warnings from a failed Permission save are not reported.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Model relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ModelPath nodePath, BribeNia.DbFramework.Schema.Model node, params UpdateDetails[] cfg) {
                // The Model node must have come from GetChanges, or this throws.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Each Model update starts its own session, and only cfg[0] is applied.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A failed Model save throws the first warning's exception and nothing else.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Model.StringTableFolder relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ModelStringTableFolderPath nodePath, BribeNia.DbFramework.Schema.ModelStringTableFolder node, params UpdateDetails[] cfg) {
                // A StringTableFolder node is rejected before any session when changes were not
                // extracted.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Passing no cfg sends null for the StringTableFolder configuration.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // The StringTableFolder failure is reported as the first warning's exception only.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at Model.StringTableFolder.StringList relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ModelStringTableFolderStringListPath nodePath, BribeNia.DbFramework.Schema.ModelStringTableFolderStringList node, params UpdateDetails[] cfg) {
                // StringList requires GetChanges first. Otherwise an ApplicationException is
                // thrown.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // StringList export runs after the guard, so only extracted changes are sent.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only the first of several StringList warnings reaches the caller.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at CodeModule relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.CodeModulePath nodePath, BribeNia.DbFramework.Schema.CodeModule node, params UpdateDetails[] cfg) {
                // A CodeModule node without extracted changes never reaches the update action.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // A new session is started for every CodeModule update.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A CodeModule failure rethrows the exception of Warnings[0], and other warnings
                // are dropped.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at CodeModule.DbfScriptFunctions relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleDbfScriptFunctionsPath nodePath, BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions node, params UpdateDetails[] cfg) {
                // The DbfScriptFunctions guard fires before the session, so no partial write
                // occurs here.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Extra UpdateDetails are ignored for DbfScriptFunctions, and null is sent when
                // none is passed.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // The exception thrown for DbfScriptFunctions comes from the first warning,
                // whatever its type.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at CodeModule.DbfScriptFunctions.History relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath nodePath, BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory node, params UpdateDetails[] cfg) {
                // History nodes must be produced by GetChanges before they are saved.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // The History relation is chosen by its path type through overload resolution.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only the first History warning is surfaced, and later ones are lost.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at CodeModule.Function relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionPath nodePath, BribeNia.DbFramework.Schema.CodeModuleFunction node, params UpdateDetails[] cfg) {
                // A Function node without extracted changes is rejected before export.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Only cfg[0] configures the Function save, and an empty array sends null.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A failed Function save reports only the first warning's exception.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at CodeModule.Function.DotNetConfiguration relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionDotNetConfigurationPath nodePath, BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfiguration node, params UpdateDetails[] cfg) {
                // DotNetConfiguration must have GetChanges run on it first.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Each DotNetConfiguration update runs in its own newly started session.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Further DotNetConfiguration warnings are discarded, and one exception is thrown.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at CodeModule.ScriptEngineFunctions relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleScriptEngineFunctionsPath nodePath, BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctions node, params UpdateDetails[] cfg) {
                // The ScriptEngineFunctions node is refused before a session if changes were not
                // extracted.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // A null cfg array is turned into a null configuration for ScriptEngineFunctions.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // The ScriptEngineFunctions failure surfaces only through the first warning's
                // exception.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at DropdownList relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.DropdownListPath nodePath, BribeNia.DbFramework.Schema.DropdownList node, params UpdateDetails[] cfg) {
                // A DropdownList node that did not come from GetChanges fails here, before the
                // database is reached.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // The DropdownList relation follows from the DropdownListPath overload.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only the first warning's exception is thrown for a failed DropdownList save.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at DropdownList.Members relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.DropdownListMembersPath nodePath, BribeNia.DbFramework.Schema.DropdownListMembers node, params UpdateDetails[] cfg) {
                // Members must carry extracted changes before ExportData is called.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Only the first UpdateDetails is used for Members, and the rest are ignored.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Later warnings from the Members update are not passed to the caller.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at DropdownList.GenerationScript relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.DropdownListGenerationScriptPath nodePath, BribeNia.DbFramework.Schema.DropdownListGenerationScript node, params UpdateDetails[] cfg) {
                // The GenerationScript guard prevents any export of a node lacking extracted
                // changes.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // A fresh session is opened for each GenerationScript save.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A GenerationScript failure rethrows only the first warning's exception.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesPath nodePath, BribeNia.DbFramework.Schema.ActionInputTypes node, params UpdateDetails[] cfg) {
                // ActionInputTypes nodes must come from GetChanges, or they are refused here.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Passing no cfg sends null for the ActionInputTypes configuration.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only the exception from Warnings[0] surfaces for ActionInputTypes.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes.SubmitCodeModule relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesSubmitCodeModulePath nodePath, BribeNia.DbFramework.Schema.ActionInputTypesSubmitCodeModule node, params UpdateDetails[] cfg) {
                // SubmitCodeModule is rejected before any session if changes were not extracted.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // SubmitCodeModule is saved through its own path, and only cfg[0] applies.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // The SubmitCodeModule failure may throw a type other than ApplicationException.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes.NewApp relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesNewAppPath nodePath, BribeNia.DbFramework.Schema.ActionInputTypesNewApp node, params UpdateDetails[] cfg) {
                // NewApp requires GetChanges first, and the check precedes the export.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // A new session is started for each NewApp update.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Additional NewApp warnings are dropped, and only the first is thrown.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes.PublishConfig relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesPublishConfigPath nodePath, BribeNia.DbFramework.Schema.ActionInputTypesPublishConfig node, params UpdateDetails[] cfg) {
                // A PublishConfig node without extracted changes never reaches the database.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // An empty cfg array sends null for the PublishConfig configuration.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A PublishConfig failure surfaces as the first warning's exception only.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes.QuickPublish relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesQuickPublishPath nodePath, BribeNia.DbFramework.Schema.ActionInputTypesQuickPublish node, params UpdateDetails[] cfg) {
                // QuickPublish must have had GetChanges run before this call.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Only the first UpdateDetails configures QuickPublish, and null is sent when none
                // is given.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Later QuickPublish warnings are lost, and only Warnings[0] is rethrown.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes.ImportSpreadsheetStructure relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesImportSpreadsheetStructurePath nodePath, BribeNia.DbFramework.Schema.ActionInputTypesImportSpreadsheetStructure node, params UpdateDetails[] cfg) {
                // The ImportSpreadsheetStructure guard throws before any session or export.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // ImportSpreadsheetStructure is saved in a newly started session on each call.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only the first warning's exception reports a failed ImportSpreadsheetStructure
                // save.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes.NewCalcField relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesNewCalcFieldPath nodePath, BribeNia.DbFramework.Schema.ActionInputTypesNewCalcField node, params UpdateDetails[] cfg) {
                // A NewCalcField node not produced by GetChanges is rejected here.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // An explicit null cfg sends a null configuration for NewCalcField.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A NewCalcField failure throws the first warning's exception, and other warnings
                // are not reported.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes.SetDefaultData relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesSetDefaultDataPath nodePath, BribeNia.DbFramework.Schema.ActionInputTypesSetDefaultData node, params UpdateDetails[] cfg) {
                // SetDefaultData requires extracted changes, or an ApplicationException is thrown.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // SetDefaultData exports only after the guard, so only extracted changes are sent.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only the first SetDefaultData warning reaches the caller as an exception.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes.NewAppTab relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesNewAppTabPath nodePath, BribeNia.DbFramework.Schema.ActionInputTypesNewAppTab node, params UpdateDetails[] cfg) {
                // NewAppTab nodes are refused before a session unless GetChanges has run.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Extra UpdateDetails are ignored for NewAppTab, and cfg[0] alone is used.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // A failed NewAppTab save is reported through the first warning's exception only.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }

            /// <summary>
            /// Persist changes for the requested node and children to the database using the specified configuration and update action.
            ///  <para/>Must run GetChanges on the node before passing into Update.
            /// </summary>
            /// <param name="nodePath"> RecordPath variable pointing at ActionInputTypes.SampleForm relation</param> 
            /// <param name="node"> node with data to be persisted</param>
            /// <param name="cfg"> details on the configuration that should be used for persistence</param>
            public void Update(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesSampleFormPath nodePath, BribeNia.DbFramework.Schema.ActionInputTypesSampleForm node, params UpdateDetails[] cfg) {
                // The SampleForm node must come from GetChanges before it is saved.
                if (!node.ChangesOnly) {
                    throw new ApplicationException("Please run GetChanges on the node before passing into Update");
                }
                // Each SampleForm update opens its own session, and null is sent when cfg is
                // empty.
                ActionReturn result = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg != null) 
                                && (cfg.Length > 0))
                             ? cfg[0]
                             : null);
                // Only the first SampleForm warning's exception is thrown, and the rest are
                // dropped.
                if (!result.Successful) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
        }
    }
}
