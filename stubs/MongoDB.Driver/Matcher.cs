// Stands in for the query, update and aggregation work a MongoDB server does for the legacy driver's
// calls from 007 MongoDBAdapter: matching documents against a query document ($and/$or/$nor, $ne, $lt,
// $lte, $gt, $gte, $exists, regular expressions, $near, $within/$box), sorting, field selection,
// $set/$inc/$unset updates and the aggregate pipeline ($match, $project, $group, $sort, $skip, $limit).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MongoDB.Bson;

namespace MongoDB.Driver
{
	internal static class Matcher
	{
		public static bool Matches(BsonDocument doc, BsonDocument query)
		{
			foreach (BsonElement el in query)
			{
				switch (el.Name)
				{
					case "$and":
						foreach (BsonValue q in el.Value.AsBsonArray)
							if (!Matches(doc, q.AsBsonDocument))
								return false;
						break;
					case "$or":
						if (!el.Value.AsBsonArray.Any(q => Matches(doc, q.AsBsonDocument)))
							return false;
						break;
					case "$nor":
						if (el.Value.AsBsonArray.Any(q => Matches(doc, q.AsBsonDocument)))
							return false;
						break;
					default:
						if (!MatchesField(GetValue(doc, el.Name), el.Value))
							return false;
						break;
				}
			}
			return true;
		}

		public static bool IsOperatorDocument(BsonDocument doc)
		{
			return doc.ElementCount > 0 && doc.GetElement(0).Name.StartsWith("$");
		}

		/// <summary>The value at a dotted path, or null when it is missing.</summary>
		public static BsonValue GetValue(BsonDocument doc, string path)
		{
			BsonValue value = doc;
			foreach (string part in path.Split('.'))
			{
				if (!(value is BsonDocument) || !value.AsBsonDocument.TryGetValue(part, out value))
					return null;
			}
			return value;
		}

		static bool MatchesField(BsonValue value, BsonValue cond)
		{
			if (cond is BsonRegularExpression)
				return AnyOf(value, v => v is BsonString && ToRegex((BsonRegularExpression)cond).IsMatch(v.AsString));
			if (!(cond is BsonDocument) || !IsOperatorDocument(cond.AsBsonDocument))
				return EqualTo(value, cond);
			BsonDocument ops = cond.AsBsonDocument;
			foreach (BsonElement op in ops)
			{
				bool ok;
				switch (op.Name)
				{
					case "$ne": ok = !EqualTo(value, op.Value); break;
					case "$lt": ok = AnyOf(value, v => Comparable(v, op.Value) && Compare(v, op.Value) < 0); break;
					case "$lte": ok = AnyOf(value, v => Comparable(v, op.Value) && Compare(v, op.Value) <= 0); break;
					case "$gt": ok = AnyOf(value, v => Comparable(v, op.Value) && Compare(v, op.Value) > 0); break;
					case "$gte": ok = AnyOf(value, v => Comparable(v, op.Value) && Compare(v, op.Value) >= 0); break;
					case "$exists": ok = (value != null) == op.Value.ToBoolean(); break;
					case "$regex":
						string options = ops.GetValue("$options", "").AsString;
						ok = AnyOf(value, v => v is BsonString && new BsonRegularExpression(op.Value.AsString, options).ToRegex().IsMatch(v.AsString));
						break;
					case "$options": ok = true; break;
					// $near only requires the field to hold a numeric [x, y] pair here and puts no
					// order on the matches, while a server returns them nearest first.
					case "$near": ok = Point(value) != null; break;
					case "$within": ok = InBox(Point(value), op.Value.AsBsonDocument["$box"].AsBsonArray); break;
					// Only the operators above are known here; $in, $nin, $all, $size, $not,
					// $elemMatch and the other operators a server accepts end in this
					// invalid-operator error.
					default:
						throw new MongoQueryException("invalid operator: " + op.Name, new BsonDocument { { "$err", "invalid operator: " + op.Name }, { "code", 10068 } });
				}
				if (!ok)
					return false;
			}
			return true;
		}

		static Regex ToRegex(BsonRegularExpression regex)
		{
			return regex.ToRegex();
		}

		static bool AnyOf(BsonValue value, Predicate<BsonValue> test)
		{
			if (value == null)
				return false;
			if (test(value))
				return true;
			return value is BsonArray && value.AsBsonArray.Any(v => test(v));
		}

