/*
 * Collects bookmark entries by using reflection to find a loaded assembly that defines
 * AlleRix.BookmarkServices, building one instance of that type with its App object and caching it.
 * It then appends the project configuration's AppBookmarks to whatever that instance returns.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections.Generic;

using ZenriNex;

namespace ObleRen
{
	public class BookmarkHelper
	{

		/// <summary>
		/// Stays null until one full setup succeeds, so each call repeats the assembly search until
		/// then.
		/// </summary>
		object bookmarkHelper = null;

		public BookmarkEntry[] GetBookmarks(IQueryEngineHost host, Schema schema, Workspace.ProjectConfig projConfig)
		{
			if (bookmarkHelper == null)
			{
				Assembly bookmarkHelperAssembly = null;
				StringBuilder foundAssemblies = new StringBuilder();
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					foundAssemblies.Append(assembly.FullName + "; ");
					// Only assemblies whose full name contains AlleRix and that define the service
					// type qualify, and the first match wins.
					if (assembly.FullName.Contains("AlleRix"))
					{
						if (assembly.GetType("AlleRix.BookmarkServices") != null)
						{
							bookmarkHelperAssembly = assembly;
							break;
						}
					}
				}
				if (bookmarkHelperAssembly == null)
				{
					host.DebugTrace("Home Page", "Unable to find AlleRix module");
					host.DebugTrace("Home Page", "Found assemblies: " + foundAssemblies.ToString());
					// With no match, the project's AppBookmarks are not returned either, and the
					// caller gets an empty array.
					return new BookmarkEntry[0];
				}

				Type objClass = bookmarkHelperAssembly.GetType("AlleRix.BookmarkServices");
				object bookmarkHelperBeingCreated = System.Activator.CreateInstance(objClass);

				Type appClass = bookmarkHelperAssembly.GetType("BribeNia.AlleRix.AppObjects");
				object appBeingCreated = System.Activator.CreateInstance(appClass);
				// The App object is initialized with the host and the schema URI before it is
				// assigned to the service's App field. Exceptions here are not caught.
				appClass.GetMethod("InitializeRepository").Invoke(appBeingCreated, new object[] { host, schema.Uri });
				objClass.GetField("App").SetValue(bookmarkHelperBeingCreated, appBeingCreated);

				bookmarkHelper = bookmarkHelperBeingCreated;
			}

			BookmarkEntry[] foundBookmarks = null;
			try
			{
				// Any exception from the service is traced and swallowed, which leaves
				// foundBookmarks null. The result then holds only the project's bookmarks, which
				// always come after the service's.
				foundBookmarks = (BookmarkEntry[])bookmarkHelper.GetType().InvokeMember("GetBookmarks", BindingFlags.InvokeMethod, null, bookmarkHelper, new object[] { });
			}
			catch (Exception e)
			{
				host.DebugTrace("Bookmarks", e.ToString());
			}
			List<BookmarkEntry> totalBookmarks = new List<BookmarkEntry>();
			if (foundBookmarks != null)
			{
				totalBookmarks.AddRange(foundBookmarks);
			}
			if (projConfig.AppBookmarks != null)
			{
				totalBookmarks.AddRange(projConfig.AppBookmarks);
			}
			return totalBookmarks.ToArray();
		}
		object bookmarkLock = new object();

	}
}
