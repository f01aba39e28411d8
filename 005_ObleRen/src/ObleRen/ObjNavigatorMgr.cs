/*
 * Turns dotted path strings into live objects, one segment at a time. Each segment is matched
 * against a reflected property or field, a help topic ID, a contained object or a collection item.
 * The shorter GwsFind overloads all end in the five-argument form with errors turned on. That form
 * calls GwsFindProperty first for each segment and falls back to GwsFindControl for containers.
 * Paths that start with the system-tray prefix are sent to the tray holder's contained objects
 * instead. A small serializable settings class also lives here.
 */
using System;
using System.Web;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel.Design;

using AppSharp.XAML;
using ZenriNex;

using Radeo.Utilities;


namespace ObleRen
{
	public class ObjNavigatorMgr
	{
		/// <summary>
		/// Paths that begin with this text are resolved against the system tray instead of the
		/// given controls.
		/// </summary>
		public const string SysTrayPrefix = "SysTrayPopUp";

        #region Path resolution
		internal static object GwsFind(ICollection controls, string path)
		{
			return GwsFind (controls, path, "");
		}

		internal static object GwsFind(IEnumerable controls, string path)
		{
			return GwsFind (controls, path, "");
		}

		internal static object GwsFind(ICollection controls, string path, string containerPath)
		{
			IExtendedProperties dummy = null;
			return GwsFind(controls, path, ref dummy, true, containerPath);
		}
		
		internal static object GwsFind(IEnumerable controls, string path, string containerPath)
		{
			IExtendedProperties dummy = null;
			return GwsFind(controls, path, ref dummy, true, containerPath);
		}

		/// <summary>
		/// Walks each dot-separated segment from the given root, trying a public property or field
		/// of that name before a topic ID, a contained object or a collection item. With raiseError
		/// false, a segment that cannot be resolved returns null instead of throwing.
		/// </summary>
		internal static object GwsFind(IEnumerable controls, string path, ref IExtendedProperties ext, bool raiseError, string containerPath)
		{		
			object control = controls;
			// For example, "SysTrayPopUp.Menu" becomes "Menu", since the +1 skips the separator.
			// The rest is resolved against the tray's objects with the default settings, so this
			// call's ext, raiseError and containerPath are not used.
			if (path.StartsWith(SysTrayPrefix))
			{
				// return the system tray icon
				if (path.Length > SysTrayPrefix.Length)
					path = path.Substring(SysTrayPrefix.Length+1);
				else
					path = "";
				return GwsFind(ApplicationManager.SysTrayHolderInstance.Instance.ContainedObjects, path);
			}

			string[] paths = path.Split('.');
			for (int i = 0; i < paths.Length; i ++)
			{
                // curPath is the full path up to and including this segment. With containerPath
                // "Form1." and path "a.b", the second pass gives "Form1.a.b", which GwsFindControl
                // hands to items that track their path.
                string curPath = containerPath + String.Join(".", paths, 0, i + 1);
				bool foundProperty;
                // properties are direct members of the object.
                object ctl = GwsFindProperty(curPath, paths[i], control, out foundProperty);
                // A property or field whose value is null counts as not found here, so containers
                // are still searched by name.
                if (ctl == null)
                {
                    if (control is IHelpTopicContainer)
                    {
                        IHelpTopicContainer cont = (IHelpTopicContainer)control;
                        foreach (HelpTopicItem item in cont.Topics)
                        {
                            if (item.ID == paths[i])
                            {
                                control = item;
                                foundProperty = true;
                                break;
                            }
                        }
                        if (!foundProperty)
                        {
                            if (raiseError)
                                throw new ApplicationException("Unable to resolve " + paths[i] + " of " + path);
                            return null;
                        }
                    }
                    else if (control is IObjectContainer)
                    {
                        // If no child matches, control becomes null. The next segment then finds
                        // nothing, so an unknown name fails one step later, or gives a null result
                        // when it is the last segment.
                        control = GwsFindControl(curPath, paths[i], ((IObjectContainer)control).ContainedObjects);
                    } 
                    else if (control is ICollection)
                    {
                        control = GwsFindControl(curPath, paths[i], (ICollection)control);
                    }
                    else if (!foundProperty)
                    {
                        if (raiseError)
                            throw new ApplicationException("Unable to resolve " + paths[i] + " of " + path);
                        return null;
                    }
                }
                else
                {
                    control = ctl;
                }    
				
				// This is updated at each step, so the caller sees the deepest object on the path
				// that has extended properties.
				if (control is IExtendedProperties)
				{
					ext = (IExtendedProperties)control;
				}
			}
			
			return control;
		}

		/// <summary>
		/// A name of the form "field!key" reads that public field as a dictionary and looks up the
		/// key. For example, "Items!abc" returns Items["abc"], and found tells whether the key
		/// exists. Any other name tries a public property before a public field.
		/// </summary>
		internal static object GwsFindProperty(string path, string name, object ctl, 
            out bool found)
		{
			char complexSeparator = '!';
			if (ctl == null)
            {
				found = false;
				return null;
            }

			if (name.IndexOf(complexSeparator) > -1)
			{
				string[] complexFields = name.Split(complexSeparator);
				string fieldName = complexFields[0]; 
				string indexName = complexFields[1];
				// The object must have a public field with this name.
				ctl = ctl.GetType().GetField(fieldName).GetValue(ctl);
				if (!(ctl is IDictionary))
					throw new ApplicationException("Expected " + fieldName + " of " + path + " to be a dictionary");
				found = ((IDictionary)ctl).Contains(indexName);
				return ((IDictionary)ctl)[indexName];
			}
			else
			{
				PropertyInfo prop = ctl.GetType().GetProperty(name);
				if (prop != null)
				{
					found = true;
					return prop.GetValue(ctl, new object[0]);
				}
				FieldInfo field = ctl.GetType().GetField(name);
				if (field != null)
				{
					found = true;
					return field.GetValue(ctl);
				}
				found = false;
				return null;
			}

		}
		

		/// <summary>
		/// Compares find with each item's name: a control's Name, else the name the XAML compiler
		/// reports, else the item's type name. The first match is returned, and null means there
		/// was no match.
		/// </summary>
		internal static object GwsFindControl(string path, string find, ICollection ctls)
		{
			foreach (object ctl in ctls)
			{
				string name = null;
				if (ctl is System.Windows.Forms.Control)
				{
					name = ((System.Windows.Forms.Control)ctl).Name;
				} 
				else
				{
					name = AppSharp.XAML.Compiler.GetObjectName(ctl);
				}

			
                if (name == null)
                    name = ctl.GetType().Name;
                

				
				if (name == find)
				{
					// Items that track their location receive the path with leading and trailing
					// dots removed, so ".a.b" becomes "a.b".
					if (ctl is IHasPathInterest)
					{
						string p = path;
						p = p.Trim(new char[]{'.'});
						((IHasPathInterest)ctl).WorksheetPath = p;
					}
					return ctl;
				}
			}
			return null;
		}
        #endregion


    }


	/// <summary>
	/// A plain serializable settings holder with no behaviour of its own.
	/// </summary>
	[Serializable]
	public class OutlookImporterConfig
	{
		public string DataSource;
		public string DataPath;
		public bool Merge;
	}



}