		/// <summary>Equality as a server sees it: null matches a missing field, an array matches any of its items.</summary>
		static bool EqualTo(BsonValue value, BsonValue cond)
		{
			if (cond.IsBsonNull)
				return value == null || value.IsBsonNull;
			return AnyOf(value, v => Comparable(v, cond) && Compare(v, cond) == 0);
		}

		static bool IsNumber(BsonValue v)
		{
			return v.IsNumeric;
		}

		/// <summary>Values compare only within one kind (numbers with numbers, strings with strings...).</summary>
		static bool Comparable(BsonValue a, BsonValue b)
		{
			return IsNumber(a) ? IsNumber(b) : a.BsonType == b.BsonType;
		}

		static int Rank(BsonValue v)
		{
			if (v == null || v.IsBsonNull)
				return 2;
			if (v.IsNumeric)
				return 3;
			switch (v.BsonType)
			{
				case BsonType.MinKey: return 1;
				case BsonType.String: case BsonType.Symbol: return 4;
				case BsonType.Document: return 5;
				case BsonType.Array: return 6;
				case BsonType.Binary: return 7;
				case BsonType.ObjectId: return 8;
				case BsonType.Boolean: return 9;
				case BsonType.DateTime: return 10;
				case BsonType.Timestamp: return 11;
				case BsonType.RegularExpression: return 12;
				default: return 13;
			}
		}

		/// <summary>Total order over values (missing as null), as a server sorts them.</summary>
		public static int Compare(BsonValue a, BsonValue b)
		{
			int ra = Rank(a), rb = Rank(b);
			if (ra != rb)
				return ra.CompareTo(rb);
			if (ra == 2)
				return 0;
			if (ra == 3)
				return a.ToDouble().CompareTo(b.ToDouble());
			if (ra == 4)
				return string.CompareOrdinal(a.ToString(), b.ToString());
			return a.CompareTo(b);
		}

		public static void Sort(List<BsonDocument> docs, BsonDocument sort)
		{
			List<BsonDocument> input = new List<BsonDocument>(docs);
			docs.Sort((x, y) =>
			{
				foreach (BsonElement key in sort)
				{
					int c = Compare(GetValue(x, key.Name), GetValue(y, key.Name));
					if (c != 0)
						return key.Value.ToInt32() < 0 ? -c : c;
				}
				return input.IndexOf(x).CompareTo(input.IndexOf(y));	// stable
			});
		}

		/// <summary>Keeps _id and the named fields.</summary>
		public static BsonDocument Project(BsonDocument doc, string[] fields)
		{
			// Only top-level names are kept: a dotted name such as "a.b" keeps nothing here, where
			// a server keeps that sub-field.
			BsonDocument ret = new BsonDocument();
			foreach (BsonElement el in doc)
			{
				if (el.Name == "_id" || Array.IndexOf(fields, el.Name) >= 0)
					ret.Add(el);
			}
			return ret;
		}

		/// <summary>Finds a {field: {$near: [x, y]}} clause at the top of the query or inside $and.</summary>
		public static BsonArray FindNear(BsonDocument query, out string field)
		{
			foreach (BsonElement el in query)
			{
				if (el.Name == "$and")
				{
					foreach (BsonValue q in el.Value.AsBsonArray)
					{
						BsonArray p = FindNear(q.AsBsonDocument, out field);
						if (p != null)
							return p;
					}
				}
				else if (el.Value is BsonDocument && el.Value.AsBsonDocument.Contains("$near"))
				{
					field = el.Name;
					return el.Value["$near"].AsBsonArray;
				}
			}
			field = null;
			return null;
		}

		static double[] Point(BsonValue value)
		{
			if (!(value is BsonArray) || value.AsBsonArray.Count < 2 || !value[0].IsNumeric || !value[1].IsNumeric)
				return null;
			return new double[] { value[0].ToDouble(), value[1].ToDouble() };
		}

		static bool InBox(double[] p, BsonArray box)
		{
			if (p == null)
				return false;
			double x1 = box[0][0].ToDouble(), y1 = box[0][1].ToDouble(), x2 = box[1][0].ToDouble(), y2 = box[1][1].ToDouble();
			return p[0] >= Math.Min(x1, x2) && p[0] <= Math.Max(x1, x2) && p[1] >= Math.Min(y1, y2) && p[1] <= Math.Max(y1, y2);
		}

