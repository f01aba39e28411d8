using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Xml.Serialization;
using GenParser.ExpressionEngine;
using Radeo.Utilities;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;


namespace ObleRen.BizScript
{
	//
	// Summary:
	//     Functions that are specific to good old XML
	public partial class QueryExpressions : ISupportsSaxda ,IPathRegistration
	{
		
		
	   
		//
		// Summary:
		//     Functions that are specific to good old XML
		public partial class Functions
		{		   
			


			/// <summary>
			/// Fires the named business event of the record type found at typePath against
			/// contextPath. The warnings the session has been told to ignore are passed along. The
			/// event name may be given with or without double quotes.
			/// </summary>
			public static object FireEventEx(object application, CPathExpression typePath, CPathExpression contextPath,
				string eventType, IDataSourceNode inputData)
			{
				QueryExpressions queryExpressions = (QueryExpressions)application;

				IQuerySourceSession session = queryExpressions.Host.Resolve(((Workspace)queryExpressions.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;

				eventType = Utility.RemoveDoubleQuotes(eventType);

				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);

				CPathExpression expr = typePath;
				Schema.ComplexType cType = expr.GetCType(schema);

				// An unknown record type returns null without firing anything.
				if (cType == null)
				{
					 return null;
				}

				bool isPerformed;

				ActionReturn result = null;
				if (eventType == "Change")
				{
					result = queryExpressions.Host.FireEvent(cType.ChangeEvent, contextPath, inputData, out isPerformed, (string[])queryExpressions.Warnings.IgnoredWarnings.ToArray(typeof(string)));
				}
				else if (eventType == "InlineChange")
				{
					result = queryExpressions.Host.FireEvent(cType.InLineChangeEvent, contextPath, inputData, out isPerformed, 
						(string[])queryExpressions.Warnings.IgnoredWarnings.ToArray(typeof(string)));
				}
				else if (eventType == "Approved")
				{
					result = queryExpressions.Host.FireEvent(cType.ApprovedEvent, contextPath, inputData, out isPerformed, 
						(string[])queryExpressions.Warnings.IgnoredWarnings.ToArray(typeof(string)));
				}
				else if (eventType == "Prepare")
				{
					result = queryExpressions.Host.FireEvent(cType.PrepareEvent, contextPath, inputData, out isPerformed, 
						(string[])queryExpressions.Warnings.IgnoredWarnings.ToArray(typeof(string)));
				}
				else if (eventType == "Submitted")
				{
					result = queryExpressions.Host.FireEvent(cType.SubmittedEvent, contextPath, inputData, out isPerformed, 
						(string[])queryExpressions.Warnings.IgnoredWarnings.ToArray(typeof(string)));
				}
				else if (eventType == "Rejected")
				{
					result = queryExpressions.Host.FireEvent(cType.RejectedEvent, contextPath, inputData, out isPerformed, 
						(string[])queryExpressions.Warnings.IgnoredWarnings.ToArray(typeof(string)));
				}
				else
				{
					// Any event name not listed above is rejected, so result is never null when it
					// is checked below.
					throw new ApplicationException("Unrecognized event: " + eventType);
				}

				// A failed ActionReturn is itself thrown as the exception, so the script sees the
				// event's own error.
				if (!result.Successful)
				{
					throw result;
				}

				// Typed data is preferred. The untyped payload is returned only when no typed data
				// is present.
				if (result.Data == null)
				{
					return result.UnTypedData;
				}
				return result.Data;
			}
			
			//
			// Summary:
			//     Convert a value to a string
			//
			// Parameters:
			//   application:
			//
			//   val:
			//     Item to convert to a string
			public static string ConvertToString(object application, object val)
			{
				if (val != null)
				{
					return val.ToString();
				}
				return "";
			}
			//
			// Summary:
			//     Throws an error when the condition is false
			//
			// Parameters:
			//   application:
			//
			//   b:
			//     Condition to check
			//
			//   error:
			//     Message of the error
			public static void Assert(object application, bool b, string error)
			{
				if (!b)
				{
					throw new ApplicationException(Utility.RemoveDoubleQuotes(error));
				}
			}

			public static string GetCType(object application, object ds)
			{
				if (ds == null)
					return null;

				QueryExpressions queryExpressions = (QueryExpressions)application;

				Workspace host = queryExpressions.Host as Workspace;

				IQuerySourceSession session = host.Resolve(host.ProjConfig.DefaultDatabase) as IQuerySourceSession;

				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);
			

				if (ds is IDataSource)
				{
					return ((IDataSource)ds).SchemaElementName;
				}
				else if (ds is CPathExpression)
				{
					Schema.ComplexType cType = ((CPathExpression) ds).GetCType(schema);

					return cType == null? null : cType.Name;
				}
				else
				{
					return null;
				}
			}


			public static object GetCTypeFTRoute(object application, string typeName)
			{
				QueryExpressions queryExpressions = (QueryExpressions)application;

				Workspace host = queryExpressions.Host as Workspace;

				IQuerySourceSession session = host.Resolve(host.ProjConfig.DefaultDatabase) as IQuerySourceSession;

				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);

