/*
 * Applies one language's translations from a Container/Field file to a live worksheet object
 * graph. The constructor registers the language, then has Compiler build the file into Container
 * objects, resolving types from this module and this class's namespace. ProcessContainer then
 * walks the containers and the objects together. Each container name is a dotted path that steps
 * from the current object to a child object. Each Field names a member whose value becomes a
 * LocalString, with the file's Value added under the current language code.
 */
using AppSharp.XAML;
using static calrora.Splitter.SplitterCtl;
using calrora.Splitter;
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Radeo.Utilities;

namespace ObleRen
{
    public class Localizer
    {
        private string CurrentLanguageName;
        private string CurrentLanguageCode;

        public class Worksheet : Container
        {
            public string Xmlns;
        }
        /// <summary>
        /// Wraps a string so the compiler can build it as an element. The implicit conversion lets
        /// code cast it straight to string, and it needs a non-null instance.
        /// </summary>
        [Serializable]
        public class StringValue
        {
            [XamlLocalizableAttribute]
            public string Value;
            public static implicit operator string(StringValue val)
            {
                return val.Value;
            }
        }
        [Serializable]
        public class BoolValue
        {
            public bool Value;
        }
        /// <summary>
        /// A node of the loaded file. It holds nested containers and fields, and the compiler adds
        /// them one at a time through Add.
        /// </summary>
        public class Container : ISupportsChildAdd
        {
            public class Field
            {
                public StringValue ID;
                [XamlLocalizableAttribute]
                public StringValue Name;
                [XamlLocalizableAttribute]
                public StringValue Value;
                public BoolValue Complete;
                [XamlLocalizableAttribute]
                public StringValue OriginalValue;
            }

            #region ISupportsChildAdd Members

            public void FinishedChildAdd()
            {
            }

            #endregion

            /// <summary>
            /// The compiler adds each child here. Containers and fields go to their lists, and
            /// BoolValue children are ignored. StringValues named ID or Name set those members.
            /// Anything else throws.
            /// </summary>
            public void Add(string id, object child)
            {
                if (child is Container)
                {

                    if (Containers == null)
                        Containers = new ArrayList();
                    Containers.Add(child);
                }
                else if (child is Field)
                {
                    if (Fields == null)
                        Fields = new ArrayList();
                    Fields.Add(child);
                }
                else if (child is BoolValue)
                {
                }
                else if (id == "ID")
                    ID = (StringValue)child;
                else if (id == "Name")
                    Name = (StringValue)child;
                else
                    throw new ApplicationException("Child must be Container or Field");
            }
            /// <summary>
            /// Both lists stay null until a child of their kind is added, so readers have to check
            /// for null.
            /// </summary>
            internal ArrayList Containers, Fields;
            public StringValue ID;
            [XamlLocalizableAttribute]
            public StringValue Name;
            [XamlLocalizableAttribute]
            public StringValue Text;
            public BoolValue Complete;
        }

        /// <summary>
        /// Looks up a public field first, then a public property, by exact name. It returns null
        /// when neither exists.
        /// </summary>
        private MemberInfo FindProperty(object obj, string id)
        {
            FieldInfo fi = obj.GetType().GetField(id);
            if (fi != null)
                return fi;
            PropertyInfo pi = obj.GetType().GetProperty(id);
            if (pi != null)
                return pi;
            return null;
        }

