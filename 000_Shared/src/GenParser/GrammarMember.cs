/*
 * Reads, once per type, the public fields and properties of a grammar class that carry [Order],
 * for the parser. Get records each member's attributes, list shape and default value, sorts the
 * members and caches the array under a lock. The parser stores each parsed part with SetValue,
 * discards values of the wrong type with Accepts and builds array or list members with MakeList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace GenParser
{
	/// <summary>
	/// A field or property of a grammar class with its grammar attributes, read once per type.
	/// </summary>
	internal class GrammarMember
	{
		public string Name;
		public int Order;
		public Type Type;
		public Type ElementType;
		public bool IsList;
		public bool Optional;
		public bool NoTypeSubst;
		public LiteralAttribute Literal;
		public OneOfAttribute OneOf;
		public ListSeparatorAttribute ListSeparator;
		public TextStreamAttribute TextStream;
		/// <summary>
		/// The member's value on a fresh instance; for a string member the parser reads it as the
		/// keyword that must appear.
		/// </summary>
		public object Default;
		/// <summary>
		/// Exactly one of these two is set, depending on what kind of member it came from.
		/// </summary>
		FieldInfo field;
		PropertyInfo property;

		/// <summary>
		/// Shared by all parsers and guarded by the lock in Get; entries are never removed.
		/// </summary>
		static Dictionary<Type, GrammarMember[]> cache = new Dictionary<Type, GrammarMember[]>();

		public void SetValue(object target, object value)
		{
			if (field != null)
				field.SetValue(target, value);
			else
				property.SetValue(target, value, null);
		}

		public bool Accepts(object value)
		{
			// Null fits only reference types, so a Nullable member rejects it too.
			if (value == null)
				return !Type.IsValueType;
			return Type.IsInstanceOfType(value);
		}

		/// <summary>
		/// The members of t that carry an Order, sorted by it (declaration order among equals).
		/// </summary>
		public static GrammarMember[] Get(Type t)
		{
			lock (cache)
			{
				GrammarMember[] ret;
				if (cache.TryGetValue(t, out ret))
					return ret;

				object proto = null;
				// Defaults come from this prototype. A type without a public parameterless
				// constructor gets null defaults for all members.
				if (!t.IsAbstract && !t.IsInterface && t.GetConstructor(Type.EmptyTypes) != null)
					proto = Activator.CreateInstance(t);

				List<GrammarMember> list = new List<GrammarMember>();
				// Public instance members only, inherited ones included; a member without [Order]
				// is not part of the grammar.
				foreach (MemberInfo mi in t.GetMembers(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!(mi is FieldInfo) && !(mi is PropertyInfo))
						continue;
					OrderAttribute order = (OrderAttribute)Attribute.GetCustomAttribute(mi, typeof(OrderAttribute));
					if (order == null)
						continue;

					GrammarMember gm = new GrammarMember();
					gm.Name = mi.Name;
					gm.Order = order.Order;
					gm.field = mi as FieldInfo;
					gm.property = mi as PropertyInfo;
					gm.Type = gm.field != null ? gm.field.FieldType : gm.property.PropertyType;
					gm.Optional = Attribute.IsDefined(mi, typeof(OptionalAttribute));
					gm.NoTypeSubst = Attribute.IsDefined(mi, typeof(NoTypeSubstAttribute));
					gm.Literal = (LiteralAttribute)Attribute.GetCustomAttribute(mi, typeof(LiteralAttribute));
					gm.OneOf = (OneOfAttribute)Attribute.GetCustomAttribute(mi, typeof(OneOfAttribute));
					gm.ListSeparator = (ListSeparatorAttribute)Attribute.GetCustomAttribute(mi, typeof(ListSeparatorAttribute));
					gm.TextStream = (TextStreamAttribute)Attribute.GetCustomAttribute(mi, typeof(TextStreamAttribute));

					// Arrays and generic IList types such as List<Expression> take their element
					// type from the declaration. A non-generic IList becomes a list of objects
					// only when it has a ListSeparator.
					if (gm.Type.IsArray)
					{
						gm.IsList = true;
						gm.ElementType = gm.Type.GetElementType();
					}
					else if (gm.Type.IsGenericType && typeof(IList).IsAssignableFrom(gm.Type))
					{
						gm.IsList = true;
						gm.ElementType = gm.Type.GetGenericArguments()[0];
					}
					else if (gm.ListSeparator != null && typeof(IList).IsAssignableFrom(gm.Type))
					{
						gm.IsList = true;
						gm.ElementType = typeof(object);
					}

					if (proto != null)
						gm.Default = gm.field != null ? gm.field.GetValue(proto) : (gm.property.CanRead ? gm.property.GetValue(proto, null) : null);

					list.Add(gm);
				}

				// List.Sort is not stable, so the declaration index breaks ties.
				List<GrammarMember> decl = new List<GrammarMember>(list);
				// IndexOf compares by reference, so two members with Order(1) keep the order
				// GetMembers returned them in.
				list.Sort(delegate (GrammarMember a, GrammarMember b)
				{
					int c = a.Order.CompareTo(b.Order);
					return c != 0 ? c : decl.IndexOf(a).CompareTo(decl.IndexOf(b));
				});

				ret = list.ToArray();
				// Stored only after sorting, so other threads waiting on the lock never see a
				// half-built entry.
				cache[t] = ret;
				return ret;
			}
		}

		/// <summary>
		/// Builds the member's array or list from the parsed items.
		/// </summary>
		public object MakeList(List<object> items)
		{
			// A new collection is made on every call because the parser keeps adding to and
			// removing from items while it backtracks. Other list types need a parameterless
			// constructor.
			if (Type.IsArray)
			{
				Array arr = Array.CreateInstance(ElementType, items.Count);
				for (int i = 0; i < items.Count; i++)
					arr.SetValue(items[i], i);
				return arr;
			}

			IList ret = (IList)Activator.CreateInstance(Type);
			foreach (object o in items)
				ret.Add(o);
			return ret;
		}
	}
}
