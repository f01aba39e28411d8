/*
 * Binds a method on a code module class, found through Owner, to the action interface. Execute and
 * RunMethod resolve the method and build an argument list from each declared parameter. They
 * invoke it on the instance Owner caches for Namespace and TypeName, then wrap the result or
 * failure in an ActionReturn. Parameters of a user defined type are filled from the input node or
 * sequence through the two CreateUDType overloads. These hand the data to ImportData when the type
 * implements ISupportsSaxda, and otherwise copy node entries into same-named public fields by
 * reflection. Schema lookups use Owner.ForceSchemaUri over the stored URI when set. Input reads
 * the query host stored by FinishedSetup, so FinishedSetup must run first.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;

using AppSharp.XAML;
using Radeo.Utilities;

using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using ComplexType = ZenriNex.Schema.ComplexType;
	


namespace ObleRen
{
	[Serializable]
	public class SelectedMethodAction : SelectedMethod, IXAMLItem, IAction
	{
		public SelectedMethodAction()
		{
			// Subclass constructors run after this one and assign their own MethodType, so Type
			// ends with the most derived value.
			Type = SelectedMethod.MethodType.Action;
		}

		private string throttleField;
		private bool throttle;
 
		/// <summary>
		/// Both the URI and the complex type name must be non-empty for ExpectsContextPath to
		/// report true.
		/// </summary>
		public string InputSchemaUri;
		public string InputSchemaComplexType;
		/// <summary>
		/// When true, RunMethod skips building arguments and invoking the method, returning null
		/// with a successful ActionReturn.
		/// </summary>
		public bool FlattenTypeIntoParameters = false;

		/// <summary>
		/// Only when true are warnings left in the WarningManager argument copied into the result,
		/// which then marks the run unsuccessful.
		/// </summary>
		public bool SupportsWarnings = false;
		//on an action, the penultimate param is the node, on a verb, and 
		//external adapter, or a query source, the path param can go last or sencond to last
		public bool HasPathParam = false;

		/// <summary>
		/// Makes RunMethod switch ActionSender permissioning off while the method is invoked; the
		/// earlier setting is restored afterwards.
		/// </summary>
		public bool RunAsSystemUser = true;
		/// <summary>
		/// When false, the Input property returns null instead of looking up a schema type.
		/// </summary>
		public bool HasNodeAsParam = true;

		/// <summary>
		/// Set by FinishedSetup and read by Input; it stays null until FinishedSetup has been
		/// called.
		/// </summary>
		internal IQueryEngineHost queryHost;

		public void FinishedSetup(IServiceProvider host)
		{
			// The cast throws if the provider returns an object that isn't an IQueryEngineHost; a
			// null result is stored as null.
			queryHost = (IQueryEngineHost) host.GetService(typeof(IQueryEngineHost));
		}

		#region copy and create

		//used for xml only since there is no serializer
		private void CopyNodeIntoType(IApplicationRepository rep, IDataSourceNode node, object obj)
		{
			// Each dictionary entry of the node is matched by key to a public field of the same
			// name; entries with no such field are skipped.
			Type t = obj.GetType();

			foreach (DictionaryEntry ent in ((IDictionaryEnumerable) node).GetDictionaryEnumerable())
			{
				FieldInfo info = t.GetField(ent.Key.ToString());

				if (info == null)
					continue;
				
				// A non-primitive field must receive a child node, which is built recursively
				// through CreateUDType; any other value for such a field raises an error.
				if (!SaveHelper.IsReallyPrimitive(info.FieldType))
				{
					//in this case, it wants more node data
					if (ent.Value is IDataSourceNode)
					{
						object o = CreateUDType(rep, info.FieldType, ent.Value as IDataSourceNode);
						info.SetValue(obj, o);
					}
					else
						throw new ApplicationException("Sequences in user defined types is not yet supported");
				}
				else
				{
					// An XmlInfoSet for a primitive field is accepted only when empty, and the
					// field is then left unchanged. Enums are parsed from their string name, and
					// other values are assigned as they are, so their runtime type must fit the
					// field.
					if (ent.Value is XmlInfoSet)
					{
						XmlInfoSet xi = ent.Value as XmlInfoSet;
						if (xi.Count > 0)
							throw new ApplicationException("Attempting to set node on primitive type, cannot convert");
					}
					else if (info.FieldType.IsEnum)
						info.SetValue(obj, Enum.Parse(info.FieldType, (string) ent.Value));
					else
						info.SetValue(obj, ent.Value);
				}
			}
		}
		//a param that maps to an object, where the sequence has all the data
		private object CreateUDType(IApplicationRepository rep, System.Type type, IDataSourceSequence input)
		{
			
			if (rep == null)
				throw new ApplicationException("The application repository has not been initialized in the code module");
			
			object objectToCopyA = null;
			// The instance is built with a constructor taking the repository when the type has
			// one, otherwise with its parameterless constructor.
			if (type.GetConstructor(new System.Type[] { typeof(IApplicationRepository) })
				!= null)
				objectToCopyA = Activator.CreateInstance(type, new object[] { rep } );
			else
				objectToCopyA = Activator.CreateInstance(type);


			//if we can pass the node directly, then no copy
			if (objectToCopyA is BaseNode) 
			{
				// A BaseNode type needs exactly one item, which is forwarded as a node to the
				// other overload, leaving the instance just created unused.
				if (input != null && input.Count == 1)
					return CreateUDType(rep, type, input.ItemAt(1) as IDataSourceNode);
				else
					throw new ApplicationException("Method takes a node, sequence expected");
			}

			// Types that import their own data take the whole sequence; others accept only a
			// one-item sequence, handled as a single node.
			ISupportsSaxda aa = objectToCopyA as ISupportsSaxda;

			try
			{
				if (aa != null)
				{
					aa.ImportData(input);
				}
				else
				{
					if (input.Count == 1)
						return CreateUDType(rep, type, input.ItemAt(1) as IDataSourceNode);
					else
						throw new ApplicationException("Sequence initialization not supported on this type");
				}
			}
			catch (Exception e)
			{
				// Any failure in the block, including the unsupported-sequence error raised inside
				// it, is rethrown as an ApplicationException with the inner message appended.
				throw new ApplicationException("Error communicating with business code through the CodeAdapter. The class could not be populated with data. "
					+ e.Message);
			}

			return objectToCopyA;
		}
		//2nd level call from recursive call the top, for parameters of type object
		private object CreateUDType(IApplicationRepository rep, System.Type type, IDataSourceNode input)
		{
			if (rep == null)
				throw new ApplicationException("The application repository has not been initialized in the code module");
			
			object objectToCopyA = null;
			if (type.GetConstructor(new System.Type[] { typeof(IApplicationRepository) })
				!= null)
				objectToCopyA = Activator.CreateInstance(type, new object[] { rep } );
			else
				objectToCopyA = Activator.CreateInstance(type);


			ISupportsSaxda aa = objectToCopyA as ISupportsSaxda;

			try
			{
				if (aa != null)
				{
					// A node without a schema first gets the element schema the new instance
					// exports; this cast assumes the node is an XmlInfoSet. A null input imports
					// an empty XmlInfoSet built from that same exported schema.
					if (input != null)
					{
						if (input.Schema == null)
							((XmlInfoSet) input).ApplySchema( aa.ExportData().Schema.FindElement(aa.ExportData().SchemaElementName));

						aa.ImportData(input);
					}
					else
						aa.ImportData(new XmlInfoSet(aa.ExportData().Schema, aa.ExportData().SchemaElementName));
				}
				else
				{
					// the schema might be different. Let the encapsulating class convert as it sees fit
					CopyNodeIntoType(rep, input, objectToCopyA);
				}
			}
			catch (Exception e)
			{
				throw new ApplicationException("Error communicating with business code through the CodeAdapter. The class could not be populated with data. "
					+ e.Message);
			}

			return objectToCopyA;
		}
		#endregion

		#region IAction Members

		public bool ExpectsContextPath
		{
			get
			{
				// IsNullOrEmpty is used here, whereas ContextPathType only checks for null, so an
				// empty URI gives false here but still a schema lookup there.
				if (string.IsNullOrEmpty(InputSchemaComplexType) || string.IsNullOrEmpty(InputSchemaUri))
					return false;

				return HasPathParam;
			}
		}

		public ComplexType ContextPathType
		{
			get
			{
				if (InputSchemaComplexType == null || InputSchemaUri == null)
					return null;

				string u = InputSchemaUri;
				// This property resolves through Owner.host, while Input resolves through
				// queryHost; a missing schema gives null rather than an error.
				if (Owner.ForceSchemaUri != null)
					u = Owner.ForceSchemaUri;

				Schema s = Owner.host.FindSchema(u);

				if (s == null)
					return null;

				return s.FindElement(InputSchemaComplexType);
			}
		}

		public ActionReturn Execute(IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly)
		{
			object v = null;
			ActionReturn ret = null;
			try
			{
				// RunMethod already turns failures inside the invoked method into an unsuccessful
				// ret, so this catch handles errors raised before invocation, such as an
				// unresolved method or a missing path.
				v = RunMethod(contextSource, contextPath, input, null, ignoreWarnings, validateOnly, out ret);
			}
			catch (Exception ex)
			{
				// Reflection wraps exceptions from the invoked method, so the inner one is
				// examined; an ActionReturn thrown as an exception becomes the result directly.
				if (ex is System.Reflection.TargetInvocationException)
					ex = ex.InnerException;

				if (ex is ActionReturn)
					ret = (ActionReturn) ex;
				else
				{
					// Any other exception becomes a single warning that cannot be ignored, with
					// its message as both title and details.
					ret = new ActionReturn();
					ActionWarning warning = new ActionWarning();
					ret.Successful = false;

					warning.AssociatedException = ex;
					warning.CanBeIgnored = false;
					warning.Details = ex.Message;
					warning.Title = ex.Message;

					ret.AddWarning(warning);
				}

				return ret;
			}

			if (ret != null && !ret.Successful)
				return ret;

			// A successful ret from RunMethod is replaced, so only the returned value carries
			// over, converted to a node through the code schema.
			ret = new ActionReturn();

			if (v != null)
				ret.Data = GetNodeForObject(v);

			ret.Successful = true;

			return ret;
		}
		//For use with above from same project
		private IDataSource GetNodeForObject(object instance)
		{
			return BaseNode.GetNodeForObject(Owner.CodeSchema, instance);
		}

		/// <summary>
		/// Calls GetTypeCache only for its effect; the returned instance and repository are
		/// discarded.
		/// </summary>
		public void Ping()
		{
			IApplicationRepository rep = null;
			Owner.GetTypeCache(Namespace, TypeName, out rep);
		}

		#endregion

		public object RunMethod(IQuerySourceSession contextSource, string contextPath, IDataSource input, object secondParam, string[] ignoreWarnings,
				bool validateOnly, out ActionReturn ret)
		{
			object ret2 = null;
			// The target instance is the object Owner caches for Namespace and TypeName, and rep
			// is the repository used to construct user defined types.
			MethodInfo mi = Owner.Resolve(this);

			if (mi == null)
				throw new ApplicationException("The method " + MethodName + " could not be found");

			IApplicationRepository rep = null;
			object objectToCopy = Owner.GetTypeCache(Namespace, TypeName, out rep);

			ret = new ActionReturn();

			ret.Successful = true;

			if (!FlattenTypeIntoParameters)
			{
				object obj = null;

				ArrayList a = new ArrayList();

				WarningManager warningMan = new WarningManager();

				bool recordInTypeUsed = false;

				ParameterInfo[] pis = mi.GetParameters();

				// Each declared parameter is classified by Owner.GetParameterInfo and gets one
				// argument, in order: a path wrapper, a user defined type built from input, the
				// shared WarningManager, or the input node itself; anything else raises an error.
				foreach (ParameterInfo pi in pis)
				{
					Type t = pi.ParameterType;

					bool isRecordStorageInfo;
					bool isUdType;
					bool isWarningManager;
					//get additional info
					string descOfParam = null;
					string userName = null;
					Owner.GetParameterInfo(pi, out isRecordStorageInfo, out isWarningManager, out isUdType, ref descOfParam, ref userName);

					if (isRecordStorageInfo)
					{
						// The path wrapper is created with its parameterless constructor and needs
						// contextPath, which is why a null path is rejected.
						ICeliumPathWrapper cpw = Activator.CreateInstance(t) as ICeliumPathWrapper;

						if (contextPath == null) 
							throw new ApplicationException("Expected path data to be supplied when invoking action " + Name);

						cpw.SetPath(contextPath);
						a.Add(cpw);
					}
					else if (isUdType)
					{
						// A null input goes to the node overload, which gives types that import
						// their own data an empty record of their own schema.
						if (input == null)
						{
							System.Type objType = t; 
							
							obj = CreateUDType(rep, objType, (IDataSourceNode) input);

							a.Add(obj);
						}
						else if (input is IDataSourceNode)
						{
							System.Type objType = t; 
							
							obj = CreateUDType(rep, objType, (IDataSourceNode) input);

							a.Add(obj);
						}
						else if (input is IDataSourceSequence)
						{
							System.Type objType = t; 
							
							obj = CreateUDType(rep, objType, (IDataSourceSequence) input);

							a.Add(obj);
						}
						
					}
					else if (isWarningManager)
					{
						// The same WarningManager collects warnings raised by the method and
						// carries the caller's ignore list.
						if (ignoreWarnings != null)
							warningMan.IgnoredWarnings.AddRange(ignoreWarnings);

						a.Add(warningMan);
					}
					else if (secondParam != null && !recordInTypeUsed && t == secondParam.GetType())
					{
						recordInTypeUsed = true;
					}
					else if (input is IDataSourceNode)
					{
						a.Add(input);
					}
					else
						throw new ApplicationException("Invalid parameter '" + pi.Name + "' on action method '" + mi.Name + "'");

				}

				// secondParam is appended even when no parameter matched its type.
				if (secondParam != null)
				{
					a.Add(secondParam);
				}

				bool wasIt = true;
				try
				{
					// The permissioning flag is shared state on ActionSender, saved before the
					// call and restored in finally, so a throwing method cannot leave it switched
					// off.
					wasIt = Utility.ActionSender.PermissioningEnabled;

					//throws exception if warning is genned
					Utility.ActionSender.IgnoreSpecificWarnings = ignoreWarnings;

					if (RunAsSystemUser)
						Utility.ActionSender.PermissioningEnabled = false;

					ret2 = mi.Invoke(objectToCopy, a.ToArray());
				}
				catch (Exception e)
				{
					// Failures in the invoked method don't propagate: the inner exception's
					// message becomes a warning and ret is marked unsuccessful.
					Exception e2 = e;
					if (e is TargetInvocationException)
						e2 = ((TargetInvocationException) e).InnerException;
					
					Utility.PreserveStackTrace(e2);
					ret.Successful = false;
					ret.AddWarning(e2.Message, e2.Message, e2);
				}
				finally
				{
					Utility.ActionSender.PermissioningEnabled = wasIt;
				}

				// Warnings the method added without throwing are reported only when
				// SupportsWarnings is set, and they make the run unsuccessful.
				if (SupportsWarnings && warningMan.Warnings.Count > 0)
				{
					ret.AddWarning((ActionWarning[]) warningMan.Warnings.ToArray(typeof (ActionWarning)));
					ret.Successful = false;
				}
			}

			// Only a non-null return is stored; the FieldLayoutService and PrepareNode kinds keep
			// the raw object in UnTypedData, and every other kind is converted to a node.
			if (ret2 != null)
			{
				//the calculators need to return weakly typed values so they return object
				//only the decorators return a node
				if (Type == SelectedMethod.MethodType.FieldLayoutService
					|| Type == SelectedMethod.MethodType.PrepareNode)
					ret.UnTypedData = ret2;
				else
					ret.Data = GetNodeForObject(ret2);
			}

			return ret2;
		}

		public string Description
		{
			get
			{
				return null;
			}
		}

		//query of calc meths now returns sequences

		public bool IsInputSequence
		{
			get
			{
				return false;
			}
		}

		public string Name
		{
			get
			{
				return MethodName;
			}
			// Assignments are ignored; the name always comes from MethodName.
			set
			{
			}
		}

		public ActionWarning[] GetPossibleWarnings()
		{
			return null;
		}

		public ComplexType Input
		{
			get
			{
				if (!HasNodeAsParam)
					return null;

				string u = InputSchemaUri;
				if (Owner.ForceSchemaUri != null)
					u = Owner.ForceSchemaUri;

				Schema s = queryHost.FindSchema(u);

				if (s == null)
					return null;

				return s.FindElement(InputSchemaComplexType);
			}
		}

		public string ThrottleByPathField
		{
			get
			{
				return throttleField;
			}
			set
			{
				throttleField = value;
			}
		}

		public bool Throttle
		{
			get
			{
				return throttle;
			}
			set
			{
				throttle = value;
			}
		}
	}
}