        /// <summary>
        /// The root must be the object matching cont. Its fields are localized first, then each
        /// child container is resolved to a sub-object of root and processed the same way.
        /// </summary>
        private void ProcessContainer(Container cont, object root)
        {
            if (cont.Fields != null)
            {
                foreach (Container.Field field in cont.Fields)
                {
                    MemberInfo fi = FindProperty(root, (string)field.Name);
                    object val = null;
                    if (fi is PropertyInfo)
                    {
                        PropertyInfo pi = (PropertyInfo)fi;
                        val = pi.GetValue(root, new object[0]);
                    }
                    else if (fi is FieldInfo)
                    {
                        FieldInfo pi = (FieldInfo)fi;
                        val = pi.GetValue(root);
                    }
                    else
                        throw new ApplicationException("Unable to find property " + (string)field.Name + " in object " + root.GetType());

                    // An existing LocalString is extended in place. A plain string is wrapped so
                    // its text becomes the base value. A null value starts an empty LocalString.
                    // Any other type is rejected.
                    LocalString ls = null;
                    if (val is LocalString)
                        ls = (LocalString)val;
                    else if (val is string)
                        ls = new LocalString(val.ToString());
                    else if (val == null)
                        ls = new LocalString((string)null);

                    if (ls == null)
                        throw new ApplicationException("Cannot set property " + (string)field.Name + " of object " + root.GetType() + ": Invalid type");

                    // The translation is added under the language code given to the constructor.
                    ls.Add(this.CurrentLanguageCode, (string)field.Value);

                    try
                    {
                        if (fi is FieldInfo)
                            ((FieldInfo)fi).SetValue(root, ls);
                        else
                            ((PropertyInfo)fi).SetValue(root, ls, new object[0]);
                    }
                    catch (Exception)
                    {
                        throw new ApplicationException("Cannot set property " + (string)field.Name + " of object " + root.GetType() + ": The property does not accept LocalString types, it must be object or LocalString.");
                    }
                }
            }

            if (cont.Containers != null)
            {
                foreach (Container cont2 in cont.Containers)
                {
                    // Collapsed names such as "Worksheet.Tabs.Main" are split and followed one
                    // segment at a time. A name ending in "." is kept as a single segment.
                    string[] contTemp = new string[1] { (string) cont2.Name };
                    string fullNameCheck = (string)cont2.Name;
                    if (fullNameCheck.EndsWith(".") == false && fullNameCheck.IndexOf(".") > -1)
                        contTemp = fullNameCheck.Split('.');

                    object origRoot = root;
                    bool continueSkip = false;
                    foreach (string temp in contTemp)
                    {
                        object o2 = root;

                        try
                        {
                            string name = temp;
                            // A segment equal to the current object's type name or object name
                            // does not move, which lets a path start with the object already in
                            // hand.
                            if (name != root.GetType().Name &&
                                name != Compiler.GetObjectName(root))
                            {
                                // Dictionaries are looked up by key, and collections and other
                                // enumerables are searched by GwsFind. Otherwise GwsFindProperty
                                // is tried first, and then every public property and field value
                                // is checked for an object name equal to the segment.
                                if (root is IDictionary)
                                {
                                    IDictionary dic = (IDictionary)root;
                                    o2 = dic[name];
                                    if (o2 == null)
                                        throw new ApplicationException("Cannot find property " + name + " of object " + root.GetType());
                                }
                                else if (root is ICollection)
                                {
                                    o2 = ObjNavigatorMgr.GwsFind((ICollection)root, name);
                                    if (o2 == null)
                                        throw new ApplicationException("Cannot find property " + name + " of object " + root.GetType());
                                }
                                else if (root is IEnumerable)
                                {
                                    o2 = ObjNavigatorMgr.GwsFind((IEnumerable)root, name);
                                    if (o2 == null)
                                        throw new ApplicationException("Cannot find property " + name + " of object " + root.GetType());
                                }
                                else
                                {
                                    bool done;
                                    o2 = ObjNavigatorMgr.GwsFindProperty(name, name, root, out done);
                                    if (!done)
                                    {
                                        ArrayList list = new ArrayList();
                                        foreach (PropertyInfo pi in root.GetType().GetProperties())
                                            list.Add(pi.GetValue(root, new object[0]));
                                        foreach (FieldInfo fi in root.GetType().GetFields())
                                            list.Add(fi.GetValue(root));

                                        foreach (object o in list)
                                        {
                                            if (o != null && Compiler.GetObjectName(o) == name)
                                            {
                                                done = true;
                                                o2 = o;
                                                break;
                                            }
                                        }

                                        if (!done)
                                            throw new ApplicationException("Cannot find property " + name + " of object " + root.GetType());
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure along the path, including the not-found exceptions
                            // thrown above, restores the starting object and skips this whole
                            // container and its subtree.
                            o2 = root;
                            root = origRoot;
                            continueSkip = true;
                            break;
                        }
                        // Only reached when a lookup returns null without throwing, and this error
                        // is not caught.
                        if (o2 == null)
                            throw new ApplicationException("Cannot find property " + temp + " of object " + root.GetType());
                        root = o2;
                    }
                    if (continueSkip == false)
                        ProcessContainer(cont2, root);
                    // Root is reset so the next sibling container is resolved from the same
                    // parent.
                    root = origRoot;
                }
            }
        }

        /// <summary>
        /// The language name and code are registered before the file is loaded. Any load failure,
        /// including in that registration, is rethrown with the file name.
        /// </summary>
        public Localizer(string file, string langName, string langCode, calrora.Splitter.SplitterCtl.Worksheet root)
        {
            this.CurrentLanguageName = langName;
            this.CurrentLanguageCode = langCode;

            object origObj = null;
            try
            {
                Radeo.Utilities.Utility.SupportedLanguages.Add(CurrentLanguageName, CurrentLanguageCode);

                Compiler compiler = new Compiler();
                origObj = null;
                origObj = compiler.Instantiate(file, new Module[] { this.GetType().Module }, new string[] { this.GetType().Namespace + "." + this.GetType().Name }).Object;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Unable to open the language file " + Path.GetFileName(file) + ": " + ex.Message);
            }

            // The built root must be a Container, or this cast throws. Its own Name is set here,
            // and only its children's names are used in the path walk.
            Container cont = (Container)origObj;
            cont.Name = new StringValue();
            cont.Name.Value = "Worksheet";

            ProcessContainer(cont, root);
        }
    }
}
