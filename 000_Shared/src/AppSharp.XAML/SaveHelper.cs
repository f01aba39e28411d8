using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace AppSharp.XAML
{
	/// <summary>
	/// Writes an object graph as XAML: an element per object named by its type, members of
	/// text-like types (IsReallyPrimitive, or with a text TypeConverter) as attributes, other
	/// members as child elements named by the member, collection items as child elements of the
	/// member's element, dictionary keys in a "_Key" attribute, a "Class" attribute where the
	/// object's type is not the declared one, and "Id"/"Ref" for an object met more than once.
	/// The Compiler reads it back.
	/// </summary>
	public class SaveHelper
	{
		public enum LocalizableSaveActionType
		{
			/// <summary>Every member is written; a LocalString keeps all its translations.</summary>
			AllResources,
			/// <summary>Only [XamlLocalizable] text, with the names and ids that say where it belongs.</summary>
			FullWithNamedLocalizables
		}

		public LocalizableSaveActionType LocalizableSaveAction = LocalizableSaveActionType.AllResources;
		/// <summary>Leaves out members whose value is their [DefaultValue].</summary>
		public bool OptimalOutput = true;
		/// <summary>Type to ISaveSurrogate type, for values written through a surrogate.</summary>
		public Hashtable Surrogates = new Hashtable();

		XmlDocument doc;
		Dictionary<object, XmlElement> written;
		int nextId;
		object root;

		class RefEq : IEqualityComparer<object>
		{
			public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
			public int GetHashCode(object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}

		/// <summary>
		/// Appends the XAML of obj, as the element elementName, to str. root is the object the
		/// document is for; the other arguments may be null.
		/// </summary>
		public void OutputToXml(object parent, Type declaredType, MemberInfo member, string xmlNamespace, string elementName,
			int indent, object obj, StringBuilder str, object root, Hashtable nameLookup, bool fragment)
		{
			doc = new XmlDocument();
			written = new Dictionary<object, XmlElement>(new RefEq());
			nextId = 1;
			this.root = root ?? obj;
			XmlElement el = doc.CreateElement(string.IsNullOrEmpty(elementName) ? ElementName(obj.GetType()) : elementName);
			doc.AppendChild(el);
			if (!string.IsNullOrEmpty(xmlNamespace) && LocalizableSaveAction != LocalizableSaveActionType.FullWithNamedLocalizables)
				el.SetAttribute("xmlns", xmlNamespace);
			WriteObject(el, parent, obj, declaredType ?? typeof(object), true);

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			settings.OmitXmlDeclaration = fragment;
			using (StringWriter sw = new Utf8StringWriter(str))
			using (XmlWriter w = XmlWriter.Create(sw, settings))
				doc.Save(w);
		}

		class Utf8StringWriter : StringWriter
		{
			public Utf8StringWriter(StringBuilder sb) : base(sb)
			{
			}

			public override Encoding Encoding
			{
				get { return new UTF8Encoding(false); }
			}
		}

		/// <summary>The element name of a type: its name without generic arity.</summary>
		public static string ElementName(Type t)
		{
			string n = t.Name;
			int p = n.IndexOf('`');
			if (p > 0)
				n = n.Substring(0, p);
			if (t.IsArray)
				n = "Array";
			return XmlConvert.EncodeLocalName(n);
		}

		/// <summary>The name written in a Class attribute: full name and assembly name.</summary>
		public static string ClassName(Type t)
		{
			return t.FullName + ", " + t.Assembly.GetName().Name;
		}

		bool Localizing
		{
			get { return LocalizableSaveAction == LocalizableSaveActionType.FullWithNamedLocalizables; }
		}

		void WriteObject(XmlElement el, object parent, object obj, Type declaredType, bool isRoot)
		{
			Type type = obj.GetType();
			if (!type.IsValueType && !(obj is string) && !(obj is Type))
			{
				XmlElement first;
				if (written.TryGetValue(obj, out first))
				{
					string id = first.GetAttribute("Id");
					if (id == "")
					{
						id = (nextId++).ToString();
						first.SetAttribute("Id", id);
					}
					el.SetAttribute("Ref", id);
					return;
				}
				written[obj] = el;
			}

			if ((isRoot || type != declaredType) && !Localizing && !(IsTextType(type) && (type.Namespace == "System" && !type.IsEnum || IsTextType(declaredType) && declaredType != typeof(object))))
				el.SetAttribute("Class", ClassName(type));

			if (IsTextType(type))
			{
				if (!Localizing || isRoot)
					el.SetAttribute("Value", ToText(obj));
				return;
			}

			if (obj is ISerializePrepare)
				((ISerializePrepare)obj).PreSerializePreparation(parent);
			try
			{
				if (obj is Array || (obj is IList && !(obj is ISupportsChildEdit)))
				{
					WriteItems(el, obj, (IEnumerable)obj, ItemType(type, null));
					return;
				}
				if (obj is IDictionary)
				{
					WriteEntries(el, obj, (IDictionary)obj, ItemType(type, null), null);
					return;
				}
				if (obj is LocalString && Localizing)
				{
					el.SetAttribute("Value", ((LocalString)obj).Default ?? "");
					return;
				}

				foreach (MemberInfo mi in GetMembers(type))
				{
					if (obj is ISupportsChildEdit && IsCollectionType(MemberType(mi)))
						continue;
					object val;
					try
					{
						val = GetValue(mi, obj);
					}
					catch (Exception)
					{
						continue;
					}
					if (val == null || val is Delegate)
						continue;
					if (OptimalOutput && (IsDefault(mi, val) || IsTextType(val.GetType()) && EqualsNewInstance(type, mi, val)))
						continue;
					if (!IsFrameworkMemberToWrite(mi, obj))
						continue;
					if (!CanBeRead(val) || (val is System.Windows.Forms.Control && !written.ContainsKey(val) && ((System.Windows.Forms.Control)val).Parent != null && !written.ContainsKey(((System.Windows.Forms.Control)val).Parent)))
						continue;
					Type mtype = MemberType(mi);
					bool asClass = mi.GetCustomAttributes(typeof(SerializeAsClassAttribute), true).Length > 0;
					if (IsTextType(val.GetType()) && !asClass && (val is string || val.GetType() == mtype || val.GetType() == Nullable.GetUnderlyingType(mtype) || val is Type && typeof(Type).IsAssignableFrom(mtype)))
					{
						if (Localizing && !IsLocalizable(mi) && mi.Name != "Name" && mi.Name != "ID")
							continue;
						el.SetAttribute(XmlConvert.EncodeLocalName(mi.Name), ToText(val));
						continue;
					}
					XmlElement child = doc.CreateElement(XmlConvert.EncodeLocalName(mi.Name));
					if (val is IDictionary && !(val is ISupportsChildEdit))
					{
						if (type != typeof(object) && val.GetType() != mtype && !Localizing)
							child.SetAttribute("Class", ClassName(val.GetType()));
						WriteEntries(child, obj, (IDictionary)val, ItemType(val.GetType(), mi), KeyMember(mi));
					}
					else if ((val is IList || val is Array) && !(val is ISupportsChildEdit))
					{
						if (val.GetType() != mtype && !Localizing)
							child.SetAttribute("Class", ClassName(val.GetType()));
						WriteItems(child, obj, (IEnumerable)val, ItemType(val.GetType(), mi));
					}
					else
						WriteObject(child, obj, val, mtype, false);
					if (!Localizing || child.HasChildNodes || child.HasAttributes)
						el.AppendChild(child);
				}

				if (obj is ISupportsChildEdit)
				{
					foreach (IEnumerator en in ((ISupportsChildEdit)obj).GetChildrenEnumerator())
						while (en.MoveNext())
							WriteItem(el, obj, en.Current, typeof(object));
				}
			}
			finally
			{
				if (obj is ISerializePrepare)
					((ISerializePrepare)obj).PostSerialize(parent);
			}
		}

		void WriteItems(XmlElement el, object owner, IEnumerable items, Type itemType)
		{
			foreach (object item in items)
				WriteItem(el, owner, item, itemType);
		}

		XmlElement WriteItem(XmlElement el, object owner, object item, Type itemType)
		{
			XmlElement child = doc.CreateElement(item == null ? "Null" : ElementName(item.GetType()));
			if (item != null)
				WriteObject(child, owner, item, itemType, false);
			el.AppendChild(child);
			return child;
		}

		void WriteEntries(XmlElement el, object owner, IDictionary dict, Type itemType, string keyMember)
		{
			foreach (DictionaryEntry de in dict)
			{
				if (IsTextType(de.Key.GetType()))
				{
					XmlElement child = WriteItem(el, owner, de.Value, itemType);
					if (keyMember != null && de.Value != null && Equals(KeyOf(de.Value, keyMember), de.Key))
						continue;
					child.SetAttribute("_Key", ToText(de.Key));
					if (de.Key.GetType() != typeof(string) && !Localizing)
						child.SetAttribute("_KeyClass", ClassName(de.Key.GetType()));
				}
				else
				{
					XmlElement entry = doc.CreateElement("Entry");
					XmlElement k = doc.CreateElement("Key");
					XmlElement v = doc.CreateElement("Value");
					WriteItem(k, owner, de.Key, typeof(object));
					WriteItem(v, owner, de.Value, itemType);
					entry.AppendChild(k);
					entry.AppendChild(v);
					el.AppendChild(entry);
				}
			}
		}

		internal static object KeyOf(object item, string keyMember)
		{
			MemberInfo mi = FindMember(item.GetType(), keyMember);
			return mi == null ? null : GetValue(mi, item);
		}

		string ToText(object val)
		{
			if (Surrogates != null)
			{
				for (Type t = val.GetType(); t != null; t = t.BaseType)
				{
					Type surrogate = Surrogates[t] as Type;
					if (surrogate == null && val is Type)
						surrogate = Surrogates[typeof(Type)] as Type;
					if (surrogate != null && typeof(ISaveSurrogate).IsAssignableFrom(surrogate))
						return ((ISaveSurrogate)Activator.CreateInstance(surrogate)).ToText(val);
				}
			}
			return (string)Compiler.Coerce(val, typeof(string), true);
		}

		/// <summary>
		/// False for a value the Compiler could not make again: an object of a class without a
		/// parameterless constructor. (A control held by a member whose parent is outside the
		/// document is written only when the document holds it already, as a reference: otherwise
		/// it is a link to a live object outside the document, such as the host, which its owner
		/// finds again when loaded. An unparented control, or one under a control of the document
		/// (a form's store, its container, an entry's edit control), is written.)
		/// </summary>
		static bool CanBeRead(object val)
		{
			Type t = val.GetType();
			if (t.IsValueType || t.IsArray || IsTextType(t))
				return true;
			return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		static bool IsLocalizable(MemberInfo mi)
		{
			return mi.GetCustomAttributes(typeof(Radeo.Utilities.XamlLocalizableAttribute), true).Length > 0;
		}

		static Dictionary<Type, object> newInstances = new Dictionary<Type, object>();

		/// <summary>True when a new object of the type (not a component) has this value in the member already.</summary>
		static bool EqualsNewInstance(Type type, MemberInfo mi, object val)
		{
			object fresh;
			lock (newInstances)
			{
				if (!newInstances.TryGetValue(type, out fresh))
				{
					fresh = null;
					if (!typeof(IComponent).IsAssignableFrom(type) && !type.IsAbstract
						&& type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
					{
						try
						{
							fresh = Activator.CreateInstance(type, true);
						}
						catch (Exception)
						{
						}
					}
					newInstances[type] = fresh;
				}
			}
			if (fresh == null)
				return false;
			try
			{
				return Equals(GetValue(mi, fresh), val);
			}
			catch (Exception)
			{
				return false;
			}
		}

		static bool IsDefault(MemberInfo mi, object val)
		{
			object[] attrs = mi.GetCustomAttributes(typeof(DefaultValueAttribute), true);
			if (attrs.Length == 0)
				return false;
			object def = ((DefaultValueAttribute)attrs[0]).Value;
			return Equals(def, val);
		}

		/// <summary>
		/// Members declared by the framework (Control's, Component's...) are written only when
		/// their designer would write them; a Control's Name always is.
		/// </summary>
		static bool IsFrameworkMemberToWrite(MemberInfo mi, object obj)
		{
			if (!IsFrameworkType(mi.DeclaringType))
				return true;
			if (!(obj is IComponent))
				return false;
			if (mi.Name == "Name" && obj is System.Windows.Forms.Control)
				return true;
			// Under Mono a control reads as hidden while its parent is (a form designed but not
			// shown), where .NET reads the control's own setting: that state is not the design's.
			if (mi.Name == "Visible" && obj is System.Windows.Forms.Control && ((System.Windows.Forms.Control)obj).Parent != null && !((System.Windows.Forms.Control)obj).Parent.Visible)
				return false;
			PropertyDescriptor pd = TypeDescriptor.GetProperties(obj)[mi.Name];
			if (pd == null || !pd.IsBrowsable || pd.IsReadOnly)
				return false;
			if (pd.SerializationVisibility == DesignerSerializationVisibility.Hidden)
				return false;
			try
			{
				return pd.ShouldSerializeValue(obj);
			}
			catch (Exception)
			{
				return false;
			}
		}

		static bool IsFrameworkType(Type t)
		{
			string asm = t.Assembly.GetName().Name;
			return asm == "mscorlib" || asm.StartsWith("System") || asm.StartsWith("Microsoft");
		}

		internal static Type MemberType(MemberInfo mi)
		{
			return mi is FieldInfo ? ((FieldInfo)mi).FieldType : ((PropertyInfo)mi).PropertyType;
		}

		internal static object GetValue(MemberInfo mi, object obj)
		{
			return mi is FieldInfo ? ((FieldInfo)mi).GetValue(obj) : ((PropertyInfo)mi).GetValue(obj, null);
		}

		internal static bool IsCollectionType(Type t)
		{
			return t.IsArray || typeof(IList).IsAssignableFrom(t) || typeof(IDictionary).IsAssignableFrom(t);
		}

		/// <summary>The item type of a collection: ContainsType's, an array's or a generic list's element type, else object.</summary>
		internal static Type ItemType(Type collection, MemberInfo mi)
		{
			if (mi != null)
			{
				object[] attrs = mi.GetCustomAttributes(typeof(ContainsTypeAttribute), true);
				if (attrs.Length > 0)
					return ((ContainsTypeAttribute)attrs[0]).ContainsType;
			}
			object[] cattrs = collection.GetCustomAttributes(typeof(ContainsTypeAttribute), true);
			if (cattrs.Length > 0)
				return ((ContainsTypeAttribute)cattrs[0]).ContainsType;
			if (collection.IsArray)
				return collection.GetElementType();
			foreach (Type i in collection.GetInterfaces())
			{
				if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))
					return i.GetGenericArguments()[1];
			}
			foreach (Type i in collection.GetInterfaces())
			{
				if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
					return i.GetGenericArguments()[0];
			}
			return typeof(object);
		}

		internal static string KeyMember(MemberInfo mi)
		{
			if (mi == null)
				return null;
			object[] attrs = mi.GetCustomAttributes(typeof(ContainsTypeAttribute), true);
			return attrs.Length > 0 ? ((ContainsTypeAttribute)attrs[0]).KeyField : null;
		}

		static Dictionary<Type, MemberInfo[]> memberCache = new Dictionary<Type, MemberInfo[]>();

		/// <summary>The members of a type that are written and read, in declaration order.</summary>
		internal static MemberInfo[] GetMembers(Type type)
		{
			lock (memberCache)
			{
				MemberInfo[] ret;
				if (memberCache.TryGetValue(type, out ret))
					return ret;
				List<MemberInfo> list = new List<MemberInfo>();
				HashSet<string> names = new HashSet<string>();
				// most derived first, so a member hidden with "new" is taken once
				foreach (MemberInfo mi in type.GetMembers(BindingFlags.Public | BindingFlags.Instance))
				{
					if ((mi is FieldInfo || mi is PropertyInfo) && ShouldSerializeMember(mi) && names.Add(mi.Name))
						list.Add(mi);
				}
				list.Sort(delegate (MemberInfo a, MemberInfo b)
				{
					int da = Depth(a.DeclaringType), db = Depth(b.DeclaringType);
					if (da != db)
						return da.CompareTo(db);
					if (a is FieldInfo != b is FieldInfo)
						return a is FieldInfo ? -1 : 1;
					return a.MetadataToken.CompareTo(b.MetadataToken);
				});
				ret = list.ToArray();
				memberCache[type] = ret;
				return ret;
			}
		}

		static int Depth(Type t)
		{
			int d = 0;
			for (; t != null; t = t.BaseType)
				d++;
			return d;
		}

		/// <summary>
		/// True for a public instance field that is not read-only, or a public instance property
		/// with a public getter and setter and no index, unless marked [PropertyNonSerialized],
		/// [NonSerialized], [XmlIgnore] or [DesignerSerializationVisibility(Hidden)].
		/// </summary>
		public static bool ShouldSerializeMember(MemberInfo mi)
		{
			if (mi is FieldInfo)
			{
				FieldInfo fi = (FieldInfo)mi;
				if (!fi.IsPublic || fi.IsStatic || fi.IsInitOnly || fi.IsLiteral || fi.IsNotSerialized)
					return false;
			}
			else if (mi is PropertyInfo)
			{
				PropertyInfo pi = (PropertyInfo)mi;
				MethodInfo get = pi.GetGetMethod(), set = pi.GetSetMethod();
				if (get == null || set == null || get.IsStatic || pi.GetIndexParameters().Length > 0)
					return false;
			}
			else
				return false;
			if (mi.GetCustomAttributes(typeof(PropertyNonSerializedAttribute), true).Length > 0)
				return false;
			if (mi.GetCustomAttributes(typeof(System.Xml.Serialization.XmlIgnoreAttribute), true).Length > 0)
				return false;
			object[] vis = mi.GetCustomAttributes(typeof(DesignerSerializationVisibilityAttribute), true);
			if (vis.Length > 0 && ((DesignerSerializationVisibilityAttribute)vis[0]).Visibility == DesignerSerializationVisibility.Hidden)
				return false;
			return true;
		}

		internal static MemberInfo FindMember(Type type, string name)
		{
			foreach (MemberInfo mi in GetMembers(type))
				if (mi.Name == name)
					return mi;
			foreach (MemberInfo mi in GetMembers(type))
				if (string.Equals(mi.Name, name, StringComparison.OrdinalIgnoreCase))
					return mi;
			return null;
		}

		/// <summary>
		/// True for the types whose values are plain text: primitives, string, decimal, DateTime,
		/// TimeSpan, Guid, enums, Color, Type and nullable forms of these.
		/// </summary>
		public static bool IsReallyPrimitive(Type t)
		{
			if (t == null)
				return false;
			Type u = Nullable.GetUnderlyingType(t);
			if (u != null)
				t = u;
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
				|| t == typeof(TimeSpan) || t == typeof(Guid) || t == typeof(System.Drawing.Color) || typeof(Type).IsAssignableFrom(t);
		}

		/// <summary>IsReallyPrimitive of the value's own type, or of t when the value is null.</summary>
		public static bool IsReallyPrimitive(object val, Type t)
		{
			return IsReallyPrimitive(val != null ? val.GetType() : t);
		}

		/// <summary>Types written as an attribute: IsReallyPrimitive ones, byte[], and framework value types with a text converter (Point, Size, Font...).</summary>
		internal static bool IsTextType(Type t)
		{
			if (IsReallyPrimitive(t) || t == typeof(byte[]))
				return true;
			if (!IsFrameworkType(t) || t == typeof(object) || IsCollectionType(t))
				return false;
			if (!t.IsValueType && t != typeof(System.Drawing.Font) && t != typeof(System.Drawing.FontFamily))
				return false;
			TypeConverter tc = TypeDescriptor.GetConverter(t);
			return tc != null && tc.GetType() != typeof(TypeConverter) && tc.CanConvertFrom(typeof(string)) && tc.CanConvertTo(typeof(string));
		}

		/// <summary>
		/// The name that identifies an object: a Control's Name, else its Name member, else (with
		/// allowIds) its ID member, else (with allowTypeName) its type name; otherwise null.
		/// </summary>
		public static string GetObjectName(object obj, bool allowIds, bool allowTypeName)
		{
			if (obj == null)
				return null;
			if (obj is System.Windows.Forms.Control && !string.IsNullOrEmpty(((System.Windows.Forms.Control)obj).Name))
				return ((System.Windows.Forms.Control)obj).Name;
			foreach (string m in allowIds ? new string[] { "Name", "ID" } : new string[] { "Name" })
			{
				FieldInfo fi = obj.GetType().GetField(m);
				PropertyInfo pi = fi == null ? obj.GetType().GetProperty(m, BindingFlags.Public | BindingFlags.Instance, null, null, Type.EmptyTypes, null) : null;
				object val = null;
				try
				{
					val = fi != null ? fi.GetValue(obj) : pi != null && pi.CanRead ? pi.GetValue(obj, null) : null;
				}
				catch (Exception)
				{
				}
				if (val != null && val.ToString() != "")
					return val.ToString();
			}
			return allowTypeName ? obj.GetType().Name : null;
		}
	}
}
