/*
 * Defines a query column whose value comes either straight from a named field of a DataRow or from
 * an expression run over that row. Setting Expression, construction, FinishedSetup and
 * RestartOnPropertyChange all regenerate ColumnGuid, which expression columns use as their source
 * name. The expression is compiled on first evaluation and recompiled only when its text changes.
 * Row fields reach the engine through a property callback.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using calrora.Grid.Cells;
using calrora.Grid;
using calrora;
using GenParser;
using GenParser.ExpressionEngine;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using AppSharp.XAML;

namespace ZenriNex
{
	[Serializable]
	public class ColumnDef : IRestartable, IXamlDerivable
	{
		public string ColumnTitle;
		public ImageReference Icon;

		string pvExpression;
		internal string ColumnGuid;

		public string Expression 
		{
			get { return pvExpression; }
			set
			{
				pvExpression = value;
				GenID();
			}
		}

		string id;
		GenParser.ExpressionEngine.CodeStream compiledExpression;
		string compiledExpressionText;

		/// <summary>
		/// Builds a source key from the expression text: it lower-cases it, turns spaces into
		/// underscores and slashes into dollars, and adds the prefix "#IDFOR-". For example, "Total
		/// / Count" becomes "#IDFOR-total_$_count". A null or empty expression gives null.
		/// </summary>
		private void GenID()
		{
			ColumnGuid = 
				Expression == null || Expression == ""
				? null
				: "#IDFOR-" + Expression.ToLower().Replace(" ", "_").Replace("/", "$");
		}

		[InstanceReference("?QueryView/Source/$workspace/$schema/ElementDefinitions[Name = ?QueryView/TypeName]/Fields!Name")]
		public string SourceColumn = "";

		public string ExplicitTypeName = null;

		[SupportsPolymorphism(typeof(BasicFormatter))]
		public BasicFormatter Formatter;
		[SupportsPolymorphism(typeof(BasicRenderer))]
		public BasicRenderer Renderer;

		public ColumnDef()
		{
            GenID();
        }

		/// <summary>
		/// Callback for names inside the expression; it reads the field of that name from the
		/// DataRow stored in engine.Tag.
		/// </summary>
		private object PropGet(ExpressionEngine engine, string name)
		{
			DataRow dr = (DataRow)engine.Tag;
			return dr[name];
		}

		[Serializable]
		public class InPlaceEditingConfig
		{
			public bool Enabled = false;
			public bool CommitToDataSource = true;
			public ActionConfig CommitAction = new ActionConfig();
		}
		public InPlaceEditingConfig InPlaceEditing = new InPlaceEditingConfig();

		/// <summary>
		/// A new engine is created for each call. The compiled stream is kept on the column and
		/// reused for as long as compiledExpressionText equals Expression.
		/// </summary>
		private object ExecuteExpression(DataRow parameters)
		{
			ExpressionEngine ee = new ExpressionEngine();
			ee.PluginProperties += new ExpressionEngine.PropertyGetDelegate(PropGet);
			ee.Tag = parameters;
			if (compiledExpressionText != Expression)
			{
				compiledExpression = ee.Compile(Expression, typeof(GenParser.ExpressionEngine.Expression), Languages.Expression);
				compiledExpressionText = Expression;
			}
			return ee.Execute(compiledExpression);
		}

		/// <summary>
		/// Falls back to ColumnTitle until an explicit id is set.
		/// </summary>
		public string ID
		{
			get { return id == null ? ColumnTitle : id; }
			set { id = value; }
		}

		public bool IsSimple
		{
			get { return string.IsNullOrEmpty(Expression); }
		}

		public object Evaluate(DataRow row)
		{
			// If there is an expression, run it upon the row
			if (Expression == null || Expression == "")
				return row[SourceColumn];
			else
				return ExecuteExpression(row);
		}

		/// <summary>
		/// For a simple column, DBNull becomes null, and an enum field is mapped through its
		/// restrictions to its sort value, so sorting follows that mapping rather than the raw
		/// text; ctype must contain SourceColumn. An expression column returns the expression
		/// result unchanged.
		/// </summary>
		public object EvaluateSortValue(DataRow row, Schema.ComplexType ctype)
		{
			object o = null;

			if (Expression == null || Expression == "")
			{
				o = row[SourceColumn];

				if (o == DBNull.Value) return null;

				if (ctype.FindField(SourceColumn).IsEnum)
					o = ctype.FindField(SourceColumn).Restrictions.LookupSortValue((string)o);
			}
			else
				o = ExecuteExpression(row);

			return o;
		}

		public string GetSource()
		{
			if (Expression != null && Expression != "")
				return ColumnGuid;
			else
				return SourceColumn;
		}

		/// <summary>
		/// A simple column depends on SourceColumn, and an expression column reports one entry, its
		/// ColumnGuid.
		/// </summary>
		public string[] GetFieldDependencies()
		{
			if (Expression == null || Expression == "")
				return new string[] {SourceColumn};

			Hashtable ht = new Hashtable();
			ht[GetSource()] = GetSource();

			ArrayList l = new ArrayList(ht.Values);

			return (string[])l.ToArray(typeof(string));
		}
	
		/// <summary>
		/// Unlike ID, returns "?" when neither id nor ColumnTitle is set.
		/// </summary>
		public override string ToString()
		{
			string s = (id == null) ? ColumnTitle : id;
			return s == null ? "?" : s;
		}

		public void FinishedSetup(IServiceProvider host)
		{
			GenID();
		}

        public void RestartOnPropertyChange(object tag)
		{
			GenID();
		}

        private bool isDerived = false;
		[DefaultValue(false)]
        public bool IsDerived 
        {
            get { return isDerived; }
            set { isDerived = value; }
        }

        private FieldOverride[] fieldOverrides = null;
        public FieldOverride[] FieldOverrides
        {
            get { return fieldOverrides; }
            set { fieldOverrides = value; }
        }

        private string derivedFrom = null;
        [DefaultValue(null)]
        public string DerivedFrom
        {
            get { return derivedFrom; }
            set { derivedFrom = value; }
        }
	}
}
