/*
 * Sends a changed schema node to the database as an update. There is one overload per
 * field-definition node type, so each call pairs a typed path with the node it addresses. Every
 * overload runs the same steps: it rejects a node whose ChangesOnly flag is false, starts a
 * session from qeh, and passes the raw path, the node's exported data and at most one
 * UpdateDetails to ExecuteUpdate. It then turns an unsuccessful ActionReturn into a thrown
 * exception. The overloads keep no fields of their own, each call starts its own session, and
 * callers must prepare the node beforehand, as the exception message directs, by running
 * GetChanges.
 */
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace BribeNia.DbFramework
{
public partial class Queries 
{
public partial class SqlDatabaseClass 
{
	/// <summary>
	/// Update for an event node. Both parameters are typed, so the C# compiler picks this overload
	/// only for these static types, and among the overloads here a path of one node kind cannot be
	/// paired with a node of another kind.
	/// </summary>
	public void Update(FieldDefinitionEventPath nodePath, FieldDefinitionEvent node, params ZenriNex.UpdateDetails[] cfg) 
	{
		// This check runs before any session is started, so a node whose ChangesOnly is false is
		// rejected without reaching ExecuteUpdate.
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		// cfg is a params array. Update(p, n) gives an empty array and sends null, Update(p, n,
		// d1) sends d1, and Update(p, n, d1, d2) also sends only d1, so extra details are ignored.
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		// A failed update is reported by throwing the exception attached to the first warning, so
		// callers see that exception instead of an ActionReturn. On success the method simply
		// returns.
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the field-conditions node under an event. Its contract matches the event
	/// overload: a prepared node, an optional single UpdateDetails, and an exception on failure.
	/// </summary>
	public void Update(FieldDefinitionEventFieldConditionsPath nodePath, FieldDefinitionEventFieldConditions node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for service action nodes. Only the path member of the typed path wrapper reaches
	/// ExecuteUpdate; the wrapper itself goes no further than this method.
	/// </summary>
	public void Update(FieldDefinitionTypeServicesActionsPath nodePath, FieldDefinitionTypeServicesActions node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		// C# evaluates the receiver chain qeh.StartSession().UpdateAction before the arguments, so
		// the session is already started when nodePath.path and node.ExportData() are evaluated.
		// An exception from ExportData therefore arises after StartSession has run.
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the prepare-script node of a service action, with the same ChangesOnly
	/// precondition and the same failure handling as its neighbours.
	/// </summary>
	public void Update(FieldDefinitionTypeServicesActionsPrepareScriptPath nodePath, FieldDefinitionTypeServicesActionsPrepareScript node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		// The arguments go in a fixed order: raw path, exported data, the IgnoreSpecificWarnings
		// sender value, false, and the chosen UpdateDetails or null. Every overload in this file
		// passes the same two fixed values in these positions.
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the inline-script node of a service action. Only the argument types differ from
	/// the prepare-script overload above.
	/// </summary>
	public void Update(FieldDefinitionTypeServicesActionsInlineScriptPath nodePath, FieldDefinitionTypeServicesActionsInlineScript node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			// Callers can catch System.ApplicationException for this precondition. The failure
			// path below throws whatever exception the first warning carries, which may be a
			// different type.
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the required-roles node of a service action.
	/// </summary>
	public void Update(FieldDefinitionTypeServicesActionsRequiredRolesPath nodePath, FieldDefinitionTypeServicesActionsRequiredRoles node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		// cfg==null is true only when a caller passes null explicitly, as in Update(p, n, null),
		// which binds the params parameter in normal form. Calling Update(p, n) instead yields an
		// empty array, which the Length==0 test catches.
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		// The method returns normally only when Successful is true. Any other outcome leaves by
		// throwing, so code that follows an Update call may assume the write reported success.
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the workflows node. Like every overload here, it throws before touching the
	/// database if the node was not reduced to its changes.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsPath nodePath, FieldDefinitionWorkflows node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the workflow stages node. The typed path selects which node in the schema tree
	/// receives the exported data.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsStagesPath nodePath, FieldDefinitionWorkflowsStages node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the fields-to-set node of a workflow stage.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsStagesFieldsToSetPath nodePath, FieldDefinitionWorkflowsStagesFieldsToSet node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		// The node is not modified here. The data sent is whatever ExportData returns at the
		// moment of the call, after the ChangesOnly check has passed.
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the wait-for-stages node of a workflow stage.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsStagesWaitForStagesPath nodePath, FieldDefinitionWorkflowsStagesWaitForStages node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the script node of a workflow stage.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsStagesScriptPath nodePath, FieldDefinitionWorkflowsStagesScript node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the prepare-script node of a workflow stage. The body is identical to the stage
	/// script overload; only the parameter types differ.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsStagesPrepareScriptPath nodePath, FieldDefinitionWorkflowsStagesPrepareScript node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the inline-script node of a workflow stage.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsStagesInlineScriptPath nodePath, FieldDefinitionWorkflowsStagesInlineScript node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the restrict-to-roles node of a workflow stage.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsStagesRestrictToRolesPath nodePath, FieldDefinitionWorkflowsStagesRestrictToRoles node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		// StartSession is called again on every Update, so two consecutive updates each go through
		// a session of their own rather than a shared one.
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the filter-roles node of a workflow stage.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsStagesFilterRolesPath nodePath, FieldDefinitionWorkflowsStagesFilterRoles node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the assignment-script node of a workflow stage.
	/// </summary>
	public void Update(FieldDefinitionWorkflowsStagesAssignmentScriptPath nodePath, FieldDefinitionWorkflowsStagesAssignmentScript node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the dropdown node of a field definition.
	/// </summary>
	public void Update(FieldDefinitionDropdownPath nodePath, FieldDefinitionDropdown node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		// Only cfg[0] is used. To send different details for several nodes, callers make one
		// Update call per node, each with its own first details argument.
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the flags node of a field definition.
	/// </summary>
	public void Update(FieldDefinitionFlagsPath nodePath, FieldDefinitionFlags node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the constraint node of a field definition.
	/// </summary>
	public void Update(FieldDefinitionConstraintPath nodePath, FieldDefinitionConstraint node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the derives-from node of a field definition.
	/// </summary>
	public void Update(FieldDefinitionDerivesFromPath nodePath, FieldDefinitionDerivesFrom node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the notifications node of a field definition.
	/// </summary>
	public void Update(FieldDefinitionNotificationsPath nodePath, FieldDefinitionNotifications node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the custom-view node of a field definition.
	/// </summary>
	public void Update(FieldDefinitionCustomViewPath nodePath, FieldDefinitionCustomView node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the support-files node under a custom view. It is distinct from the help
	/// support-files overload below because the two path types differ.
	/// </summary>
	public void Update(FieldDefinitionCustomViewSupportFilesPath nodePath, FieldDefinitionCustomViewSupportFiles node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the help node of a field definition.
	/// </summary>
	public void Update(FieldDefinitionHelpPath nodePath, FieldDefinitionHelp node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the support-files node under help.
	/// </summary>
	public void Update(FieldDefinitionHelpSupportFilesPath nodePath, FieldDefinitionHelpSupportFiles node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the features node of a field definition. The feature option overloads below
	/// address its child nodes.
	/// </summary>
	public void Update(FieldDefinitionFeaturesPath nodePath, FieldDefinitionFeatures node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the tag-options node under features.
	/// </summary>
	public void Update(FieldDefinitionFeaturesTagOptionsPath nodePath, FieldDefinitionFeaturesTagOptions node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the calendar-options node under features.
	/// </summary>
	public void Update(FieldDefinitionFeaturesCalendarOptionsPath nodePath, FieldDefinitionFeaturesCalendarOptions node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the map-options node under features.
	/// </summary>
	public void Update(FieldDefinitionFeaturesMapOptionsPath nodePath, FieldDefinitionFeaturesMapOptions node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the chart-options node under features.
	/// </summary>
	public void Update(FieldDefinitionFeaturesChartOptionsPath nodePath, FieldDefinitionFeaturesChartOptions node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the tickler-options node under features. Its two child nodes have their own
	/// overloads below.
	/// </summary>
	public void Update(FieldDefinitionFeaturesTicklerOptionsPath nodePath, FieldDefinitionFeaturesTicklerOptions node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the types-to-show node under tickler options.
	/// </summary>
	public void Update(FieldDefinitionFeaturesTicklerOptionsTypesToShowPath nodePath, FieldDefinitionFeaturesTicklerOptionsTypesToShow node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the re-use-ticklers node under tickler options.
	/// </summary>
	public void Update(FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath nodePath, FieldDefinitionFeaturesTicklerOptionsReUseTicklers node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the composite-list node under features.
	/// </summary>
	public void Update(FieldDefinitionFeaturesCompositeListPath nodePath, FieldDefinitionFeaturesCompositeList node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the source node of a composite list.
	/// </summary>
	public void Update(FieldDefinitionFeaturesCompositeListSourcePath nodePath, FieldDefinitionFeaturesCompositeListSource node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the field-list node under a composite list source.
	/// </summary>
	public void Update(FieldDefinitionFeaturesCompositeListSourceFieldListPath nodePath, FieldDefinitionFeaturesCompositeListSourceFieldList node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the calculations node of a composite list.
	/// </summary>
	public void Update(FieldDefinitionFeaturesCompositeListCalculationsPath nodePath, FieldDefinitionFeaturesCompositeListCalculations node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
	/// <summary>
	/// Overload for the Gantt chart options node under features. Like every overload above, it runs
	/// the ChangesOnly check, starts a session, calls ExecuteUpdate once, and throws the first
	/// warning's exception if that call is unsuccessful.
	/// </summary>
	public void Update(FieldDefinitionFeaturesGanttChartOptionsPath nodePath, FieldDefinitionFeaturesGanttChartOptions node, params ZenriNex.UpdateDetails[] cfg) 
	{
		if(node.ChangesOnly==false)
		{
			throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");
		}
		ZenriNex.ActionReturn a = qeh.StartSession().UpdateAction.ExecuteUpdate(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, cfg==null || cfg.Length==0? null: cfg[0]);
		if (!a.Successful) { throw a.Warnings[0].AssociatedException; }
	}
} } }
