/*
 * Serializable settings for context menu entries, sort and display columns, filters and actions,
 * plus the code that runs an action. ActionConfig.Run resolves TargetObject through the host to an
 * IAction. It can reshape the caller's input into the action's input type through an XmlTranslator
 * driven by the Xml text, and it strips fields marked empty. It then hands the input to the host
 * to execute and reports failures on request. SortColumn and SelectedColumn each keep a column ID
 * and turn it into a ColumnDef through a QueryView: SortColumn only when ResolveColumn is called,
 * SelectedColumn on its first GetColumn.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using Prop = System.ComponentModel.PropertyDescriptor;
using GenParser;
using calrora;
using Radeo.Utilities;
using AppSharp.XAML;

namespace ZenriNex
{
    /// <summary>
    /// A context menu entry tied to a field. MenuType defaults to in-place edit, and the derivation
    /// data (IsDerived, DerivedFrom, FieldOverrides) starts as false or null until it is set.
    /// </summary>
    [Serializable]
    public class ContextMenuEditorItem : IXamlDerivable
    {
        public string FieldName;
        public MenuTypes MenuType = MenuTypes.InPlaceEdit;

        [Serializable]
        public class EditorItemValue
        {
            public string Text, Value;
            public ImageReference Icon;
        }

        public enum MenuTypes
        {
            InPlaceEdit = 0, Action = 1, Field = 2
        }

        public EditorItemValue[] Values;
        public ActionConfig ActionToRun;

        private FieldOverride[] fieldOverrides = null;
        public FieldOverride[] FieldOverrides
        {
            get { return fieldOverrides; }
            set { fieldOverrides = value; }
        }


        private bool isDerived = false;
        public bool IsDerived 
        {
            get { return isDerived; }
            set { isDerived = value; }
        }

        private string derivedFrom = null;
        public string DerivedFrom
        {
            get { return derivedFrom; }
            set { derivedFrom = value; }
        }
    }

    /// <summary>
    /// One sort key made of a column ID and a direction. Column stays null until ResolveColumn
    /// runs, so GetColumn returns null before that call.
    /// </summary>
    [Serializable]
    public class SortColumn
    {
        public SortDirection Direction;

        [InstanceReference("?QueryView/ColumnSources!ID, ?QueryView/Source/$workspace/$schema/ElementDefinitions[Name = ?QueryView/TypeName]/$defcolumns")]
        public string ColumnID;

        internal ColumnDef Column;

        public SortColumn()
        {
        }

        /// <summary>
        /// ascDesc true means ascending and false means descending; new SortColumn("Name", false)
        /// sorts Name descending and prints as "Name Descending".
        /// </summary>
        public SortColumn(string field, bool ascDesc)
        {
            ColumnID = field;
            Direction = ascDesc ? SortDirection.Ascending : SortDirection.Descending;
        }

        public ColumnDef GetColumn()
        {
            return Column;
        }

        public void ResolveColumn(QueryView view)
        {
            // Each call replaces Column with the lookup result, so resolving against another view
            // rebinds the key to that view's column.
            Column = view.LookupColumn(ColumnID);
        }
        
        private string GetID(ColumnDef col)
        {
            if (col == null) return "";
            return col.ID + "_";
        }

        public override string ToString()
        {
            return ColumnID + " " + (Direction == SortDirection.Ascending ? "Ascending" : "Descending");
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the same ColumnDef reference in Column.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

	/// <summary>
	/// A displayed column, keyed by ColumnName. It holds layout flags, localizable object-typed
	/// titles, and optional formatter and renderer settings.
	/// </summary>
	[Serializable]
	public class SelectedColumn
	{
		public long Width;
		[XamlLocalizable]
		public object Title;
		public string GroupID;
		[XamlLocalizable]
		public object GroupTitle;
		public bool IsCenter = false;
		public bool NewLine = false;
		public bool IsVisible = true;
		public bool IsChildView = false;

		internal ColumnDef Column = null;

		[InstanceReference("?QueryView/ColumnSources!ID, ?QueryView/Source/$workspace/$schema/ElementDefinitions[Name = ?QueryView/TypeName]/$defcolumns")]
		public string ColumnName;
		public object FormatterSettings;
		public object RendererSettings;

		public SelectedColumn()
		{
		}
		
		/// <summary>
		/// Binds straight to cdef and copies its ID, so a column built this way needs no later
		/// lookup; cdef must not be null.
		/// </summary>
		public SelectedColumn(ColumnDef cdef)
		{
			Column = cdef;
			ColumnName = cdef.ID;;
		}

		/// <summary>
		/// ID reads ColumnName, and the setter stores nothing.
		/// </summary>
		public string ID
		{
			get { return ColumnName; }
			set { }
		}

		/// <summary>
		/// Looks the column up on first use and caches it, so later calls return the cached
		/// ColumnDef even when another view is passed. If the lookup yields null, the next call
		/// tries again.
		/// </summary>
		public ColumnDef GetColumn(QueryView view)
		{
			if (Column == null)
				Column = view.LookupColumn(ColumnName);
			return Column;
		}

		public override string ToString()
		{
			return ColumnName == null ? "?" : ColumnName;
		}
	}

	/// <summary>
	/// Pairs a filter definition, chosen from the view's filter sources, with a string value.
	/// </summary>
	[Serializable]
	public class SelectedFilter
	{
		[InstanceReference("?QueryView/FilterSources")]
		public FilterDef Filter;
		public string Value;
	}

    /// <summary>
    /// Names an action through TargetObject. It can also carry an XML translation in Xml that maps
    /// caller data onto the action's input schema.
    /// </summary>
    [Serializable]
    public class ActionConfig
    {
        public string Xml;

        [ObjectSource(typeof(IAction), typeof(ContainsActions))]
        public string TargetObject;

        [Description("Describe what you are trying to achieve when running this action")]
        public string Description;

        /// <summary>
        /// Removes every entry whose value prints as the marker "!!EMPTY!!", which lets a
        /// translation leave a field out of the action input. Keys are gathered first and removed
        /// in a second loop, because removing them inside the foreach would change the lookup while
        /// it is being enumerated.
        /// </summary>
        private void RemoveNulls(XmlInfoSet iset)
        {
            ArrayList toRemove = new ArrayList();
            foreach (DictionaryEntry entry in iset.InternalLookup)
            {
                if (entry.Value != null && entry.Value.ToString() == "!!EMPTY!!")
                    toRemove.Add(entry.Key);
            }

            foreach (string key in toRemove)
                iset.Remove(key);
        }

        /// <summary>
        /// Copies each Hashtable entry into a new XmlInfoSet, keyed by the key's string form. It
        /// then runs with no context source or path and with error reporting on. If two keys print
        /// the same, one of them overwrites the other.
        /// </summary>
        public ActionReturn Run(object sender, IQueryEngineHost host, Hashtable input, string[] ignoreWarnings)
        {
            XmlInfoSet iset = new XmlInfoSet();
            foreach (DictionaryEntry entry in input)
                iset[entry.Key.ToString()] = entry.Value;

            return Run(sender, host, null, null, iset, true, ignoreWarnings);
        }

        /// <summary>
        /// Throws ApplicationException when TargetObject resolves to nothing or to an object that
        /// is not an IAction.
        /// </summary>
        public Schema.ComplexType GetActionInputType(IQueryEngineHost host)
        {
            IAction action = host.Resolve(TargetObject) as IAction;
            if (action == null)
                throw new ApplicationException("Unable to resolve " + TargetObject);

            return action.Input;
        }

        public ActionReturn Run(object sender, IQueryEngineHost host, IQuerySourceSession contextSource,
            string contextPath, IDataSourceNode iset, bool report, string[] ignoreWarnings)
        {
            IAction action = host.Resolve(TargetObject) as IAction;
            if (action == null)
                throw new ApplicationException("Unable to resolve " + TargetObject);

            // With no translation text, the caller's node is passed through unchanged. With
            // translation text, Translate builds a new XmlInfoSet of the action's input type, and
            // RemoveNulls then strips the fields marked empty.
            IDataSourceNode input = null;
            if (Xml == null || Xml.Length == 0)
            {
                input = iset;
            }
            else
            {
                XmlTranslator translator = new XmlTranslator();
                input = translator.Translate(host, iset, Xml, action.Input);
                RemoveNulls((XmlInfoSet)input);
            }

            ActionReturn ret = host.ExecuteAction(sender, action, contextSource, contextPath, input,
                ignoreWarnings, false, false);

            // Failures are reported under Description, or under TargetObject when Description is
            // null. The ActionReturn is returned either way, so callers still see Successful and
            // Warnings.
            if (!ret.Successful && report)
                host.ReportError(ret.Warnings, Description == null ? TargetObject : Description);

            return ret;
        }
    }
}