		public static double Distance(BsonDocument doc, string field, BsonArray point)
		{
			double[] p = Point(GetValue(doc, field));
			if (p == null)
				return double.MaxValue;
			double dx = p[0] - point[0].ToDouble(), dy = p[1] - point[1].ToDouble();
			return Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>Applies $set, $inc and $unset; a document without operators replaces all but _id.</summary>
		public static void ApplyUpdate(BsonDocument doc, BsonDocument update)
		{
			if (!IsOperatorDocument(update))
			{
				BsonValue id = doc.GetValue("_id", BsonNull.Value);
				doc.Clear();
				if (!id.IsBsonNull)
					doc.Add("_id", id);
				foreach (BsonElement el in update)
					if (el.Name != "_id")
						doc.Add(el);
				return;
			}
			foreach (BsonElement op in update)
			{
				// Names are used as top-level keys, so $set of "a.b" adds a field literally named
				// "a.b" here, where a server sets b inside a; $unset and $inc treat dotted names
				// the same way.
				foreach (BsonElement el in op.Value.AsBsonDocument)
				{
					switch (op.Name)
					{
						case "$set":
							doc.Set(el.Name, el.Value);
							break;
						case "$unset":
							doc.Remove(el.Name);
							break;
						case "$inc":
							BsonValue old;
							doc.Set(el.Name, doc.TryGetValue(el.Name, out old) && !old.IsBsonNull ? Add(old, el.Value) : el.Value);
							break;
						// Only $set, $unset and $inc are applied here; $push, $pull, $addToSet,
						// $rename and the other modifiers a server applies throw this error.
						default:
							string msg = "Invalid modifier specified: " + op.Name;
							throw new MongoSafeModeException(msg, new SafeModeResult(new BsonDocument { { "err", msg }, { "code", 10147 }, { "ok", 1 } }));
					}
				}
			}
		}

		static BsonValue Add(BsonValue a, BsonValue b)
		{
			if (!a.IsNumeric || !b.IsNumeric)
			{
				string msg = "Cannot apply $inc modifier to non-number";
				throw new MongoSafeModeException(msg, new SafeModeResult(new BsonDocument { { "err", msg }, { "code", 10140 }, { "ok", 1 } }));
			}
			if (a.IsDouble || b.IsDouble)
				return a.ToDouble() + b.ToDouble();
			long sum = a.ToInt64() + b.ToInt64();
			if (a.IsInt32 && b.IsInt32 && sum >= int.MinValue && sum <= int.MaxValue)
				return (int)sum;
			return sum;
		}

		/// <summary>"$field" is a field's value (null when missing), a document is evaluated member by member, anything else is itself.</summary>
		public static BsonValue Evaluate(BsonDocument doc, BsonValue expr)
		{
			if (expr is BsonString && expr.AsString.StartsWith("$"))
				return GetValue(doc, expr.AsString.Substring(1)) ?? BsonNull.Value;
			// Operator expressions such as {$add: [...]} or {$concat: [...]} are not computed
			// here, unlike on a server: they come back as documents with only their direct
			// "$field" strings replaced, and arrays are returned unevaluated.
			if (expr is BsonDocument)
			{
				BsonDocument ret = new BsonDocument();
				foreach (BsonElement el in expr.AsBsonDocument)
					ret.Add(el.Name, Evaluate(doc, el.Value));
				return ret;
			}
			return expr;
		}
	}

	internal static class Aggregation
	{
		public static BsonArray Run(List<BsonDocument> docs, BsonArray pipeline)
		{
			foreach (BsonDocument stage in pipeline)
			{
				BsonElement st = stage.GetElement(0);
				switch (st.Name)
				{
					case "$match":
						docs = docs.FindAll(d => Matcher.Matches(d, st.Value.AsBsonDocument));
						break;
					case "$project":
						docs = docs.ConvertAll(d => Project(d, st.Value.AsBsonDocument));
						break;
					case "$group":
						docs = Group(docs, st.Value.AsBsonDocument);
						break;
					case "$sort":
						Matcher.Sort(docs, st.Value.AsBsonDocument);
						break;
					case "$skip":
						docs.RemoveRange(0, Math.Min(st.Value.ToInt32(), docs.Count));
						break;
					case "$limit":
						if (docs.Count > st.Value.ToInt32())
							docs.RemoveRange(st.Value.ToInt32(), docs.Count - st.Value.ToInt32());
						break;
					// Only the six stages above run here; $unwind and the other stages a server
					// offers throw this error.
					default:
						string msg = "Unrecognized pipeline op \"" + st.Name + "\"";
						throw new MongoCommandException(msg, new CommandResult(new BsonDocument { { "errmsg", msg }, { "code", 16436 }, { "ok", 0 } }));
				}
			}
			return new BsonArray(docs);
		}

