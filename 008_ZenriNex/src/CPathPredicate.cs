using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GenParser;

namespace ZenriNex
{
	/// <summary>
	/// A bracketed filter, e.g. [ID="7", Amount>10]: a list of field/operator/value items that
	/// must all hold.
	/// </summary>
	public class CPathPredicate
	{
		[Order(1)]
		public string Open = "[";

		[ListSeparator(",")]
		[Order(2)]
		public CPathPredicateItem[] Items;

		[Order(3)]
		public string Close = "]";

		public CPathPredicate()
		{
		}

		public CPathPredicate(string lhs, object rhs)
		{
			AddPredicate(lhs, rhs);
		}

		public CPathPredicateItem[] GetItems()
		{
			return Items == null ? new CPathPredicateItem[0] : Items;
		}

		public void AddPredicate(string lhs, object rhs)
		{
			AddPredicate(lhs, "=", rhs, false);
		}

		public void AddPredicate(string lhs, string op, object rhs)
		{
			AddPredicate(lhs, op, rhs, false);
		}

		/// <summary>
		/// Unless duplicates are allowed, an item on the same field with the same operator takes the
		/// new value instead of a second item being added.
		/// </summary>
		public void AddPredicate(string lhs, string op, object rhs, bool allowDuplicates)
		{
			if (!allowDuplicates)
			{
				foreach (CPathPredicateItem it in GetItems())
				{
					if (it.LHS == lhs && it.Comparator == op)
					{
						it.RHS = rhs;
						it.EvaluatedRHS = null;
						return;
					}
				}
			}
			CPathPredicateItem item = new CPathPredicateItem();
			item.LHS = lhs;
			item.Comparator = op;
			item.RHS = rhs;
			AddPredicate(item);
		}

		public void AddPredicate(CPathPredicateItem item)
		{
			List<CPathPredicateItem> items = new List<CPathPredicateItem>(GetItems());
			items.Add(item);
			Items = items.ToArray();
		}

		public void AddPredicate(CPathPredicate predicate)
		{
			if (predicate == null)
				return;
			foreach (CPathPredicateItem item in predicate.GetItems())
				AddPredicate(item);
		}

		/// <summary>
		/// The value the first item on the field compares with, evaluated; null when no item names
		/// the field.
		/// </summary>
		public object GetValue(string lhs)
		{
			foreach (CPathPredicateItem item in GetItems())
				if (item.LHS == lhs)
					return item.GetRHS(true);
			return null;
		}

		/// <summary>
		/// Gives every item on the field the value; adds an "=" item when there is none.
		/// </summary>
		public void Replace(string lhs, object rhs)
		{
			bool found = false;
			foreach (CPathPredicateItem item in GetItems())
			{
				if (item.LHS == lhs)
				{
					item.RHS = rhs;
					item.EvaluatedRHS = null;
					found = true;
				}
			}
			if (!found)
				AddPredicate(lhs, "=", rhs, true);
		}

		public void Remove(string lhs)
		{
			List<CPathPredicateItem> items = new List<CPathPredicateItem>();
			foreach (CPathPredicateItem item in GetItems())
				if (item.LHS != lhs)
					items.Add(item);
			Items = items.ToArray();
		}

		public void LeaveOnlyIDPredicates()
		{
			List<CPathPredicateItem> items = new List<CPathPredicateItem>();
			foreach (CPathPredicateItem item in GetItems())
				if (item.LHS == "ID")
					items.Add(item);
			Items = items.ToArray();
		}

		public void LeaveOnlyNonIDPredicates()
		{
			List<CPathPredicateItem> items = new List<CPathPredicateItem>();
			foreach (CPathPredicateItem item in GetItems())
				if (item.LHS != "ID")
					items.Add(item);
			Items = items.ToArray();
		}

		/// <summary>
		/// The items as tests against a record; several items on one field merge as TestList
		/// merges them (IN, NOTIN, BETWEEN).
		/// </summary>
		public TestList CompileToTestList()
		{
			TestList tests = new TestList();
			foreach (CPathPredicateItem item in GetItems())
				tests.AddSingleTest(item.LHS, item.Comparator, item.GetRHS(true));
			return tests;
		}

		/// <summary>
		/// Evaluates the items whose value refers to a field of the context row ($row/Field)
		/// against the last row of pidl, and notes each such field in fieldsInPath.
		/// </summary>
		public void Expand(string pkField, ContextPathItem[] pidl, ArrayList fieldsInPath)
		{
			foreach (CPathPredicateItem item in GetItems())
			{
				CPathRowFieldReference rowRef = item.RHS as CPathRowFieldReference;
				if (rowRef == null)
					continue;
				if (fieldsInPath != null && !fieldsInPath.Contains(rowRef.Field))
					fieldsInPath.Add(rowRef.Field);
				if (pidl == null || pidl.Length == 0)
					throw new ApplicationException("The path refers to $row/" + rowRef.Field + " but there is no context row");
				item.EvaluatedRHS = pidl[pidl.Length - 1][rowRef.Field];
			}
		}

		/// <summary>
		/// The items without brackets, with the context row values put in.
		/// </summary>
		public string ToString(ContextPathItem[] pidl)
		{
			return ItemsToString(true);
		}

		public override string ToString()
		{
			return ToString(false);
		}

		public string ToString(bool useEvaluatedRHS)
		{
			return "[" + ItemsToString(useEvaluatedRHS) + "]";
		}

		string ItemsToString(bool useEvaluatedRHS)
		{
			StringBuilder sb = new StringBuilder();
			foreach (CPathPredicateItem item in GetItems())
			{
				if (sb.Length > 0)
					sb.Append(",");
				sb.Append(item.ToString(useEvaluatedRHS));
			}
			return sb.ToString();
		}
	}
}
