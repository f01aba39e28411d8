/*
 * Turns XAML text or compiled token bytes into object graphs by reflection, and writes objects
 * back out through SaveHelper. ReadTokens produces a Tokenizer, and XamlNode.Parse turns it into a
 * node tree. BuildRoot, Build, Fill, SetMember and AddEntry then walk that tree, creating or
 * filling objects, while Coerce converts attribute text to each member's type. Every Read resets
 * per-document state on the instance: the modules and prefixes to search, the Id map that Ref
 * looks up, the list of created objects, and the document root. After building, three passes run
 * over the created objects in order: FinishedSetup, then DeriveObject, then the mandatory-member
 * check. The type list of each module is cached statically across all compilers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace AppSharp.XAML
{
	/// <summary>
	/// Reads XAML written by SaveHelper (or by hand) back into objects. Element names are type
	/// names, found among the types nested in the parent's type, then under the given namespace
	/// prefixes in the given modules, then anywhere in the modules; a "Class" attribute gives the
	/// type outright. Attributes and child elements named like a member set that member; other
	/// child elements are items of a collection object, children of an ISupportsChildAdd object,
	/// or go to the member its [ChildProperty] names. After reading, each IXAMLItem below the
	/// root gets FinishedSetup with the compiler as service provider, DeriveObject is raised for
	/// each IXamlDerivable with DerivedFrom set, and [Mandatory] members of IHasMandatory objects
	/// are checked.
	/// Text can be compiled to bytes (the tokens in binary form) and read from them again.
	/// </summary>
	public class Compiler : IServiceProvider
	{
		/// <summary>The result of reading a document.</summary>
		public class Tag
		{
			/// <summary>
			/// The built root element's value. Depending on BuildRoot this is the holder itself,
			/// the holder member value the root element built, or a new object.
			/// </summary>
			public object Object;
		}

		/// <summary>What to read: compiled bytes, where to find types, and the document's root for derivations.</summary>
		public class InstantiateParams
		{
			/// <summary>
			/// Always read as compiled tokens, because Instantiate(InstantiateParams) passes binary
			/// as true.
			/// </summary>
			public byte[] buffer;
			public Module[] modules;
			/// <summary>
			/// When set, this goes to DeriveObject handlers as DerivationFixUpItem.Root in place of
			/// the object that was built.
			/// </summary>
			public object root;
			/// <summary>
			/// Each prefix is tried by FindType as a namespace or as an outer class name, joined to
			/// the element name.
			/// </summary>
			public string[] prefixes;
		}

		/// <summary>An object read with DerivedFrom set, and the root of the document it is in.</summary>
		public class DerivationFixUpItem
		{
			public object Root;
			public IXamlDerivable Object;
		}

		public delegate void DeriveObjectHandler(object sender, DerivationFixUpItem fixUp);
		/// <summary>
		/// Raised only when a handler is attached and DerivedFrom is non-empty, and only after
		/// FinishedSetup has run on every created object.
		/// </summary>
		public event DeriveObjectHandler DeriveObject;

		Hashtable services = new Hashtable();
		Module[] modules = new Module[0];
		string[] prefixes = new string[0];
		/// <summary>
		/// Maps Id attribute values to their objects for the current read. A later element with the
		/// same Id overwrites the earlier entry, so a Ref after it gets the later object.
		/// </summary>
		Dictionary<string, object> ids;
		/// <summary>
		/// Every object passed to Register, in the order it happened. Fill registers an object
		/// before its children, so parents come before their descendants. An array is registered
		/// after its items. Text values are never added.
		/// </summary>
		List<object> created;
		object documentRoot;

		public void AddService(Type serviceType, object service)
		{
			services[serviceType] = service;
		}

		/// <summary>
		/// A Hashtable returns null for a missing key. In that case the compiler answers for itself
		/// when it is of the requested type, for example IServiceProvider, so FinishedSetup
		/// handlers can always reach it.
		/// </summary>
		public object GetService(Type serviceType)
		{
			object s = services[serviceType];
			if (s == null && serviceType.IsInstanceOfType(this))
				return this;
			return s;
		}

		/// <summary>A tokenizer that reads XAML text, as Compile and Instantiate use it.</summary>
		public static Tokenizer SetUpNewTokenizer()
		{
			Tokenizer t = new Tokenizer();
			t.XmlMode = true;
			return t;
		}

		/// <summary>The XAML text in compiled (binary token) form.</summary>
		public byte[] Compile(string text)
		{
			// Tokenizes the text in XML mode and serializes the tokens with Tokenizer.Save.
			// Instantiate reads this form back through Tokenizer.Load.
			Tokenizer t = SetUpNewTokenizer();
			t.Read(text);
			MemoryStream ms = new MemoryStream();
			t.Save(ms);
			return ms.ToArray();
		}

		/// <summary>A list of XAML tokens, as a Tokenizer gives them, in compiled form.</summary>
		public byte[] Compile(ArrayList tokens)
		{
			Tokenizer t = new Tokenizer(tokens);
			t.XmlMode = true;
			MemoryStream ms = new MemoryStream();
			t.Save(ms);
			return ms.ToArray();
		}

		/// <summary>Replaces a XAML text file with its compiled form.</summary>
		public static void ConvertFileToBinary(string filename)
		{
			// The file is read as text and then overwritten in place with the compiled bytes.
			byte[] data = new Compiler().Compile(File.ReadAllText(filename));
			File.WriteAllBytes(filename, data);
		}

		static Tokenizer ReadTokens(byte[] data, bool binary)
		{
			Tokenizer t = SetUpNewTokenizer();
			// Setting binary forces a token load. Otherwise IsTokenStream checks the data, so
			// compiled bytes are still read correctly when binary is false. Text is decoded as
			// UTF-8 unless a byte-order mark says otherwise.
			if (binary || Tokenizer.IsTokenStream(data))
				t.Load(new MemoryStream(data));
			else
			{
				using (StreamReader r = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
					t.Read(r.ReadToEnd());
			}
			return t;
		}

		public Tag Instantiate(string filename, Module[] modules, string[] prefixes)
		{
			return Instantiate(false, filename, modules, null, prefixes);
		}

		public Tag Instantiate(string filename, Module[] modules, object holder, string[] prefixes)
		{
			return Instantiate(false, filename, modules, holder, prefixes);
		}

		/// <summary>Reads a XAML file, or with binary a compiled one; holder may receive the root.</summary>
		public Tag Instantiate(bool binary, string filename, Module[] modules, object holder, string[] prefixes)
		{
			return Read(ReadTokens(File.ReadAllBytes(filename), binary), modules, holder, prefixes, null);
		}

		public Tag InstantiateFromStream(byte[] data, Module[] modules, object holder, string[] prefixes)
		{
			return InstantiateFromStream(false, data, modules, holder, prefixes);
		}

		/// <summary>Reads XAML text bytes, or with binary compiled bytes.</summary>
		public Tag InstantiateFromStream(bool binary, byte[] data, Module[] modules, object holder, string[] prefixes)
		{
			return Read(ReadTokens(data, binary), modules, holder, prefixes, null);
		}

		public Tag Instantiate(InstantiateParams parms)
		{
			// Always treats the buffer as compiled, passes no holder, and supplies the caller's
			// root for derivations.
			return Read(ReadTokens(parms.buffer, true), parms.modules, null, parms.prefixes, parms.root);
		}

		Tag Read(Tokenizer tokens, Module[] modules, object holder, string[] prefixes, object root)
		{
			// Overwrites the instance's fields for this document, so one Compiler can be reused
			// for successive reads, but two reads on it at once would share this state.
			this.modules = modules ?? new Module[0];
			this.prefixes = prefixes ?? new string[0];
			ids = new Dictionary<string, object>();
			created = new List<object>();
			documentRoot = root;

			XamlNode node = XamlNode.Parse(tokens);
			object result = BuildRoot(node, holder);
			if (documentRoot == null)
				documentRoot = result;

			// The returned root itself is skipped here; only objects below it get FinishedSetup,
			// with this compiler as the service provider.
			foreach (object o in created)
			{
				if (o is IXAMLItem && !ReferenceEquals(o, result))
					((IXAMLItem)o).FinishedSetup(this);
			}
			foreach (object o in created)
			{
				IXamlDerivable d = o as IXamlDerivable;
				if (d != null && !string.IsNullOrEmpty(d.DerivedFrom) && DeriveObject != null)
				{
					DerivationFixUpItem fix = new DerivationFixUpItem();
					fix.Root = documentRoot;
					fix.Object = d;
					DeriveObject(this, fix);
				}
			}
			// Runs last so that values filled in by DeriveObject handlers count toward the check.
			// The first missing member throws.
			foreach (object o in created)
			{
				if (o is IHasMandatory)
					CheckMandatory(o);
			}

			Tag tag = new Tag();
			tag.Object = result;
			return tag;
		}

		/// <summary>
		/// With a holder, the root element first tries to name a non-text member of the holder: it
		/// builds that value, stores it, and returns it. Failing that, the holder itself is filled
		/// in place when the element's type is unknown or is one the holder is an instance of.
		/// Example: a holder whose class is named Main and a root &lt;Main&gt; resolve through
		/// FindType's own-name match, so the holder is filled. Any other case builds a fresh object
		/// and leaves the holder unchanged.
		/// </summary>
		object BuildRoot(XamlNode node, object holder)
		{
			if (holder != null)
			{
				MemberInfo mi = SaveHelper.FindMember(holder.GetType(), node.Name);
				if (mi != null && !SaveHelper.IsTextType(SaveHelper.MemberType(mi)))
				{
					object val = Build(node, SaveHelper.MemberType(mi), null, holder, true);
					SetValue(mi, holder, val);
					return val;
				}
				string cls = node.GetAttribute("Class");
				// ResolveClass throws for an unknown Class, while FindType returns null, and null
				// leads to filling the holder.
				Type t = cls != null ? ResolveClass(cls) : FindType(node.Name, holder.GetType());
				if (t == null || t.IsInstanceOfType(holder))
					return Fill(node, holder, holder.GetType(), null);
			}
			return Build(node, typeof(object), null, null, true);
		}

		/// <summary>
		/// Only null and "" count as missing. A boxed value type such as an int 0 is never null, so
		/// it always passes.
		/// </summary>
		void CheckMandatory(object o)
		{
			foreach (MemberInfo mi in SaveHelper.GetMembers(o.GetType()))
			{
				if (mi.GetCustomAttributes(typeof(MandatoryAttribute), true).Length == 0)
					continue;
				object v = SaveHelper.GetValue(mi, o);
				if (v == null || (v is string && (string)v == ""))
					throw new ApplicationException("The " + mi.Name + " of " + o.GetType().Name + " must be given");
			}
		}

		/// <summary>
		/// The object an element stands for. declared is the type the place it goes into takes;
		/// existing is the value already there, filled rather than replaced where that is needed.
		/// </summary>
		object Build(XamlNode node, Type declared, object existing, object parent, bool isTypeElement)
		{
			// A Ref element returns the object registered under that Id and creates nothing new;
			// its other attributes are not read. Only Ids already registered can be named, so a
			// Ref that comes before its target element throws.
			string reference = node.GetAttribute("Ref");
			if (reference != null)
			{
				object target;
				if (!ids.TryGetValue(reference, out target))
					throw new ApplicationException("The reference " + reference + " in <" + node.Name + "> names no object read before it");
				return target;
			}
			if (isTypeElement && node.Name == "Null" && node.Attributes.TrueForAll(a => a.Key == "_Key" || a.Key == "_KeyClass"))	// a null dictionary entry keeps its key
				return null;

			// Type choice, in order: an explicit Class; the declared type when the element name is
			// that type's own element name and the type is not abstract; a name lookup in the
			// context of the parent's type (or of the declared type when there is no parent); and,
			// for a member element, the member's declared type.
			Type type = null;
			string cls = node.GetAttribute("Class");
			if (cls != null)
				type = ResolveClass(cls);
			else if (isTypeElement && declared != null && SaveHelper.ElementName(declared) == node.Name && !declared.IsAbstract)
				type = declared;
			else if (isTypeElement)
				type = FindType(node.Name, parent != null ? parent.GetType() : declared);
			else
				type = declared;
			if (type == null)
				throw new ApplicationException("The type of <" + node.Name + "> is unknown");
			// A member declared as object cannot say what it holds, so it is read as a string when
			// it carries a Value attribute or plain text, and otherwise must name a Class.
			if (type == typeof(object) && !isTypeElement)
			{
				// a member of type object holding text
				if (node.GetAttribute("Value") != null || (node.Children.Count == 0 && node.Text != null))
					type = typeof(string);
				else
					throw new ApplicationException("The member <" + node.Name + "> needs a Class attribute");
			}

			if (SaveHelper.IsTextType(type))
			{
				// The Value attribute wins over element text. With neither, "" is coerced, so for
				// example an int member gets 0.
				string text = node.GetAttribute("Value") ?? node.Text ?? "";
				return Coerce(text, type, true);
			}

			// An IRawConfig object gets the raw XML of its children joined together, or its text
			// when it has no children, instead of having members set. An existing instance of the
			// right type is reused.
			if (typeof(IRawConfig).IsAssignableFrom(type))
			{
				IRawConfig raw = (IRawConfig)(existing != null && type.IsInstanceOfType(existing) ? existing : CreateInstance(type));
				Register(node, raw);
				StringBuilder inner = new StringBuilder();
				foreach (XamlNode c in node.Children)
					inner.Append(c.ToXml());
				raw.RawConfig(node.Children.Count == 0 ? (object)node.Text : inner.ToString());
				return raw;
			}

			object obj;
			// Arrays are always built new, with each child built and converted to the element
			// type. The existing value is ignored.
			if (type.IsArray)
			{
				List<object> items = new List<object>();
				Type et = type.GetElementType();
				foreach (XamlNode c in node.Children)
					items.Add(Build(c, et, null, parent, true));
				Array arr = Array.CreateInstance(et, items.Count);
				for (int i = 0; i < items.Count; i++)
					arr.SetValue(ConvertItem(items[i], et), i);
				Register(node, arr);
				return arr;
			}

			// Only reference-type values already in place are reused and filled; value types
			// always start from a new instance.
			if (existing != null && type.IsInstanceOfType(existing) && !type.IsValueType)
				obj = existing;
			else
				obj = CreateInstance(type);
			// A reused list or dictionary is emptied so the document's items replace what it held.
			// For example, a collection whose constructor adds defaults ends up holding only the
			// items read. ISupportsChildAdd lists are not cleared.
			if (obj is IList && !(obj is ISupportsChildAdd))
				((IList)obj).Clear();
			else if (obj is IDictionary)
				((IDictionary)obj).Clear();
			return Fill(node, obj, declared, parent);
		}

		void Register(XamlNode node, object obj)
		{
			string id = node.GetAttribute("Id");
			if (id != null)
				ids[id] = obj;
			created.Add(obj);
		}

		object Fill(XamlNode node, object obj, Type declared, object parent)
		{
			Type type = obj.GetType();
			// Registered before the attributes and children are read, so a Ref in a descendant can
			// already point back to this object.
			Register(node, obj);
			bool boxed = type.IsValueType;

			foreach (KeyValuePair<string, string> a in node.Attributes)
			{
				switch (a.Key)
				{
					case "Class": case "Id": case "Ref": case "_Key": case "_KeyClass": case "xmlns":
						continue;
				}
				if (a.Key.StartsWith("xmlns:"))
					continue;
				// XmlConvert.DecodeName turns escapes such as _x0020_ back into the characters of
				// the member name.
				MemberInfo mi = SaveHelper.FindMember(type, System.Xml.XmlConvert.DecodeName(a.Key));
				if (mi == null)
				{
					// A Value attribute with no matching member is tolerated only on an element
					// without children.
					if (a.Key == "Value" && node.Children.Count == 0)
						continue;
					throw new ApplicationException("The type " + type.Name + " has no member " + a.Key);
				}
				// The text {Null} stores null. SetValue turns null into the default value for a
				// non-nullable value type.
				object val = a.Value == "{Null}" ? null : Coerce(a.Value, SaveHelper.MemberType(mi), true);
				SetValue(mi, obj, val);
			}

			// Text directly inside the element goes to a member named Value, unless a Value
			// attribute has already set it.
			if (node.Children.Count == 0 && node.Text != null)
			{
				MemberInfo content = SaveHelper.FindMember(type, "Value");
				if (content != null && node.GetAttribute("Value") == null)
					SetValue(content, obj, Coerce(node.Text, SaveHelper.MemberType(content), true));
			}

			string childMember = null;
			object[] cp = type.GetCustomAttributes(typeof(ChildProperty), true);
			if (cp.Length > 0)
				childMember = ((ChildProperty)cp[0]).MemberName;

			foreach (XamlNode c in node.Children)
			{
				// Each child is matched first against a member, unless the object is a list or
				// dictionary or the child carries _Key. It then falls through to dictionary entry,
				// list item, ISupportsChildAdd child, and finally the [ChildProperty] collection.
				// Anything still unmatched throws.
				MemberInfo mi = obj is IList || obj is IDictionary ? null : SaveHelper.FindMember(type, System.Xml.XmlConvert.DecodeName(c.Name));
				if (mi != null && c.GetAttribute("_Key") == null)
				{
					SetMember(c, obj, mi);
					continue;
				}
				if (obj is IDictionary)
				{
					AddEntry(c, (IDictionary)obj, SaveHelper.ItemType(type, null), null, obj);
					continue;
				}
				if (obj is IList && !(obj is ISupportsChildAdd))
				{
					((IList)obj).Add(ConvertItem(Build(c, SaveHelper.ItemType(type, null), null, obj, true), SaveHelper.ItemType(type, null)));
					continue;
				}
				if (obj is ISupportsChildAdd)
				{
					object child = Build(c, typeof(object), null, obj, true);
					// The child's key is taken from ID, then Name, then _Key, and finally the
					// element name. Example: <Button Name="ok"> is added as "ok", and a bare
					// <Button> is added as "Button".
					string id = c.GetAttribute("ID") ?? c.GetAttribute("Name") ?? c.GetAttribute("_Key") ?? c.Name;
					((ISupportsChildAdd)obj).Add(id, child);
					continue;
				}
				if (childMember != null)
				{
					MemberInfo cm = SaveHelper.FindMember(type, childMember);
					if (cm != null)
					{
						object coll = SaveHelper.GetValue(cm, obj);
						if (coll == null)
						{
							// When the [ChildProperty] member holds no collection, one is created
							// and stored. An interface-typed member gets an ArrayList.
							coll = CreateInstance(SaveHelper.MemberType(cm).IsInterface ? typeof(ArrayList) : SaveHelper.MemberType(cm));
							SetValue(cm, obj, coll);
						}
						Type it = SaveHelper.ItemType(coll.GetType(), cm);
						((IList)coll).Add(ConvertItem(Build(c, it, null, obj, true), it));
						continue;
					}
				}
				throw new ApplicationException("The type " + type.Name + " has no member " + c.Name);
			}

			// Called once, after every child has been added.
			if (obj is ISupportsChildAdd)
				((ISupportsChildAdd)obj).FinishedChildAdd();
			return obj;
		}

		/// <summary>Sets a member from its element: a collection is filled with the element's items.</summary>
		void SetMember(XamlNode c, object obj, MemberInfo mi)
		{
			// The collection branch below fills the member's existing list or dictionary in place,
			// so read-only collection properties can still be loaded. A new collection is made
			// only when there is none, or when Class names a different type than the one held. An
			// interface type becomes a Hashtable if it is a dictionary type and an ArrayList
			// otherwise.
			Type mtype = SaveHelper.MemberType(mi);
			object current = SaveHelper.GetValue(mi, obj);
			bool canSet = mi is FieldInfo || ((PropertyInfo)mi).CanWrite;
			string cls = c.GetAttribute("Class");
			Type actual = cls != null ? ResolveClass(cls) : mtype;

			if (c.GetAttribute("Ref") == null && !actual.IsArray && (typeof(IList).IsAssignableFrom(actual) || typeof(IDictionary).IsAssignableFrom(actual) || actual.IsInterface && (mtype == typeof(IList) || mtype == typeof(IDictionary)))
				&& !typeof(ISupportsChildAdd).IsAssignableFrom(actual))
			{
				object coll = current;
				if (coll == null || (cls != null && coll.GetType() != actual))
				{
					Type make = actual.IsInterface ? (typeof(IDictionary).IsAssignableFrom(actual) ? typeof(Hashtable) : typeof(ArrayList)) : actual;
					coll = CreateInstance(make);
					SetValue(mi, obj, coll);
				}
				Type it = SaveHelper.ItemType(coll.GetType(), mi);
				// Used for dictionary items that have no _Key: the key is read from this member of
				// the item.
				string keyMember = SaveHelper.KeyMember(mi);
				// Registered before its items are built, so items can Ref the collection.
				Register(c, coll);
				if (coll is IDictionary)
				{
					((IDictionary)coll).Clear();
					foreach (XamlNode item in c.Children)
						AddEntry(item, (IDictionary)coll, it, keyMember, obj);
				}
				else
				{
					((IList)coll).Clear();
					foreach (XamlNode item in c.Children)
						((IList)coll).Add(ConvertItem(Build(item, it, null, obj, true), it));
				}
				if (!canSet && current == null)
					throw new ApplicationException("The member " + mi.Name + " can't be set");
				return;
			}

			// Here the element is a member element, so its type comes from the member unless Class
			// is given. A settable value-type member starts fresh. A read-only member is always
			// handed its current object to fill, and the built value is not stored.
			object val = Build(c, mtype, canSet ? (mtype.IsValueType ? null : current) : current, obj, false);
			if (canSet)
				SetValue(mi, obj, val);
		}

		/// <summary>
		/// Accepts two entry forms. The first is &lt;Entry&gt; with exactly two children: a
		/// &lt;Key&gt; element, whose single child is the key, followed by a second element of any
		/// name, whose single child is the value. The second form is any item with a _Key
		/// attribute, or whose key member gives the key. For a generic dictionary, the key is then
		/// coerced and the value converted to the type arguments. A repeated key overwrites the
		/// earlier value.
		/// </summary>
		void AddEntry(XamlNode item, IDictionary dict, Type itemType, string keyMember, object owner)
		{
			object key, value;
			if (item.Name == "Entry" && item.GetAttribute("Class") == null && item.Children.Count == 2 && item.Children[0].Name == "Key")
			{
				key = Build(item.Children[0].Children[0], typeof(object), null, owner, true);
				value = Build(item.Children[1].Children[0], itemType, null, owner, true);
			}
			else
			{
				value = Build(item, itemType, null, owner, true);
				string k = item.GetAttribute("_Key");
				if (k != null)
				{
					string kc = item.GetAttribute("_KeyClass");
					// _KeyClass types the key text. For example, _Key="5" with
					// _KeyClass="System.Int32" gives the int 5 rather than the string "5".
					key = kc != null ? Coerce(k, ResolveClass(kc), true) : k;
				}
				else if (keyMember != null && value != null)
					key = SaveHelper.KeyOf(value, keyMember);
				else
					throw new ApplicationException("The item <" + item.Name + "> of a dictionary has no key");
			}
			Type[] kv = DictionaryTypes(dict.GetType());
			if (kv != null)
			{
				key = Coerce(key, kv[0], true);
				value = ConvertItem(value, kv[1]);
			}
			dict[key] = value;
		}

		/// <summary>
		/// Returns the key and value types of the first IDictionary&lt;,&gt; the type implements,
		/// or null for a non-generic dictionary.
		/// </summary>
		static Type[] DictionaryTypes(Type t)
		{
			foreach (Type i in t.GetInterfaces())
				if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))
					return i.GetGenericArguments();
			return null;
		}

		/// <summary>
		/// Converts only toward text types or from strings. Any other mismatch returns the item
		/// unchanged and leaves the cast to the collection it is added to.
		/// </summary>
		static object ConvertItem(object item, Type itemType)
		{
			if (item == null || itemType == null || itemType.IsInstanceOfType(item))
				return item;
			if (SaveHelper.IsTextType(itemType) || item is string)
				return Coerce(item, itemType, true);
			return item;
		}

		/// <summary>
		/// A null value for a non-nullable value type is replaced by that type's default instance,
		/// for example 0 for an int member.
		/// </summary>
		static void SetValue(MemberInfo mi, object obj, object val)
		{
			Type t = SaveHelper.MemberType(mi);
			if (val == null && t.IsValueType && Nullable.GetUnderlyingType(t) == null)
				val = Activator.CreateInstance(t);
			if (mi is FieldInfo)
				((FieldInfo)mi).SetValue(obj, val);
			else
				((PropertyInfo)mi).SetValue(obj, val, null);
		}

		/// <summary>
		/// Passing true to Activator.CreateInstance lets types with a non-public parameterless
		/// constructor be created.
		/// </summary>
		static object CreateInstance(Type t)
		{
			if (t.IsInterface || t.IsAbstract)
				throw new ApplicationException("An instance of " + t.Name + " can't be made; the element needs a Class attribute");
			return Activator.CreateInstance(t, true);
		}

		/// <summary>The type a Class attribute names: "Full.Name, Assembly" or "Full.Name".</summary>
		Type ResolveClass(string cls)
		{
			// Tries Type.GetType with the full string first. If that fails, it searches for the
			// part before the comma in each module's assembly, then in every loaded assembly.
			// Unlike FindType it throws rather than returning null. Example: "My.Ns.Item, MyLib"
			// is found by the name "My.Ns.Item" even when MyLib itself cannot be located.
			Type t = Type.GetType(cls, false);
			if (t != null)
				return t;
			int comma = cls.IndexOf(',');
			string name = comma < 0 ? cls.Trim() : cls.Substring(0, comma).Trim();
			foreach (Module m in modules)
			{
				t = m.Assembly.GetType(name, false);
				if (t != null)
					return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name, false);
				if (t != null)
					return t;
			}
			throw new ApplicationException("The class " + cls + " can't be found");
		}

		static readonly string[] systemNamespaces = { "System", "System.Collections", "System.Drawing", "System.Windows.Forms" };

		/// <summary>The type an element name stands for, or null.</summary>
		Type FindType(string name, Type context)
		{
			// Search order: nested types of the context and its base classes, including a match on
			// a class's own name, then outward through the declaring types; then the prefixes in
			// the modules; then any type with this simple name in the modules; then the listed
			// system namespaces; and last a case-insensitive nested match. The first hit wins.
			name = System.Xml.XmlConvert.DecodeName(name);
			for (Type c = context; c != null && c != typeof(object); c = c.DeclaringType)
			{
				for (Type b = c; b != null && b != typeof(object); b = b.BaseType)
				{
					Type nested = b.GetNestedType(name, BindingFlags.Public | BindingFlags.NonPublic);
					if (nested != null)
						return nested;
					if (b.Name == name)
						return b;
				}
			}
			foreach (string p in prefixes)
			{
				foreach (Module m in modules)
				{
					// Example with prefix "A.B" and name "C": tries "A.B.C", then the nested form
					// "A+B+C", then NestedIn.
					Type t = m.Assembly.GetType(p + "." + name, false) ?? m.Assembly.GetType(p.Replace('.', '+') + "+" + name, false) ?? NestedIn(m.Assembly, p, name);
					if (t != null)
						return t;
				}
			}
			foreach (Module m in modules)
			{
				Type found = null;
				foreach (Type t in ModuleTypes(m))
				{
					// Within a module the first public match ends the search. Without one, the
					// last non-public match is kept. The first module that has any match wins.
					if (t.Name == name)
					{
						found = t;
						if (t.IsPublic || t.IsNestedPublic)
							break;
					}
				}
				if (found != null)
					return found;
			}
			foreach (string ns in systemNamespaces)
			{
				foreach (Assembly a in new Assembly[] { typeof(object).Assembly, typeof(Uri).Assembly, typeof(Color).Assembly, typeof(System.Windows.Forms.Control).Assembly })
				{
					Type t = a.GetType(ns + "." + name, false);
					if (t != null)
						return t;
				}
			}
			// Last, a class nested in the context without regard to case (template files write <group>, <template>).
			for (Type c = context; c != null && c != typeof(object); c = c.DeclaringType)
				for (Type b = c; b != null && b != typeof(object); b = b.BaseType)
					if (b.GetNestedType(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase) != null)
						return b.GetNestedType(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
			return null;
		}

		/// <summary>The type nested in the class a prefix names, e.g. prefix "ObleRen.Localizer" and "Container".</summary>
		static Type NestedIn(Assembly a, string prefix, string name)
		{
			// When the prefix is not itself a type, the part after its last dot is looked up as a
			// type nested in the rest. Example: prefix "A.B.C" and name "D" resolve A.B, then its
			// nested C, then D nested in that.
			Type outer = a.GetType(prefix, false);
			if (outer == null)
			{
				int dot = prefix.LastIndexOf('.');
				if (dot > 0)
				{
					Type parent = NestedIn(a, prefix.Substring(0, dot), prefix.Substring(dot + 1));
					outer = parent;
				}
			}
			return outer == null ? null : outer.GetNestedType(name, BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>
		/// Shared by every Compiler and filled once per module, which is why ModuleTypes locks it.
		/// </summary>
		static Dictionary<Module, Type[]> moduleTypes = new Dictionary<Module, Type[]>();

		static Type[] ModuleTypes(Module m)
		{
			lock (moduleTypes)
			{
				Type[] types;
				if (!moduleTypes.TryGetValue(m, out types))
				{
					try
					{
						types = m.GetTypes();
					}
					catch (ReflectionTypeLoadException e)
					{
						// When some types fail to load, the ones that did load are kept and
						// cached, so later lookups in that module never see the failed types.
						List<Type> ok = new List<Type>();
						foreach (Type t in e.Types)
							if (t != null)
								ok.Add(t);
						types = ok.ToArray();
					}
					moduleTypes[m] = types;
				}
				return types;
			}
		}

		/// <summary>
		/// Writes obj as XAML to the file; the root element is named rootName. Returns the
		/// objects written more than once, by their Id.
		/// </summary>
		public static Hashtable Save(object obj, object root, string xmlNamespace, string rootName, Hashtable nameLookup, string filename, Hashtable surrogates)
		{
			return Save(obj, root, xmlNamespace, rootName, nameLookup, filename, surrogates, null);
		}

		public static Hashtable Save(object obj, object root, string xmlNamespace, string rootName, Hashtable nameLookup, string filename, Hashtable surrogates, object[] extra)
		{
			// Writes UTF-8 without a byte-order mark and replaces any existing file.
			using (StreamWriter w = new StreamWriter(filename, false, new UTF8Encoding(false)))
				return Save(obj, root, xmlNamespace, rootName, nameLookup, w, surrogates, true, extra);
		}

		public static Hashtable Save(object obj, object root, string xmlNamespace, string rootName, Hashtable nameLookup, TextWriter writer, Hashtable surrogates, bool optimalOutput, object[] extra)
		{
			SaveHelper h = new SaveHelper();
			return Save(h, true, obj, root, xmlNamespace, rootName, nameLookup, writer, surrogates, optimalOutput);
		}

		/// <summary>Writes obj as XAML with the given helper's settings.</summary>
		public static Hashtable Save(SaveHelper helper, bool declaration, object obj, object root, string xmlNamespace, string rootName, Hashtable nameLookup, TextWriter writer, Hashtable surrogates, bool optimalOutput)
		{
			if (surrogates != null)
				helper.Surrogates = surrogates;
			helper.OptimalOutput = optimalOutput;
			StringBuilder sb = new StringBuilder();
			helper.OutputToXml(null, typeof(object), null, xmlNamespace, rootName, 0, obj, sb, root, nameLookup, !declaration);
			writer.Write(sb.ToString());
			writer.Flush();
			// Returns the caller's lookup table, or a new empty Hashtable when none was given.
			return nameLookup ?? new Hashtable();
		}

		/// <summary>The name that identifies an object (see SaveHelper.GetObjectName), or null.</summary>
		public static string GetObjectName(object obj)
		{
			return SaveHelper.GetObjectName(obj, true, false);
		}

		public static object Coerce(object val, Type type)
		{
			// Text is parsed in the current culture first, with the invariant culture as fallback.
			return Coerce(val, type, false);
		}

		/// <summary>
		/// The value converted to the type: null gives the type's default, text is parsed (in the
		/// invariant culture when asked, else the current one and then the invariant one), and
		/// anything becomes text. Throws FormatException or InvalidCastException when it can't.
		/// </summary>
		public static object Coerce(object val, Type type, bool invariantCulture)
		{
			// Order of cases: object or a null type passes the value through; null or DBNull gives
			// the default; a value already of the type is returned as is; a Nullable is unwrapped;
			// anything becomes text through ToText; text is parsed through FromText. Other values
			// convert by enum, ARGB int to Color, or IConvertible. As a last resort the value is
			// written as invariant text and parsed back.
			if (type == null || type == typeof(object))
				return val;
			if (val == null || val is DBNull)
				return GetDefaultForType(type);
			if (type.IsInstanceOfType(val))
				return val;
			Type u = Nullable.GetUnderlyingType(type);
			if (u != null)
			{
				// Example: a blank string to int? gives null, while "7" goes on to the int case
				// and gives 7.
				if (val is string && ((string)val).Trim() == "")
					return null;
				return Coerce(val, u, invariantCulture);
			}
			CultureInfo culture = invariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;

			if (type == typeof(string))
				return ToText(val, culture);

			if (val is string)
				return FromText((string)val, type, culture, invariantCulture);

			// A number is first converted to the enum's underlying type, so a long 2 works for an
			// enum based on int.
			if (type.IsEnum)
				return Enum.ToObject(type, Convert.ChangeType(val, Enum.GetUnderlyingType(type), culture));
			if (type == typeof(Color) && val is int)
				return Color.FromArgb((int)val);
			if (val is Enum && type.IsPrimitive)
				return Convert.ChangeType(val, type, culture);
			if (val is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
				return Convert.ChangeType(val, type, culture);
			return FromText(ToText(val, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture, true);
		}

		/// <summary>
		/// Chooses text that FromText reads back. A Color is "" when empty, its name when named,
		/// #RRGGBB when opaque, and otherwise "A, R, G, B", so an alpha of 128 on red gives "128,
		/// 255, 0, 0".
		/// </summary>
		static string ToText(object val, CultureInfo culture)
		{
			if (val is Color)
			{
				Color c = (Color)val;
				if (c.IsEmpty)
					return "";
				if (c.IsNamedColor)
					return c.Name;
				return c.A == 255 ? ColorTranslator.ToHtml(c) : c.A + ", " + c.R + ", " + c.G + ", " + c.B;
			}
			if (val is DateTime)
			{
				DateTime d = (DateTime)val;
				// The invariant form drops the time part when it is midnight.
				if (culture == CultureInfo.InvariantCulture)
					return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-ddTHH:mm:ss.FFFFFFF", culture);
				return d.ToString(culture);
			}
			if (val is byte[])
				return Convert.ToBase64String((byte[])val);
			if (val is Type)
				return ((Type)val).FullName + ", " + ((Type)val).Assembly.GetName().Name;
			if (val is bool)
				return (bool)val ? "True" : "False";
			// The R format writes enough digits that parsing the text gives back the same double.
			if (val is double)
				return ((double)val).ToString("R", culture);
			if (val is float)
				return ((float)val).ToString("R", culture);
			if (val is IFormattable)
				return ((IFormattable)val).ToString(null, culture);
			// Value types (and Font) that none of the cases above handled use their TypeConverter,
			// but only a specific one, since the base TypeConverter adds nothing beyond ToString.
			if (!(val is string) && val.GetType().IsValueType || val is Font)
			{
				TypeConverter tc = TypeDescriptor.GetConverter(val.GetType());
				if (tc != null && tc.CanConvertTo(typeof(string)) && tc.GetType() != typeof(TypeConverter))
					return tc.ConvertToString(null, culture, val);
			}
			return val.ToString();
		}

		static object FromText(string s, Type type, CultureInfo culture, bool invariantOnly)
		{
			// Most cases parse the trimmed text, but char, TypeConverter and string-constructor
			// parsing receive the original, untrimmed s.
			string t = s.Trim();
			if (type.IsEnum)
			{
				if (t == "")
					return Activator.CreateInstance(type);
				long n;
				if (long.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
					return Enum.ToObject(type, n);
				// Names are matched case-insensitively, and '|' is accepted as a flag separator,
				// so "Bold|Italic" is read as "Bold,Italic".
				return Enum.Parse(type, t.Replace('|', ','), true);
			}
			if (type == typeof(bool))
			{
				switch (t.ToLowerInvariant())
				{
					// "-1" counts as true and blank counts as false. Any word not listed throws
					// FormatException.
					case "true": case "1": case "yes": case "y": case "on": case "-1": return true;
					case "false": case "0": case "no": case "n": case "off": case "": return false;
				}
				throw new FormatException("'" + s + "' is not a yes/no value");
			}
			if (type == typeof(char))
				return s.Length > 0 ? s[0] : '\0';
			if (type == typeof(Guid))
				return t == "" ? Guid.Empty : new Guid(t);
			if (type == typeof(TimeSpan))
				return t == "" ? TimeSpan.Zero : TimeSpan.Parse(t, CultureInfo.InvariantCulture);
			if (type == typeof(byte[]))
				return Convert.FromBase64String(t);
			if (typeof(Type).IsAssignableFrom(type))
				return FindTypeByName(t);
			if (type == typeof(Color))
			{
				if (t == "")
					return Color.Empty;
				string[] parts = t.Split(',');
				// Three or four comma-separated integers are read as RGB or ARGB, with alpha
				// first. Anything else, such as #RRGGBB or a color name, goes to
				// ColorTranslator.FromHtml.
				if (parts.Length == 4 || parts.Length == 3)
				{
					int[] v = Array.ConvertAll(parts, p => int.Parse(p.Trim(), CultureInfo.InvariantCulture));
					return v.Length == 4 ? Color.FromArgb(v[0], v[1], v[2], v[3]) : Color.FromArgb(v[0], v[1], v[2]);
				}
				return ColorTranslator.FromHtml(t);
			}
			if (type == typeof(DateTime))
			{
				// Blank text gives NullDate, the same value GetDefaultForType returns for
				// DateTime.
				if (t == "")
					return Radeo.Utilities.Utility.NullDate;
				DateTime d;
				// Outside invariant-only mode, the given culture is tried first. The invariant
				// parse is the fallback and throws when it also fails.
				if (!invariantOnly && DateTime.TryParse(t, culture, DateTimeStyles.None, out d))
					return d;
				return DateTime.Parse(t, CultureInfo.InvariantCulture, DateTimeStyles.None);
			}
			// Blank text gives zero. A format error in the given culture is retried in the
			// invariant culture, but only when invariantOnly is false.
			if (type.IsPrimitive || type == typeof(decimal))
			{
				if (t == "")
					return Activator.CreateInstance(type);
				try
				{
					return Convert.ChangeType(t, type, culture);
				}
				catch (FormatException)
				{
					if (invariantOnly)
						throw;
					return Convert.ChangeType(t, type, CultureInfo.InvariantCulture);
				}
			}
			TypeConverter tc = TypeDescriptor.GetConverter(type);
			// Converter parsing always uses the invariant culture, whatever culture was asked for.
			if (tc != null && tc.CanConvertFrom(typeof(string)) && tc.GetType() != typeof(TypeConverter))
				return tc.ConvertFromString(null, CultureInfo.InvariantCulture, s);
			ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(string) });
			if (ci != null)
				return ci.Invoke(new object[] { s });
			throw new InvalidCastException("Text can't be converted to " + type.Name);
		}

		/// <summary>
		/// Works like ResolveClass but searches only the loaded assemblies, not the modules, and
		/// throws TypeLoadException when the type is not found.
		/// </summary>
		static Type FindTypeByName(string name)
		{
			Type t = Type.GetType(name, false);
			if (t != null)
				return t;
			int comma = name.IndexOf(',');
			string n = comma < 0 ? name : name.Substring(0, comma).Trim();
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(n, false);
				if (t != null)
					return t;
			}
			throw new TypeLoadException("The type " + name + " can't be found");
		}

		/// <summary>The value of a type when nothing is given: 0, false, NullDate, "" for text, else null.</summary>
		public static object GetDefaultForType(Type type)
		{
			if (type == null)
				return null;
			if (type == typeof(string))
				return "";
			if (type == typeof(DateTime))
				return Radeo.Utilities.Utility.NullDate;
			// A Nullable type falls through to null rather than to an instance of its underlying
			// type.
			if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
				return Activator.CreateInstance(type);
			return null;
		}

		/// <summary>GetDefaultForType as a C# expression, as generated code writes it.</summary>
		public static string GetDefaultStringForType(Type type)
		{
			if (type == null)
				return "null";
			if (type == typeof(string))
				return "\"\"";
			if (type == typeof(bool))
				return "false";
			if (type == typeof(DateTime))
				return "Radeo.Utilities.Utility.NullDate";
			if (type == typeof(double))
				return "0d";
			if (type == typeof(float))
				return "0f";
			if (type == typeof(decimal))
				return "0m";
			if (type == typeof(long))
				return "0L";
			if (type == typeof(int) || type == typeof(short) || type == typeof(byte) || type == typeof(sbyte) || type == typeof(ushort))
				return "0";
			if (type == typeof(uint))
				return "0U";
			if (type == typeof(ulong))
				return "0UL";
			if (type == typeof(char))
				return "'\\0'";
			if (type == typeof(Guid))
				return "System.Guid.Empty";
			if (type == typeof(TimeSpan))
				return "System.TimeSpan.Zero";
			// Nested type names have '+' replaced by '.' so the result compiles as C#. For
			// example, an enum Mode nested in Outer becomes "(Outer.Mode)0".
			if (type.IsEnum)
				return "(" + type.FullName.Replace('+', '.') + ")0";
			if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
				return "default(" + type.FullName.Replace('+', '.') + ")";
			return "null";
		}
	}
}