				Schema.ComplexType cType = schema.FindElement(Utility.RemoveDoubleQuotes(typeName)) as Schema.ComplexType;

				// cType is not checked for null, so a type name that is not recognized throws
				// here.
				if (!String.IsNullOrEmpty(cType.FTRoute))
				{
					return XmlSequence.FromJSONSequence(cType.FTRoute, null);
				}
				return null;
			}

			public static object GetCTypeFTConfig(object application, string typeName)
			{
				QueryExpressions queryExpressions = (QueryExpressions)application;

				Workspace host = queryExpressions.Host as Workspace;

				IQuerySourceSession session = host.Resolve(host.ProjConfig.DefaultDatabase) as IQuerySourceSession;

				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);

				Schema.ComplexType cType = schema.FindElement(Utility.RemoveDoubleQuotes(typeName)) as Schema.ComplexType;

				if (!String.IsNullOrEmpty(cType.FTConfig))
				{
					return XmlSequence.FromJSON(cType.FTConfig, null);
				}
				return null;
			}

			
			public static bool HasCTypeField(object application, string typeName, string field)
			{
				typeName = Utility.RemoveDoubleQuotes(typeName);
				field = Utility.RemoveDoubleQuotes(field);

				XmlSequence arrTypes = new XmlSequence();

				QueryExpressions queryExpressions = (QueryExpressions)application;

				Workspace host = queryExpressions.Host as Workspace;

				IQuerySourceSession session = host.Resolve(host.ProjConfig.DefaultDatabase) as IQuerySourceSession;

				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);

				Schema.ComplexType cType = schema.FindElement(Utility.RemoveDoubleQuotes(typeName)) as Schema.ComplexType;

				if (cType == null)
				{
					throw new ApplicationException("The type name wasn't recognized");
				}

