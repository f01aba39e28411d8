using System;
using System.Collections;
using System.IO;
using System.Reflection;

using ZenriNex;
using Radeo.Utilities;

namespace ObleRen
{
	/// <summary>
	/// Joins the workspace to a .NET code module: its SelectedMethods (actions, calculators,
	/// queries, verbs ...) are resolved by name, as "Code_X.SelectedMethods.Method", and run on
	/// one cached instance per type, whose repository field is bound to the host.
	/// </summary>
	[Serializable]
	public class CodeAdapter : System.Windows.Forms.Control, ICeliumClient
	{
		/// <summary>The module's file, relative to the application folder; when unset the loaded assemblies are searched.</summary>
		public string AssemblyFile;
		/// <summary>The schema of the module's types; every method's schema URI gives way to ForceSchemaUri when set.</summary>
		public string SchemaUri;
		public string ForceSchemaUri;
		public ArrayList SelectedMethods = new ArrayList();

		[NonSerialized]
		public IQueryEngineHost host;

		Assembly assembly;
		Hashtable typeCache = new Hashtable();
		Hashtable repositoryCache = new Hashtable();

		public void SetAssembly(Assembly a)
		{
			assembly = a;
			lock (typeCache)
			{
				typeCache.Clear();
				repositoryCache.Clear();
			}
		}

		/// <summary>Sets the host and makes this adapter the owner of every method.</summary>
		public void FinishedSetup(IServiceProvider provider)
		{
			host = (IQueryEngineHost)provider.GetService(typeof(IQueryEngineHost));
			foreach (SelectedMethod m in SelectedMethods)
			{
				m.Owner = this;
				if (m is SelectedMethodAction)
					((SelectedMethodAction)m).FinishedSetup(provider);
			}
		}

		public void OnLoadComplete(IQueryEngineHost ws)
		{
			host = ws;
			foreach (SelectedMethod m in SelectedMethods)
			{
				m.Owner = this;
				if (m is SelectedMethodAction)
					((SelectedMethodAction)m).queryHost = ws;
			}
		}

		public Schema CodeSchema
		{
			get
			{
				string u = ForceSchemaUri != null ? ForceSchemaUri : SchemaUri;
				return u == null || host == null ? null : host.FindSchema(u);
			}
		}

		Type FindType(string ns, string typeName)
		{
			string fullName = string.IsNullOrEmpty(ns) ? typeName : ns + "." + typeName;
			if (assembly == null && !string.IsNullOrEmpty(AssemblyFile))
			{
				string file = AssemblyFile;
				if (!Path.IsPathRooted(file) && host != null)
					file = Path.Combine(host.GetAppPath(), file);
				assembly = ApplicationManager.LoadAssembly(file);
			}
			if (assembly != null)
				return assembly.GetType(fullName.Replace('+', '.'), false) ?? assembly.GetType(fullName, false);
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(fullName, false);
				if (t != null)
					return t;
			}
			return null;
		}

		/// <summary>
		/// The public instance method of the method's type with its name; when several share the
		/// name, the one whose signature matches.
		/// </summary>
		public MethodInfo Resolve(SelectedMethod meth)
		{
			Type t = FindType(meth.Namespace, meth.TypeName);
			if (t == null)
				throw new ApplicationException("The type " + meth.Namespace + "." + meth.TypeName + " could not be found in the code module " + Name);
			MethodInfo found = null;
			foreach (MethodInfo mi in t.GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (mi.Name != meth.MethodName)
					continue;
				if (found == null || GetSignature(mi) == meth.Signature)
					found = mi;
			}
			return found;
		}

		public static string GetSignature(MethodInfo mi)
		{
			ArrayList names = new ArrayList();
			foreach (ParameterInfo pi in mi.GetParameters())
				names.Add(pi.ParameterType.Name);
			return mi.ReturnType.Name + " " + mi.Name + "(" + String.Join(", ", (string[])names.ToArray(typeof(string))) + ")";
		}

		/// <summary>
		/// One instance per type, made on first use. A public field whose type is an
		/// IApplicationRepository gets a repository bound to the host and the code schema URI;
		/// rep is that repository, or null when the type has none.
		/// </summary>
		public object GetTypeCache(string ns, string typeName, out IApplicationRepository rep)
		{
			string key = ns + "." + typeName;
			lock (typeCache)
			{
				object instance = typeCache[key];
				rep = (IApplicationRepository)repositoryCache[key];
				if (instance != null)
					return instance;

				Type t = FindType(ns, typeName);
				if (t == null)
					throw new ApplicationException("The type " + key + " could not be found in the code module " + Name);
				instance = Activator.CreateInstance(t);
				foreach (FieldInfo fi in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (typeof(IApplicationRepository).IsAssignableFrom(fi.FieldType) && !fi.FieldType.IsInterface && !fi.FieldType.IsAbstract)
					{
						rep = (IApplicationRepository)Activator.CreateInstance(fi.FieldType);
						rep.InitializeRepository(host, ForceSchemaUri != null ? ForceSchemaUri : SchemaUri);
						fi.SetValue(instance, rep);
						break;
					}
				}
				typeCache[key] = instance;
				repositoryCache[key] = rep;
				return instance;
			}
		}

