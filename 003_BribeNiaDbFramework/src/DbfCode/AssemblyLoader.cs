/*
 * Loads a plugin assembly from raw bytes and catalogs its public instance methods marked with
 * DbfMethodAttribute as SelectedMethod entries, grouped by short type name. CompareTo is the entry
 * point: it takes an object array holding the bytes and a SelMethPair list, runs LoadAssembly, and
 * then either keeps the error text or fills the list. Callers read the outcome through ToString
 * for errors and Clone for the list, so CompareTo must run first. Deriving from MarshalByRefObject
 * lets these calls go through a proxy from another application domain.
 */
namespace DbfCode
{
    using ObleRen;
    using ZenriNex;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Lifetime;
    using System.Text;

    public class AssemblyLoader : MarshalByRefObject, IComparable, ICloneable
    {
        private Hashtable loadedAssemblies;
        private object lastRes;
        private string result;

        /// <summary>
        /// Returns the import errors joined by "&lt;br /&gt;", or an empty string when every
        /// attributed method imports; successful entries go into importedData under the type's
        /// short Name.
        /// </summary>
        public string LoadAssembly(byte[] arr, Dictionary<string, List<SelectedMethod>> importedData)
        {
            Assembly assembly = Assembly.Load(arr);
            StringBuilder builder = new StringBuilder();
            CodeAdapter adapter = new CodeAdapter();
            adapter.SetAssembly(assembly);
            foreach (System.Type type in assembly.GetTypes())
            {
                List<SelectedMethod> list = new List<SelectedMethod>();
                // A fresh list is added only when the name is new; an existing entry with the same
                // name keeps its own list.
                if (!importedData.ContainsKey(type.Name))
                {
                    importedData.Add(type.Name, list);
                }
                // Set once any method carries DbfMethodAttribute; a type with none is removed from
                // importedData after its loop.
                bool flag = false;
                foreach (MethodInfo info in type.GetMethods(BindingFlags.Instance | BindingFlags.Public))
                {
                    SelectedMethod item = new SelectedMethod();
                    item.MethodName = info.Name;
                    item.Name = info.Name;
                    // Strips the namespace and its dot, e.g. namespace "A.B" with full name
                    // "A.B.Outer+Inner" gives "Outer+Inner".
                    item.TypeName = type.FullName.Substring(type.Namespace.Length + 1);
                    item.Namespace = type.Namespace;
                    string errors = null;
                    DbfMethodAttribute[] customAttributes = (DbfMethodAttribute[]) info.GetCustomAttributes(typeof(DbfMethodAttribute), true);
                    if (customAttributes.Length != 0)
                    {
                        flag = true;
                        DbfMethodAttribute attribute = customAttributes[0];
                        // Defaults to CLR, so Procedure and any kind not listed below both map to
                        // CLR; Form maps to WebDialog, Server to Web and Handler to
                        // ExternalHandler.
                        SelectedMethod.MethodType cLR = SelectedMethod.MethodType.CLR;
                        if (attribute.Type == DbfMethodTypes.Procedure)
                        {
                            cLR = SelectedMethod.MethodType.CLR;
                        }
                        else if (attribute.Type == DbfMethodTypes.UserControl)
                        {
                            cLR = SelectedMethod.MethodType.UserControl;
                        }
                        else if (attribute.Type == DbfMethodTypes.WinUserControl)
                        {
                            cLR = SelectedMethod.MethodType.WinUserControl;
                        }
                        else if (attribute.Type == DbfMethodTypes.WinForm)
                        {
                            cLR = SelectedMethod.MethodType.WinForm;
                        }
                        else if (attribute.Type == DbfMethodTypes.Form)
                        {
                            cLR = SelectedMethod.MethodType.WebDialog;
                        }
                        else if (attribute.Type == DbfMethodTypes.CFunction)
                        {
                            cLR = SelectedMethod.MethodType.CFunction;
                        }
                        else if (attribute.Type == DbfMethodTypes.Server)
                        {
                            cLR = SelectedMethod.MethodType.Web;
                        }
                        else if (attribute.Type == DbfMethodTypes.Handler)
                        {
                            cLR = SelectedMethod.MethodType.ExternalHandler;
                        }
                        // A failure is recorded in the returned text rather than thrown, so the
                        // remaining methods are still processed.
                        if (adapter.ImportSelectedMethod(ref item, ref errors, cLR))
                        {
                            list.Add(item);
                        }
                        else
                        {
                            builder.Append("The method '" + info.Name + "' in '" + type.Name + "' could not be imported: " + errors + "<br />");
                        }
                    }
                }
                if (!flag)
                {
                    importedData.Remove(type.Name);
                }
            }
            return builder.ToString();
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return null;
        }

        public override string ToString()
        {
            if (this.result != null)
            {
                return this.result;
            }
            return "";
        }

        /// <summary>
        /// Always returns 0. obj must be an object array with the assembly bytes at index 0 and the
        /// list to fill at index 1; on errors the list is left untouched and the text is kept for
        /// ToString.
        /// </summary>
        public int CompareTo(object obj)
        {
            object[] objArray = (object[]) obj;
            byte[] arr = (byte[]) objArray[0];
            List<SelMethPair> list = (List<SelMethPair>) objArray[1];
            Dictionary<string, List<SelectedMethod>> importedData = new Dictionary<string, List<SelectedMethod>>();
            string errors = this.LoadAssembly(arr, importedData);
            if (!string.IsNullOrEmpty(errors))
            {
                this.result = errors;
                return 0;
            }
            SelMethPair.ToList(importedData, list);
            this.lastRes = list;
            return 0;
        }

        /// <summary>
        /// Returns the list stored by the last successful CompareTo, or null if none has succeeded.
        /// </summary>
        public object Clone()
        {
            return this.lastRes;
        }
    }
}
