using System.Collections.Generic;
using GenParser;

namespace ZenriNex
{
	/// <summary>
	/// One named step of a path with its optional bracketed filter, e.g. Task[ID="7"].
	/// </summary>
	public class CPathItem
	{
		[Order(1)]
		[Literal(true)]
		public string Name;

		[Optional]
		[Order(2)]
		public CPathPredicate Predicate;

		/// <summary>
		/// The filter of this step, created empty when there is none, so that callers can add to it.
		/// </summary>
		public CPathPredicate GetPredicate()
		{
			if (Predicate == null)
				Predicate = new CPathPredicate();
			return Predicate;
		}

		public bool HasPredicate()
		{
			return Predicate != null && Predicate.Items != null && Predicate.Items.Length > 0;
		}

		public void ClearPredicates()
		{
			Predicate = null;
		}

		/// <summary>
		/// The value of the ID filter as text, or null when the step has none.
		/// </summary>
		public string GetIDPredicate()
		{
			if (Predicate == null)
				return null;
			object id = Predicate.GetValue("ID");
			return id == null ? null : id.ToString();
		}

		public bool HasNonIDPredicates()
		{
			if (!HasPredicate())
				return false;
			foreach (CPathPredicateItem item in Predicate.Items)
				if (item.LHS != "ID")
					return true;
			return false;
		}

		public void LeaveOnlyIDPredicates()
		{
			if (Predicate != null)
				Predicate.LeaveOnlyIDPredicates();
		}

		public void LeaveOnlyNonIDPredicates()
		{
			if (Predicate != null)
				Predicate.LeaveOnlyNonIDPredicates();
		}

		public override string ToString()
		{
			return ToString(false);
		}

		public string ToString(bool useEvaluatedRHS)
		{
			if (!HasPredicate())
				return Name;
			return Name + Predicate.ToString(useEvaluatedRHS);
		}
	}
}