				return (cType.Fields.Contains(field));
			}

			public static IDataSourceNode GetCTypeFieldDetails(object application, string typeName, string fieldName)
			{
				typeName = Utility.RemoveDoubleQuotes(typeName);
				fieldName = Utility.RemoveDoubleQuotes(fieldName);

				QueryExpressions queryExpressions = (QueryExpressions)application;

				Workspace host = queryExpressions.Host as Workspace;

				IQuerySourceSession session = host.Resolve(host.ProjConfig.DefaultDatabase) as IQuerySourceSession;

				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);

				Schema.ComplexType cType = schema.FindElement(Utility.RemoveDoubleQuotes(typeName)) as Schema.ComplexType;


				if (cType == null)
				{
					throw new ApplicationException("The type name wasn't recognized");
				}

				Schema.ElementField field = cType.FindField(fieldName);

				if (field == null)
				{
					throw new ApplicationException("The field wasn't found");
				}

				XmlInfoSet fieldDetails = new XmlInfoSet();
				fieldDetails["Title"] = field.GetTitle();
				fieldDetails["Name"] = field.Name;
				fieldDetails["Link"] = field.ForeignLink;
				fieldDetails["Type"] = field.IsTypePrimitive ? field.PrimitiveDataType.ToString() : "";
				fieldDetails["SpecialField"] = field.SpecialField.ToString();
				fieldDetails["IsDropdown"] = ((field.Restrictions != null) && 
					(field.Restrictions.Enumeration != null) && 
					(field.Restrictions.Enumeration.Length > 0));
				fieldDetails["IsLink"] = (!String.IsNullOrEmpty(field.ForeignLink));

				// The link type is added only when the foreign link resolves to a record type.
				// Otherwise the entry has no LinkType key.
				if (!String.IsNullOrEmpty(field.ForeignLink))
				{
					CPathExpression path;
					Schema.ComplexType linkType;
					field.GetForeignLinkTable(queryExpressions.Host , session, field.ForeignLink, new Hashtable(),
						out path, out linkType, schema, documentID,
						queryExpressions.ContextPath.ToString(), true, null);
					{
						if (linkType != null)
						{
							fieldDetails["LinkType"] = linkType.Name;
						}
					}
				}
				fieldDetails["Calculated"] = field.IsCalculated;

				fieldDetails["Special"] = field.Special;

				fieldDetails["CType"] = field.ComplexType;

				return fieldDetails;
			}

			public static IDataSourceSequence GetCTypeFields(object application, string typeName)
			{
				typeName = Utility.RemoveDoubleQuotes(typeName);

				XmlSequence arrFields = new XmlSequence();

				QueryExpressions queryExpressions = (QueryExpressions)application;

				Workspace host = queryExpressions.Host as Workspace;

				IQuerySourceSession session = host.Resolve(host.ProjConfig.DefaultDatabase) as IQuerySourceSession;

				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);

				Schema.ComplexType cType = schema.FindElement(Utility.RemoveDoubleQuotes(typeName)) as Schema.ComplexType;
				if (cType == null)
				{
					throw new ApplicationException("The type name wasn't recognized");
				}

                XmlInfoSet flagsForBrowser = new XmlInfoSet();

				// Each field goes through GetCTypeFieldDetails, so it has the same keys as a
				// single lookup, plus FTChecksum.
				foreach (Schema.ElementField field in cType.GetSortedFields())
                {
					XmlInfoSet fieldDetails = (XmlInfoSet)GetCTypeFieldDetails(application, cType.Name, field.Name);

					// Fields without a complex type get just "#". Fields with one get "#" followed
					// by the MD5 hex of their structure, so a change in that structure changes the
					// value.
					string ftIndexChecksum = "#";
					string checksum = "";
					if (!String.IsNullOrEmpty(field.ComplexType))
					{
						//We must pass the complex type structure of the complex field
						//to the indexer, so it can get the structure inside
						Schema.ComplexType cTypeFT = schema.FindElement(Utility.RemoveDoubleQuotes(field.ComplexType)) as Schema.ComplexType;

						if (cTypeFT == null)
						{
							throw new ApplicationException("The type name wasn't recognized");
						}

						XmlInfoSet fieldsForFT = new XmlInfoSet();

						foreach (Schema.ElementField fieldFT in cTypeFT.GetSortedFields())
						{
							fieldsForFT[fieldFT.Name] = fieldFT.PrimitiveDataType.ToString();
						}

						//To be able to detect if any information has changed from the
						//current indexing, we need to add to the structure of the indexer
						//the full text route and the full text configuration in the same type.
						//So, route and configuration are added to the information that is hashed
						string hashContents = fieldDetails.ToString() + "::" + fieldsForFT.ToString();
						Schema.ComplexType cTypeFTParent = (Schema.ComplexType)field.Parent.OwnerSchema.FindElement(field.ComplexType);

						// When only one of route and config is set, the missing one is stored back
						// on the schema type as "" so that the concatenation below is well
						// defined.
						if (!String.IsNullOrEmpty(cTypeFTParent.FTRoute) || !String.IsNullOrEmpty(cTypeFTParent.FTConfig))
						{
							if (cTypeFTParent.FTRoute == null)
								cTypeFTParent.FTRoute = "";

							if (cTypeFTParent.FTConfig == null)
								cTypeFTParent.FTConfig = "";
						}

						// Route and config go first in the hashed text, so a change to either one
						// changes the checksum even when the fields are the same.
						hashContents = cTypeFTParent.FTRoute + cTypeFTParent.FTConfig + hashContents;

						//Now we get the hash of those contents
						using (System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create())
						{
							// The hash is uppercase hex with the dashes removed, 32 characters
							// long.
							checksum = System.BitConverter.ToString(
								md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(hashContents)))
								.Replace("-", string.Empty);
						}
						ftIndexChecksum += checksum;
					}
					fieldDetails["FTChecksum"] = ftIndexChecksum;
					arrFields.Add(fieldDetails);
				}
				return arrFields;
			}

			public static IDataSourceSequence GetCTypeFieldsForNode(object application, ZenriNex.IDataSourceNode node)
			{
                Schema.ComplexType cType = node.Schema.FindElement(node.SchemaElementName) as Schema.ComplexType;
				
				if (cType == null)
				{
					throw new ApplicationException("The type name wasn't recognized");
				}

				XmlInfoSet flagsForBrowser = new XmlInfoSet();

				XmlSequence arrFields = new XmlSequence();
				foreach (Schema.ElementField field in cType.GetSortedFields())
				{
					XmlInfoSet fieldDetails = new XmlInfoSet();
					
					fieldDetails["Title"] = field.GetTitle();
					fieldDetails["Name"] = field.Name;
					fieldDetails["Link"] = field.ForeignLink;
					fieldDetails["Type"] = field.IsTypePrimitive ? field.PrimitiveDataType.ToString() : "";
					fieldDetails["SpecialField"] = field.SpecialField.ToString();

					fieldDetails["Calculated"] = field.IsCalculated;

					fieldDetails["Special"] = field.Special;

					fieldDetails["CType"] = field.ComplexType;

					arrFields.Add(fieldDetails);
				}
				return arrFields;
			}


			//
			// Summary:
			//     Returns the roles avaiable in the system
			//
			// Parameters:
			//   application:
			public static XmlSequence GetRoles(object application)
			{
				QueryExpressions queryExpressions = (QueryExpressions)application;

                Workspace host = queryExpressions.Host as Workspace;

                SecManager mgr = (SecManager)host.GetSecurityManager();

                XmlSequence arrRoles = new XmlSequence();

				// The filtered role list is cached on the security manager after the first call.
				// Later changes to roles will not show here until RoleSequence is cleared.
				if (mgr.RoleSequence != null)
					return mgr.RoleSequence;

				// Worker roles are used when any are defined. Otherwise every role is listed.
				Role[] roles = mgr.Roles.WorkerRoles.Length == 0 ? mgr.Roles.RoleList : mgr.Roles.WorkerRoles;

				foreach (Role role in roles)
				{
					// Roles whose names start with "_" or end in "ONLY" (in any case) are hidden
					// from the list.
					if (!role.Name.StartsWith("_") && !role.Name.ToUpper().EndsWith("ONLY"))
						arrRoles.Add(role.Name);
				}
				mgr.RoleSequence = arrRoles;

				return arrRoles;
			}

			public static bool IsWorkerRole(object application, string roleID)
			{
				QueryExpressions queryExpressions = (QueryExpressions)application;

				Workspace host = queryExpressions.Host as Workspace;

				SecManager mgr = (SecManager)host.GetSecurityManager();

				XmlSequence arrRoles = new XmlSequence();

				// The lookup is cached on the manager the same way as RoleSequence. Unlike
				// GetRoles, it does not leave out "_" or "ONLY" roles.
				if (mgr.WorkerRoleLookup != null)
					return mgr.WorkerRoleLookup.Contains(roleID);

				Hashtable tblRoles = new Hashtable();

				Role[] roles = mgr.Roles.WorkerRoles.Length == 0 ? mgr.Roles.RoleList : mgr.Roles.WorkerRoles;

				foreach (Role role in roles)
				{
					tblRoles[role.Name] = true;
				}
				mgr.WorkerRoleLookup = tblRoles;

				return tblRoles.Contains(roleID);
			}
			//
			// Summary:
			//     Returns the complex types avaiable in the system
			//
			// Parameters:
			//   application:
			public static XmlSequence GetCTypes(object application)
			{
				QueryExpressions queryExpressions = (QueryExpressions)application;

				Workspace host = queryExpressions.Host as Workspace;

				IQuerySourceSession session = host.Resolve(host.ProjConfig.DefaultDatabase) as IQuerySourceSession;

				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);

				XmlSequence arrTypes = new XmlSequence();

				foreach (Schema.ComplexType cType in schema.ElementDefinitions.Values)
				{
					arrTypes.Add(cType.Name);
				}

				return arrTypes;
			}

			public static void SetPath(object application, IDataSourceNode node, CPathExpression path)
			{
				node.Path = path.ToString();
			}

			public static CPathExpression GetPath(object application, object oval)
			{
				if (oval == null)
					return null;

				if (oval is IDataSource)
				{
					return ((IDataSource)oval).Path == null? null :CPathExpression.Compile(((IDataSource)oval).Path);
				}

				string sPath = oval.ToString();
				
				//Always work with strings and always get rid of double quotes for
				//foreign links (since we always process them internally)
				sPath = Utility.RemoveDoubleQuotes(sPath);
				
				//If we are passing a foreign link, then we must extract the ID
				if (Schema.GetForeignLinkFieldPath(sPath) == "")
				{
					//If it's a string, it is already a path
					if (sPath == null)
						return null;
					if (sPath.ToString() == "")
						return null;

					return CPathExpression.Compile(sPath);
				}
				return CPathExpression.Compile(Schema.GetForeignLinkFieldPath(sPath));
			}

			//
			// Summary:
			//     Convert an object into an xml path
			//
			// Parameters:
			//   application:
			//
			//   oval:
			//     Item to convert
			public static CPathExpression GetPathSafe(object application, object oval)
			{
				CPathExpression path = GetPath(application, oval);
				if (path == null)
				{
					// A missing path becomes the root path, so callers always get a path they can
					// use.
					return CPathExpression.Compile("/"); //Empty path
				}
				return path;
			}

			//
			// Summary:
			//     Convert a sequence of simple elements to a sequence of objects with one prop
			//
			// Parameters:
			//   array:
			//     The sequence to convert
			//
			//   field:
			//     The name of the prop to add
			public static XmlSequence ArrayToSequence(XmlSequence array, string field)
			{
				XmlSequence sequence = new XmlSequence();
				foreach (object o in array)
				{
					XmlInfoSet x = new XmlInfoSet();
					x[field] = o;

					sequence.Add(x);
				}
				return sequence;
			}

			//
			// Summary:
			//     Returns the nodes pointint to this node
			//
			// Parameters:
			//   application:
			//
			//   path:
			//     Path of the current item
			//
			//   foreignField:
			//     Name of the field that will point to this item
			public static CPathExpression[] PointersTo(object application, CPathExpression path, CPathExpression typeName, string foreignField)
			{
				QueryExpressions queryExpressions = (QueryExpressions)application;

				Workspace host = queryExpressions.Host as Workspace;

				IQuerySourceSession session = host.Resolve(host.ProjConfig.DefaultDatabase) as IQuerySourceSession;

				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);

				return PointersTo(path, typeName.GetCType(schema), foreignField, host);
			}

			public static CPathExpression[] PointersTo(CPathExpression path, Schema.ComplexType type,
				string foreignField, Workspace wspace)
			{

				IQuerySourceSession session = wspace.Resolve(wspace.ProjConfig.DefaultDatabase) as IQuerySourceSession;
				Schema schema;
				string documentID;

				((ISchemaSource)session).GetQueryResultSchema(out schema, out documentID);

				ZenriNex.QuerySource.QueryRequestDetails rd = new ZenriNex.QuerySource.QueryRequestDetails();
				rd.GetBackLinks = true;
				rd.ForeignTable = type;
				rd.ForeignField = Utility.RemoveDoubleQuotes(foreignField);
				rd.Fields = new ZenriNex.FieldReference[] {new ZenriNex.FieldReference("ID")};

				List<CPathExpression> sequence = new List<CPathExpression>();

				// Only the ID field is requested. The result is the paths of the records whose
				// foreignField links back to path.
				foreach (ZenriNex.IDataSourceNode node in wspace.RunSnapshotQuery(session.StartSession(), path, rd) as ZenriNex.IDataSourceSequence)
				{
					sequence.Add(CPathExpression.Compile(node.Path));
				}

				return sequence.ToArray();
			}

			//
			// Summary:
			//     Retuns a display path of the supplied path
			//
			// Parameters:
			//   application:
			//
			//   val:
			//     Path of the element
			public static string ForeignLinkDisplay(object application, string val)
			{
				return Schema.GetForeignLinkFieldDisplay(val);
			}

			public static string GetDisplay(object application, string val)
			{
				return Schema.GetForeignLinkFieldDisplay(val);
			}

			//
			// Summary:
			//     Returns the string to view the supplied XML path
			//
			// Parameters:
			//   application:
			//
			//   expr:
			//     Path expression
			public static string ViewForeignLink(object application, object expr)
			{
				if (expr == null)
				{
					return "";
				}
				string path = Schema.GetForeignLinkFieldPath(expr.ToString());
				return WebViewServer.WebViewServer.CreateURLForXPath(path.ToString(), true);
			}

		   

			//
			// Summary:
			//     Returns the URL of the supplied path expression
			//
			// Parameters:
			//   application:
			//
			//   expr:
			//     Path expression
			public static string ForeignLinkURL(object application, object expr)
			{
				return ViewForeignLink(application, expr);
			}

			//
			// Summary:
			//     Add days to a DateTime
			//
			// Parameters:
			//   application:
			//
			//   dateTime:
			//     The DateTime
			//
			//   days:
			//     Number of days
			public static DateTime AddDays(object application, DateTime dateTime, double days)
			{
				return dateTime.AddDays(days);
			}
			//
			// Summary:
			//     Adds months to a DateTime
			//
			// Parameters:
			//   application:
			//
			//   dateTime:
			//     The DateTime object
			//
			//   months:
			//     Number of months
			public static DateTime AddMonths(object application, DateTime dateTime, double months)
			{
				// Fractional months are truncated toward zero, so 1.9 adds one month.
				return dateTime.AddMonths((int)months);
			}
			//
			// Summary:
			//     Adds minutes to a DateTime
			//
			// Parameters:
			//   application:
			//
			//   dateTime:
			//     DateTime object
			//
			//   mins:
			//     Number of minutes
			public static DateTime AddMinutes(object application, DateTime dateTime, double mins)
			{
				// The minutes are truncated to a whole number, unlike AddDays, which keeps
				// fractions.
				return dateTime.AddMinutes((int)mins);
			}
			//
			// Summary:
			//     Add hours to a DateTime
			//
			// Parameters:
			//   application:
			//
			//   dateTime:
			//     DateTime
			//
			//   mins:
			//     Number of hours
			public static DateTime AddHours(object application, DateTime dateTime, double mins)
			{
				return dateTime.AddHours((int)mins);
			}
			//
			// Summary:
			//     Add seconds to a DateTime
			//
			// Parameters:
			//   application:
			// 
			//   dateTime:
			//     DateTime
			//
			//   secs:
			//     Number of seconds
			public static DateTime AddSeconds(object application, DateTime dateTime, double secs)
			{
				return dateTime.AddSeconds((int)secs);
			}
			//
			// Summary:
			//     Returns the current date
			//
			// Parameters:
			//   application:
			public static DateTime Today(object application)
			{
				return DateTime.Now.Date;
			}
			//
			// Summary:
			//     Returns the last day of the supplied month
			//
			// Parameters:
			//   application:
			//
			//   date:
			//     The DateTime object
			public static DateTime LastDayOfMonth(object application, DateTime date)
			{
				// Moves to the 1st of the month, adds one month and steps back one day. Example:
				// 15 February 2024 gives 1 March 2024, then 29 February 2024.
				return AddDays(application, AddMonths(application, SetDayOfMonth(application, date, 1), 1), -1);
			}
			//
			// Summary:
			//     Returns the current time as DateTime
			//
			// Parameters:
			//   application:
			public static DateTime UtcNow(object application)
			{
				return DateTime.UtcNow;
			}

			//
			// Summary:
			//     Returns only the date part of a DateTimeValue, leaving the time as 00:00
			//
			// Parameters:
			//   application:
			//
			//   date:
			//     DateTime to extract the date
			public static DateTime DateOnly(object application, DateTime date)
			{
				return date.Date;
			}

			//
			// Summary:
			//     Writes a debug trace message
			//
			// Parameters:
			//   application:
			//
			//   trace:
			public static void DebugLog(object application, object trace)
			{
				QueryExpressions queryExpressions = (QueryExpressions)application;

				queryExpressions.Host.DebugTrace("Script", Utility.RemoveDoubleQuotes(trace.ToString()));
			}

			//
			// Summary:
			//     Adds a column to a layout
			//
			// Parameters:
			//   application:
			//
			//   layout:
			//
			//   field:
			//
			//   title:
			//
			//   group:
			public static SelectedColumn[] AddLayout(object application, SelectedColumn[] layout, string field, string title, string group)
			{
				SelectedColumn clm = new SelectedColumn();
				clm.ColumnName = Utility.RemoveDoubleQuotes(field);
				clm.GroupID = Utility.RemoveDoubleQuotes(group);
				// The group text is used both as the group ID and as the group title.
				clm.GroupTitle = Utility.RemoveDoubleQuotes(group);
				clm.Title = Utility.RemoveDoubleQuotes(title);


				// A new array is returned. The layout that was passed in is not changed, and a
				// null layout starts an empty one.
				List<SelectedColumn> arrClm = layout == null? new List<SelectedColumn>():new List<SelectedColumn>(layout);

				arrClm.Add(clm);

				return arrClm.ToArray();
			}

			public static bool IsHoliday(object application, string selectedHolidaySchedule, DateTime date, bool includeWeekends)
			{
				IQueryEngineHost queryEngineHost = application as IQueryEngineHost;

				if (queryEngineHost == null)
				{
					 
					QueryExpressions queryExpressions = (QueryExpressions)application;
					queryEngineHost = queryExpressions.Host;
				}

				IDataSourceNode nd;

				// A foreign link to a holiday schedule is reduced to the schedule's path before
				// the query.
				if (ZenriNex.Schema.GetForeignLinkFieldPath(selectedHolidaySchedule) != null)
				{
					selectedHolidaySchedule = ZenriNex.Schema.GetForeignLinkFieldPath(selectedHolidaySchedule);
				}
				date = date.Date;

				//Weekends are counted as holidays when requested
				if (includeWeekends)
				{
					if (date.DayOfWeek == DayOfWeek.Saturday ||
						date.DayOfWeek == DayOfWeek.Sunday)
					{
						return true;
					}
				}

				if (String.IsNullOrEmpty(selectedHolidaySchedule))
				{
					return false;
				}

				// The date is written in the current culture's default format. It is a holiday
				// only if that text matches a Schedule entry's Date.
				nd = queryEngineHost.RunSnapshotQuery(
					(queryEngineHost.Resolve(((Workspace)queryEngineHost).ProjConfig.DefaultDatabase) as 
						IQuerySourceSession).StartSession(), 
					CPathExpression.Compile(selectedHolidaySchedule + "/Schedule[Date=\"" +
					date.Date.ToString() + "\"]"), (QuerySource.QueryRequestDetails)null) as IDataSourceNode;

				if (nd == null)
				{
					return false;
				}
				return true;
			}

			//
			// Summary:
			//     Gets a DateTime representing the maximum value of a date
			//
			// Parameters:
			//   application:
			public static DateTime MaxDate(object application)
			{
				return DateTime.MaxValue;
			}
			//
			// Summary:
			//     Gets a DateTime representing the minimum value of a date
			//
			// Parameters:
			//   application:
			public static DateTime MinDate(object application)
			{
				return DateTime.MinValue;
			}
			//
			// Summary:
			//     Gets the null value of a Saxda DateTime
			//
			// Parameters:
			//   application:
			public static DateTime NullDate(object application)
			{
				return Utility.NullDate;
			}
			//
			// Summary:
			//     Gets the year of a DateTime object
			//
			// Parameters:
			//   application:
			//
			//   expr:
			//     The DateTime object
			public static int Year(object application, object expr)
			{
				return GetDate(application, expr).Year;
			}
			//
			// Summary:
			//     Gets the month of a DateTime object
			//
			// Parameters:
			//   application:
			//
			//   expr:
			//     The DateTime object
			public static int Month(object application, object expr)
			{
				return GetDate(application, expr).Month;
			}
			//
			// Summary:
			//     Gets the day of a DateTime object
			//
			// Parameters:
			//   application:
			//
			//   expr:
			//     The DateTime object
			public static int Day(object application, object expr)
			{
				return GetDate(application, expr).Day;
			}
			//
			// Summary:
			//     Gets the numerical value of a day of the week
			//
			// Parameters:
			//   application:
			//
			//   expr:
			//     The DateTime object
			public static int DayOfWeekAsNumber(object application, object expr)
			{
				return (int)GetDate(application, expr).DayOfWeek;
			}

			//
			// Summary:
			//     Prorates an amount through the supplied day of the month
			//
			// Parameters:
			//   application:
			//
			//   amount:
			//     Amount to prorate
			//
			//   date:
			//     DateTime
			public static double ProrateToEndOfMonth(object application, double amount, object date)
			{
				// The amount is scaled by the days left from this moment to the last day of the
				// month, counting the time of day. Example: 300 on 10 June at 00:00 gives 300 / 30
				// * 20 = 200. The last day itself gives 0.
				DateTime dt = GetDate(application, date);

				//Get the number of days in a month
				int month = dt.Month;
				month++;
				int year = dt.Year;
				// December rolls over to January of the next year, because there is no month 13 to
				// build a date from.
				if (month == 13)
				{
					month = 1;
					year++;
				}
				DateTime nextMonth = new DateTime(year, month, 1);
				nextMonth = nextMonth.AddDays(-1);

				double days = (nextMonth - dt).TotalDays;
				// The divisor is the day number of the month's last day, which equals the number
				// of days in the month.
				amount /= nextMonth.Day;
				amount *= days;
				return amount;
			}

			/// <summary>
			/// The result is signed (the second date minus the first) and counts calendar days
			/// only. Times are dropped, so 23:00 to 01:00 on the next day counts as 1.
			/// </summary>
			public static int DaysBetween(object application, object odate1, object odate2)
			{
				DateTime date1 = GetDate(application, odate1);
				DateTime date2 = GetDate(application, odate2);

				// If either date is the null date the result is 0, so an unset date never produces
				// a huge span.
				if ((date1 == Utility.NullDate) || (date2 == Utility.NullDate))
				{
					return 0;
				}
				else
				{
					return (int)(date2.Date - date1.Date).TotalDays;
				}
			}

			/// <summary>
			/// Counts business hours (09:00-17:00 on Monday to Friday) between two moments, in
			/// either order. Holidays are not considered. Example: Friday 16:00 to Monday 10:00
			/// gives 1h on Friday, 0 for the weekend and 1h on Monday, so 2 hours.
			/// </summary>
			public static double WorkHoursBetween(object application, DateTime start, DateTime stop)
			{
				if (start == stop)
				{
					return 0;
				}
				// Swapping makes the result symmetric, so it is never negative.
				if (start > stop)
				{
					DateTime ds = start;
					start = stop;
					stop = ds;
				}

				// The first day's window comes from the earlier moment and the last day's window
				// from the later one, so the loop below covers only the whole days in between.
				DateTime startOfBusiness = StartOfBusiness(start);
				DateTime closeOfBusiness = CloseOfBusiness(start);

				//Adjust the start dateime to be within business hours
				//  (09:00 - 17:00)
				if (start < startOfBusiness)
				{
					start = startOfBusiness;
				}

				if (start > closeOfBusiness)
				{
					start = closeOfBusiness;
				}

				// This is measured after clamping, so a start after 17:00 gives zero hours for the
				// first day and a start before 09:00 gives a full 8 hours.
				TimeSpan firstDay = closeOfBusiness - start;
				bool firstWorksWeekday = true;

				// A weekend start contributes nothing, whatever its time of day.
				if (!IsWorkday(start))
				{
					firstWorksWeekday = false;
					firstDay = new TimeSpan(0);
				}

				DateTime startOfBusiness2 = StartOfBusiness(stop);
				DateTime closeOfBusiness2 = CloseOfBusiness(stop);

				//Adjust the stop dateime to be within business hours
				//  (09:00 - 17:00)
				if (stop < startOfBusiness2)
				{
					stop = startOfBusiness2;
				}
				if (stop > closeOfBusiness2)
				{
					stop = closeOfBusiness2;
				}

				TimeSpan lastDay = stop - startOfBusiness2;

				if (!IsWorkday(stop))
				{
					lastDay = new TimeSpan(0);
				}

				// On a single day both ends are clamped to the same window, so the span is at most
				// 8 hours. Only the start day's weekday flag is checked, because the start and the
				// stop are the same date.
				if (start.Date == stop.Date)
				{//Done at this point, if it's in the same dates
					if (!firstWorksWeekday)
					{
						return 0d; //0 hours elapsed (weekend)
					}
					else
					{
						return (stop - start).TotalHours;
					}

				}

				TimeSpan workingHours = new TimeSpan(0);
				// This is always 8 hours, because both bounds are built by StartOfBusiness and
				// CloseOfBusiness.
				TimeSpan dayHours = closeOfBusiness - startOfBusiness;

				//Work the total hours, day by day
				for (DateTime i = startOfBusiness.AddDays(1); i < startOfBusiness2; i = i.AddDays(1))
				{
					if (IsWorkday(i))
					{
						workingHours += dayHours;
					}
				}

				return (firstDay + lastDay + workingHours).TotalHours;
			}

			public static bool IsWorkday(DateTime date)
			{
				if (date.DayOfWeek == DayOfWeek.Saturday ||
										date.DayOfWeek == DayOfWeek.Sunday)
				{
					return false;
				}
				return true;
			}

			public static DateTime StartOfBusiness(DateTime date)
			{
				return new DateTime(date.Year, date.Month, date.Day, 9, 0, 0);
			}

			public static DateTime CloseOfBusiness(DateTime date)
			{
				return new DateTime(date.Year, date.Month, date.Day, 17, 0, 0);
			}

			/// <summary>
			/// Counts Monday to Friday days from the first date up to but not including the second.
			/// The result is 0 if the dates are reversed or unset. Example: Monday to the following
			/// Monday gives 5.
			/// </summary>
			public static int WorkDaysBetween(object application, object odate1, object odate2)
			{
				DateTime date1 = GetDate(application, odate1);
				DateTime date2 = GetDate(application, odate2);

				if ((date1 == Utility.NullDate) || (date2 == Utility.NullDate))
				{
					return 0;
				}

				if (date1 > date2)
				{
					return 0;
				}

				int result = 0;
				// Times are kept, so a start later in the day than the stop still counts that
				// final weekday once.
				while (date1 < date2)
				{
					if (date1.DayOfWeek != DayOfWeek.Saturday &&
						date1.DayOfWeek != DayOfWeek.Sunday)
					{
						result++;
					}
					date1 = date1.AddDays(1);
				}
				return result;
			}

			public static int MonthsBetween(object application, object odate1, object odate2)
			{
				DateTime date1 = GetDate(application, odate1);
				DateTime date2 = GetDate(application, odate2);

				if ((date1 == Utility.NullDate) || (date2 == Utility.NullDate))
				{
					return 0;
				}
				else
				{
					// Only the year and month parts are compared, and the sign is dropped.
					// Example: 31 January to 1 February gives 1, and 1 January to 31 January gives
					// 0.
					int months = (date1.Year - date2.Year) * 12 + date1.Month - date2.Month;
					if (months < 0)
					{
						months = -months;
					}
					return months;
				}
			}
			//
			// Summary:
			//     Returns the amount of seconds between two dates
			//
			// Parameters:
			//   application:
			//
			//   odate1:
			//     Start date
			//
			//   odate2:
			//     End date
			public static double SecondsBetween(object application, object odate1, object odate2)
			{
				DateTime date1 = GetDate(application, odate1);
				DateTime date2 = GetDate(application, odate2);

				if ((date1 == Utility.NullDate) || (date2 == Utility.NullDate))
				{
					return 0;
				}
				else
				{
					return (date2 - date1).TotalSeconds;
				}
			}

			/// <summary>
			/// This returns milliseconds, the same value as MSecondsBetween, and not DateTime
			/// ticks.
			/// </summary>
			public static double TicksBetween(object application, object odate1, object odate2)
			{
				return MSecondsBetween(application, odate1, odate2);
			}

			public static double MSecondsBetween(object application, object odate1, object odate2)
			{
				DateTime date1 = GetDate(application, odate1);
				DateTime date2 = GetDate(application, odate2);

				if ((date1 == Utility.NullDate) || (date2 == Utility.NullDate))
				{
					return 0;
				}
				else
				{
					return (date2 - date1).TotalMilliseconds;
				}
			}

			public static double Hour(object application, object odate1)
			{
				DateTime date1 = GetDate(application, odate1);
				return date1.Hour;
			}

			//
			// Summary:
			//     Checks to see if a time string is valid
			//
			// Parameters:
			//   application:
			//
			//   time:
			//     Time value
			public static bool ValidateTime(object application, string time)
			{
				try
				{
					time = Utility.RemoveDoubleQuotes(time);
					// A 12-hour time such as "13:00 PM" or "2:00 PM" with a leading 2 is rejected
					// before parsing. Only hours 10, 11 and 12 may begin with '1' when followed by
					// a digit.
					if ((time.ToUpper().EndsWith("M")) && (time.Length > 2) && Char.IsDigit(time[1]))
					{
						if ((time[0] == '2') || ((time[0] == '1') && (time[1] != '0') && (time[1] != '1') && (time[1] != '2')))
						{
							throw new ApplicationException("The format of the time is invalid");
						}
					}
					//Just for the sake of evaluation
					DateTime time2 = SetTime(application, DateTime.Now, time);
					
				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}

			
			public static string FormatHours(object application, object expr, string format)
			{
			   

				// Adding the hours to today's midnight and then subtracting midnight again turns
				// the double into a TimeSpan. Example: 26.5 gives "1d 2h 30m".
				double hours = (double)ZenriNex.Utility.ChangeType(expr, typeof(double));

				DateTime start = DateTime.Now.Date;
				start = start.AddHours(hours);
				TimeSpan ts = start - DateTime.Now.Date;


				// The format argument is never used in the output. The text is always built as
				// days, hours and minutes.
				if (format == null)
				{
					format = "c";
				}

				string str = "";

				if (Math.Truncate(ts.TotalDays) > 0)
				{
					str = Math.Truncate(ts.TotalDays).ToString() + "d ";
				}

				// Minutes appear only when they are nonzero, so 3.0 gives "3h ". Seconds are
				// always dropped.
				return str + ts.Hours.ToString("0") + "h " +
					(ts.Minutes != 0 ? ts.Minutes.ToString("00") + "m" : "");
			}

			//
			// Summary:
			//     Formats a date based on the supplied user format
			//
			// Parameters:
			//   application:
			//
			//   expr:
			//     Date Time to be formated
			//
			//   format:
			//     Format to use
			public static string FormatDate(object application, object expr, string format)
			{
				format = Utility.RemoveDoubleQuotes(format);
				DateTime dt = GetDate(application, expr);
				// An unset date returns "(unset)" before any formatting is applied.
				if (dt == Utility.NullDate)
				{
					return "(unset)";
				}

				// "ddx" gives the day with its English ordinal suffix. 11, 12 and 13 are checked
				// first so they get "th" and not "st", "nd" or "rd".
				if (format == "ddx")
				{
					string sPart2 = "";
					string sDay = dt.Day.ToString();

					if (sDay == "11" || sDay == "12" || sDay == "13")
					{
						sPart2 = "th";
					}
					else if (sDay.EndsWith("1"))
					{
						sPart2 = "st";
					}
					else if (sDay.EndsWith("2"))
					{
						sPart2 = "nd";
					}
					else if (sDay.EndsWith("3"))
					{
						sPart2 = "rd";
					}
					else
					{
						sPart2 = "th";
					}

					return sDay + sPart2;
				}
				
				return dt.ToString(format);
			}

		   
		}
	}
}
