/*
 * Loads every DLL found in a directory into the current application domain and answers that
 * domain's AssemblyResolve requests from the loaded set. CompareTo is the entry point and takes
 * the directory path, so a caller in another domain can trigger loading through a proxy.
 */
namespace DbfCode
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;

    public class AssemblyLoader2 : MarshalByRefObject, IComparable
    {
        private Hashtable loadedAssemblies = new Hashtable();

        public void LoadAssembliesIntoDomain(AppDomain domain, string pathToAssemblies)
        {
            this.loadedAssemblies = new Hashtable();
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(this.CurrentDomain_AssemblyResolve);
            // An empty path skips loading but still registers the handler; a directory with no
            // files at all throws.
            if (pathToAssemblies != "")
            {
                if (Directory.GetFiles(pathToAssemblies).Length == 0)
                {
                    throw new ApplicationException("No modules found");
                }
                foreach (string str in Directory.GetFiles(pathToAssemblies))
                {
                    // Matches any file name ending in DLL, regardless of case.
                    if (!str.ToUpper().EndsWith("DLL"))
                    {
                        continue;
                    }
                    // Failures for one file, including the "Unable to load" exception, are caught
                    // below so the remaining files still load.
                    try
                    {
                        Assembly assembly = null;
                        // Uses UnsafeLoadFrom when the runtime exposes it, found by reflection,
                        // and otherwise falls back to LoadFrom.
                        if (typeof(Assembly).GetMethod("UnsafeLoadFrom") != null)
                        {
                            assembly = (Assembly) typeof(Assembly).GetMethod("UnsafeLoadFrom").Invoke(null, new object[] { str });
                        }
                        else
                        {
                            assembly = Assembly.LoadFrom(str);
                        }
                        if (assembly != null)
                        {
                            this.loadedAssemblies[assembly.FullName] = assembly;
                        }
                        else
                        {
                            throw new ApplicationException("Unable to load " + str);
                        }
                    }
                    catch (BadImageFormatException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Keeps the simple name before the first comma, e.g. "Foo"; the first key containing
            // it as a substring wins, and null is returned when none does.
            string str = args.Name.Split(new char[] { ',' })[0].Trim();
            foreach (string str2 in this.loadedAssemblies.Keys)
            {
                if (str2.Contains(str))
                {
                    return (Assembly) this.loadedAssemblies[str2];
                }
            }
            return null;
        }

        public int CompareTo(object obj)
        {
            this.LoadAssembliesIntoDomain(AppDomain.CurrentDomain, (string) obj);
            return 0;
        }
    }
}