		static BsonDocument Project(BsonDocument doc, BsonDocument spec)
		{
			BsonDocument ret = new BsonDocument();
			if (!spec.Contains("_id") || spec["_id"].ToBoolean())
			{
				BsonValue id;
				if (doc.TryGetValue("_id", out id))
					ret.Add("_id", id);
			}
			foreach (BsonElement el in spec)
			{
				if (el.Name == "_id")
					continue;
				if (el.Value.IsNumeric || el.Value.IsBoolean)
				{
					BsonValue v = Matcher.GetValue(doc, el.Name);
					if (el.Value.ToBoolean() && v != null)
						ret.Set(el.Name, v);
				}
				else
					ret.Set(el.Name, Matcher.Evaluate(doc, el.Value));
			}
			return ret;
		}

		static List<BsonDocument> Group(List<BsonDocument> docs, BsonDocument spec)
		{
			List<BsonValue> keys = new List<BsonValue>();
			Dictionary<BsonValue, List<BsonDocument>> groups = new Dictionary<BsonValue, List<BsonDocument>>();
			foreach (BsonDocument doc in docs)
			{
				BsonValue key = Matcher.Evaluate(doc, spec["_id"]);
				List<BsonDocument> members;
				if (!groups.TryGetValue(key, out members))
				{
					members = new List<BsonDocument>();
					groups[key] = members;
					keys.Add(key);
				}
				members.Add(doc);
			}
			List<BsonDocument> ret = new List<BsonDocument>();
			foreach (BsonValue key in keys)
			{
				BsonDocument outDoc = new BsonDocument("_id", key);
				foreach (BsonElement el in spec)
				{
					if (el.Name == "_id")
						continue;
					BsonElement acc = el.Value.AsBsonDocument.GetElement(0);
					outDoc.Set(el.Name, Accumulate(acc.Name, acc.Value, groups[key]));
				}
				ret.Add(outDoc);
			}
			return ret;
		}

		static BsonValue Accumulate(string op, BsonValue expr, List<BsonDocument> members)
		{
			List<BsonValue> values = members.ConvertAll(d => Matcher.Evaluate(d, expr));
			switch (op)
			{
				case "$first": return values[0];
				case "$last": return values[values.Count - 1];
				case "$sum":
				case "$avg":
					List<BsonValue> nums = values.FindAll(v => v.IsNumeric);
					if (op == "$avg")
					{
						if (nums.Count == 0)
							return BsonNull.Value;
						double total = 0;
						nums.ForEach(v => total += v.ToDouble());
						return total / nums.Count;
					}
					if (nums.Exists(v => v.IsDouble))
					{
						double total = 0;
						nums.ForEach(v => total += v.ToDouble());
						return total;
					}
					long sum = 0;
					nums.ForEach(v => sum += v.ToInt64());
					return sum >= int.MinValue && sum <= int.MaxValue && !nums.Exists(v => v.IsInt64) ? (BsonValue)(int)sum : sum;
				case "$max":
				case "$min":
					BsonValue best = BsonNull.Value;
					foreach (BsonValue v in values)
					{
						if (v.IsBsonNull)
							continue;
						int c = Matcher.Compare(v, best);
						if (best.IsBsonNull || (op == "$max" ? c > 0 : c < 0))
							best = v;
					}
					return best;
				// Accumulators a server offers beyond these six, such as $push and $addToSet,
				// throw here.
				default:
					string msg = "unknown group operator '" + op + "'";
					throw new MongoCommandException(msg, new CommandResult(new BsonDocument { { "errmsg", msg }, { "code", 15952 }, { "ok", 0 } }));
			}
		}
	}
}
