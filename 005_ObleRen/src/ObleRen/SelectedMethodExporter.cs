/*
 * Holds the shared SelectedMethod base, which records which method of which type a code module
 * entry points at. It also holds ExporterSession, which runs an exporter method on the first node
 * of the exported data. The session passes its configured file location to the method as an extra
 * argument, then reads back the file at that location as the export result. Its import and report
 * calls throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using ZenriNex;
using ComplexType = ZenriNex.Schema.ComplexType;

using AppSharp.XAML;

namespace ObleRen
{
	public class ExporterSession : IExternalDataAdapterSession
	{
		public CodeAdapter Owner;
		public SelectedMethodExporter Exp;

		/// <summary>
		/// Replaced through the Config setter, which requires a CodeAdapterExporterConfig.
		/// </summary>
		CodeAdapterExporterConfig config = new CodeAdapterExporterConfig();
		public ExporterSession(CodeAdapter owner, SelectedMethodExporter exp)
		{
			Owner = owner;
			Exp = exp;
		}

		#region IExternalDataAdapterSession Members

		public void ExecuteSync()
		{
		}

		public object Config
		{
			get
			{
				return config;
			}
			set
			{
				config = (CodeAdapterExporterConfig) value;
			}
		}

		public XmlSequence ExecuteImport()
		{
			throw new System.NotSupportedException();
		}

		public void SetConfigSettings(string datasource, string xpath)
		{
			// A null argument leaves that setting unchanged; the values are stored on the
			// exporter, not in config.
			if (datasource != null)
				Exp.DataSource = datasource;

			if (xpath != null)
				Exp.XPath = xpath;
		}

		public void GetConfigSettings(out string datasource, out string xpath, out ICalcQuerySource translator, out bool merge, out Dictionary<ComplexType, List<FilterDef>> filters)
		{
			datasource = Exp.DataSource;
			xpath = Exp.XPath;

			merge = false;
			translator = null;
			filters = null;
		}

		public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline)
		{
			return ExecuteReport(data, out filename, forInline, false);
		}

		public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline, bool forceXml)
		{
			filename = null;

			throw new NotSupportedException();
		}

		public byte[] ExecuteExport(IDataSourceSequence data, out string filename)
		{
			// An empty sequence is refused before any call; otherwise only the first item is used,
			// passed on as a node.
			if (data.Count == 0)
				throw new ApplicationException("There is no data to export");

			IDataSourceNode node = data.ItemAt(1) as IDataSourceNode;

			ActionReturn ret = null;

			// The file location goes in as RunMethod's secondParam, and no warnings are ignored.
			Exp.RunMethod(null, null, node, config.FileLocation, new string[]{ }, false, out ret);

			// A failed run surfaces only the first warning's details.
			if (!ret.Successful)
				throw new System.ApplicationException("Error: " + ret.Warnings[0].Details);
				
			filename = config.FileLocation;

			// The result is read from the file at the configured location after the method has
			// run.
			return System.IO.File.ReadAllBytes(filename);
		}

		#endregion
	}

	[Serializable]
	public class SelectedMethod
	{
		public enum MethodType
		{
			None = 0,
			Action = 1,
			Verb = 2,
			Calculator = 3,
			Query = 4,
			Exporter = 5,
			Importer = 6,
			FieldLayoutService = 7,
			PrepareNode = 8,
			ExternalDataSource = 9,
			GenericDataService = 10,
			// the kinds of method a .NET code module marks with DbfMethod
			CLR = 11,
			UserControl = 12,
			WinUserControl = 13,
			WinForm = 14,
			WebDialog = 15,
			CFunction = 16,
			Web = 17,
			ExternalHandler = 18
		}

		public MethodType Type;
		public string Namespace;
		public string TypeName;
		public string MethodName;
		public string Signature;
		public CodeAdapter Owner;

		public string Name
		{
			get
			{
				return MethodName;
			}
			set
			{
			}
		}

		/// <summary>
		/// Copies the method's identity only; Type and Owner keep their own values.
		/// </summary>
		public void Init(SelectedMethod meth)
		{
			MethodName = meth.MethodName;
			Namespace = meth.Namespace;
			Signature = meth.Signature;
			TypeName = meth.TypeName;
		}


		public override string ToString()
		{
			// For example, a method Run on type Orders in namespace Sales prints as Run
			// (Sales.Orders).
			return MethodName + " (" + Namespace + "." + TypeName + ")";
		}
	}
}