		/// <summary>
		/// Sorts a parameter: a path wrapper takes the record's path, a WarningManager collects
		/// warnings, a data source takes the input as it is, and any other type is a user type
		/// filled from the input. A DescriptionAttribute gives descOfParam.
		/// </summary>
		public void GetParameterInfo(ParameterInfo pi, out bool isRecordStorageInfo, out bool isWarningManager, out bool isUdType, ref string descOfParam, ref string userName)
		{
			Type t = pi.ParameterType;
			isRecordStorageInfo = typeof(ICeliumPathWrapper).IsAssignableFrom(t);
			isWarningManager = typeof(WarningManager).IsAssignableFrom(t);
			isUdType = !isRecordStorageInfo && !isWarningManager && !typeof(IDataSource).IsAssignableFrom(t) && !t.IsPrimitive && t != typeof(string);
			object[] atts = pi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), true);
			if (atts.Length > 0)
				descOfParam = ((System.ComponentModel.DescriptionAttribute)atts[0]).Description;
			if (userName == null)
				userName = pi.Name;
		}

		/// <summary>
		/// Checks that every parameter of the method can be supplied and fills in the signature;
		/// the item becomes the SelectedMethod kind that type asks for.
		/// </summary>
		public bool ImportSelectedMethod(ref SelectedMethod item, ref string errors, SelectedMethod.MethodType type)
		{
			MethodInfo mi;
			try
			{
				mi = Resolve(item);
			}
			catch (Exception e)
			{
				errors = e.Message;
				return false;
			}
			if (mi == null)
			{
				errors = "The method " + item.MethodName + " could not be found";
				return false;
			}
			foreach (ParameterInfo pi in mi.GetParameters())
			{
				if (pi.IsOut || pi.ParameterType.IsByRef)
				{
					errors = "The parameter '" + pi.Name + "' is passed by reference, which is not supported";
					return false;
				}
				if (pi.ParameterType.IsPrimitive || pi.ParameterType == typeof(string))
				{
					errors = "The parameter '" + pi.Name + "' is of a simple type; only records, paths and a WarningManager can be passed";
					return false;
				}
			}
			SelectedMethod result;
			if (type == SelectedMethod.MethodType.Calculator)
				result = new SelectedMethodCalculator();
			else if (type == SelectedMethod.MethodType.Query)
				result = new SelectedMethodQuery();
			else if (type == SelectedMethod.MethodType.Verb)
				result = new SelectedMethodVerb();
			else
				result = new SelectedMethodAction();
			result.Init(item);
			result.Type = type;
			result.Signature = GetSignature(mi);
			result.Owner = this;
			if (result is SelectedMethodAction)
			{
				SelectedMethodAction act = (SelectedMethodAction)result;
				bool hasNode = false;
				foreach (ParameterInfo pi in mi.GetParameters())
				{
					if (typeof(ICeliumPathWrapper).IsAssignableFrom(pi.ParameterType))
						act.HasPathParam = true;
					else if (typeof(WarningManager).IsAssignableFrom(pi.ParameterType))
						act.SupportsWarnings = true;
					else
						hasNode = true;
				}
				act.HasNodeAsParam = hasNode;
			}
			item = result;
			return true;
		}

		/// <summary>
		/// Runs a calculator method on the input sequence; the result comes back as a sequence
		/// (a single record becomes a sequence of one).
		/// </summary>
		public IDataSourceSequence ExecuteCalculation(SelectedMethodCalculator meth, string contextPath, IDataSourceSequence seq, string[] warnings, out ActionReturn actReturn)
		{
			meth.RunMethod(null, contextPath, seq, null, warnings, false, out actReturn);
			if (!actReturn.Successful)
				return null;
			if (actReturn.Data is IDataSourceSequence)
				return (IDataSourceSequence)actReturn.Data;
			if (actReturn.Data is IDataSourceNode)
			{
				IDataSourceNode node = (IDataSourceNode)actReturn.Data;
				XmlSequence result = new XmlSequence();
				result.Add(node);
				return result;
			}
			return null;
		}

		/// <summary>
		/// Runs the verb method of that name; its string result, if any, is appended to ret.
		/// </summary>
		public void ExecuteCommand(string methodName, ref string ret)
		{
			foreach (SelectedMethod m in SelectedMethods)
			{
				if (m.MethodName != methodName)
					continue;
				MethodInfo mi = Resolve(m);
				if (mi == null)
					break;
				IApplicationRepository rep;
				object target = GetTypeCache(m.Namespace, m.TypeName, out rep);
				object result = mi.Invoke(target, new object[mi.GetParameters().Length]);
				if (result != null)
					ret += result.ToString();
				return;
			}
			throw new ApplicationException("The command " + methodName + " is not a method of the code module " + Name);
		}
	}
}
