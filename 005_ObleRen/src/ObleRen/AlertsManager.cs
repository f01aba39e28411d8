/*
 * Gathers the workflow assignments for one web page's user and answers questions about them by
 * record path. RetrieveAlerts scans each top-level element of the named database whose type has an
 * _AssignedTo field. It keeps the assignment nodes made to the user or to one of the user's roles,
 * then stores itself on the page instance with a timestamp. The count, flag, tree and dashboard
 * methods read only that gathered list, so they report nothing until RetrieveAlerts has filled it.
 */
using System;
using System.Collections.Generic;

using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// A node of the tree of a user's workflow assignments: the notes of the assignments at or
	/// under its path.
	/// </summary>
	public class AlertsTreeNode
	{
		public string Path;
		public string Notes = "";
		public int Count;
	}

	/// <summary>
	/// The workflow assignments (the _AssignedTo records) of a page's user: those made to the
	/// user, or to a role the user has. The page keeps its manager; it is read again at most once
	/// a minute unless forced.
	/// </summary>
	public class AlertsManager
	{
		class Assignment
		{
			public string RecordPath;
			public IDataSourceNode Node;
		}

		List<Assignment> assignments = new List<Assignment>();

		public void RetrieveAlerts(IQueryEngineHost host, string dbName, WebViewServer.WebPageInstance ins, bool force)
		{
			// The page's stored manager, not this one, decides the skip: one read 30 seconds ago
			// returns here unless force is set.
			if (!force && ins.AlertsManager != null && DateTime.Now - ins.LastCheckAlertsManager < TimeSpan.FromMinutes(1))
				return;
			IQuerySourceSession db = host.Resolve(dbName) as IQuerySourceSession;
			if (db == null)
				return;
			Schema schema;
			string rootName;
			((ISchemaSource)db).GetQueryResultSchema(out schema, out rootName);
			Schema.ComplexType root = schema.FindElement(rootName);
			if (root == null)
				return;

			// The global flag is saved so the finally block restores it even when a query throws,
			// while the scan itself runs without permission checks.
			bool perm = Radeo.Utilities.Utility.ActionSender.PermissioningEnabled;
			Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false;
			try
			{
				foreach (Schema.ElementField field in root.Fields.Values)
				{
					Schema.ComplexType ctype = schema.FindElement(field.ComplexType);
					if (ctype == null || ctype.FindField("_AssignedTo") == null)
						continue;
					// Each element gets its own session and a path such as "/" + field name +
					// "/_AssignedTo".
					IDataSourceSequence seq = host.RunSnapshotQuerySequence(db.StartSession(), CPathExpression.Compile("/" + field.Name + "/_AssignedTo"), null);
					// Sequence items are read from position 1 through Count; a null sequence
					// contributes nothing.
					for (int i = 1; seq != null && i <= seq.Count; i++)
					{
						IDataSourceNode node = seq.ItemAt(i) as IDataSourceNode;
						if (node == null || !IsForUser(node, ins))
							continue;
						Assignment a = new Assignment();
						a.Node = node;
						// Queries match assignments against this record path, never the
						// assignment's own path.
						a.RecordPath = ParentPath(node.Path);
						assignments.Add(a);
					}
				}
			}
			finally
			{
				Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = perm;
			}
			ins.AlertsManager = this;
			ins.LastCheckAlertsManager = DateTime.Now;
		}

		static bool IsForUser(IDataSourceNode node, WebViewServer.WebPageInstance ins)
		{
			object user = node.GetChildData("User");
			// A direct match compares the link's display text with the page's user name; a role
			// match is tried only when this fails.
			if (user != null && Schema.GetForeignLinkFieldDisplay(user.ToString()) == ins.UserName)
				return true;
			object role = node.GetChildData("Role");
			if (role == null || ins.User == null || ins.User.WorkerRoles == null)
				return false;
			// WorkerRoles is comma-separated and each entry is trimmed, so "Manager, Clerk"
			// matches a Role of "Clerk"; the comparison is case-sensitive.
			foreach (string r in ins.User.WorkerRoles.Split(','))
				if (r.Trim() == role.ToString())
					return true;
			return false;
		}

		/// <summary>"/A[ID=1]/_AssignedTo[ID=2]" is an assignment of the record "/A[ID=1]".</summary>
		static string ParentPath(string path)
		{
			if (path == null)
				return "";
			CPathExpression p = CPathExpression.Compile(path);
			p.RemoveLastPathItem();
			return p.ToString();
		}

		List<Assignment> Under(CPathExpression path, bool exact)
		{
			// A null path becomes the empty prefix, which matches every assignment when exact is
			// false.
			string prefix = path == null ? "" : path.ToString();
			return assignments.FindAll(delegate(Assignment a)
			{
				return exact ? CPathExpression.Compare(a.RecordPath, prefix) : a.RecordPath.StartsWith(prefix);
			});
		}

		public int GetAlertsCount(CPathExpression path)
		{
			return Under(path, false).Count;
		}

		public bool HasAlertsHere(CPathExpression path)
		{
			return Under(path, true).Count > 0;
		}

		public bool HasAlertsHereForStage(CPathExpression path, string stage)
		{
			foreach (Assignment a in Under(path, true))
			{
				object s = a.Node.GetChildData("Stage");
				if (s != null && s.ToString() == stage)
					return true;
			}
			return false;
		}

		public AlertsTreeNode GetAlertsRoot(CPathExpression path)
		{
			AlertsTreeNode node = new AlertsTreeNode();
			node.Path = path == null ? "" : path.ToString();
			foreach (Assignment a in Under(path, false))
			{
				node.Count++;
				object notes = a.Node.GetChildData("Notes");
				if (notes != null && notes.ToString().Trim() != "")
					node.Notes += (node.Notes == "" ? "" : " ") + notes;
			}
			return node;
		}

		/// <summary>
		/// One item whose "Approvals" are the assignments, each with the path of its record.
		/// </summary>
		public XmlSequence GenerateDashboard(IQueryEngineHost host, WebViewServer.WebViewServer.DbfRequestParams parameters)
		{
			XmlSequence approvals = new XmlSequence();
			foreach (Assignment a in assignments)
			{
				XmlInfoSet item = new XmlInfoSet();
				// Each item copies the assignment node's data and adds the path of the record it
				// belongs to.
				item.Merge(a.Node);
				item.InternalSet("RecordPath", a.RecordPath);
				approvals.Add(item);
			}
			XmlInfoSet dashboard = new XmlInfoSet();
			dashboard.InternalSet("Approvals", approvals);
			XmlSequence seq = new XmlSequence();
			seq.Add(dashboard);
			return seq;
		}
	}
}
