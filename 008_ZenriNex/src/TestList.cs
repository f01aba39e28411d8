using System;
using System.Collections;
using Radeo;

namespace ZenriNex
{
	/// <summary>
	/// Represents a list of conditions which can be evaluated against a data source node.
	/// This is primarily intended to be used to create conditions for querying (you would use AddSingleTest
	/// to set up each field condition) but can also be used with the validation logic (using the version of Evaluate
	/// which takes an IDataSourceNode, which will perform the evaluation using untyped data)
	/// </summary>
	public class TestList
	{
		public class FieldTest
		{
			public string Field;
			public string Operator;
			public object Val;
		}

		public class Range
		{
			public object Lower;
			public object Upper;
			public bool IncludeLower;
			public bool IncludeUpper;
			public Range(bool incLow, bool incUp, object low, object upper)
			{
				Lower = low;
				Upper = upper;
				IncludeLower = incLow;
				IncludeUpper = incUp;
			}
		}

		private ArrayList List = new ArrayList();
		/// <summary>
		/// Converts each test value to its field's primitive type. Tests on fields missing from
		/// ctype keep their value, apart from the sequence unwrapping.
		/// </summary>
		public void FixTypes(Schema.ComplexType ctype)
		{
			Schema.ElementField field;
			foreach(FieldTest ft in List)
			{
				field = ctype.Fields[ft.Field] as Schema.ElementField;
				
				//dereference any sequence with count = 1
				object val = ft.Val;
				if(val is IDataSourceSequence)
				{
					IDataSourceSequence seq = (IDataSourceSequence)val;
					if(seq.Count == 1)
						ft.Val = seq.ItemAt(1);
				}
				
				if(field != null)
				{
					if(ft.Val is ArrayList)
					{
						//handle list of values for in statement
						ArrayList newVal = new ArrayList();
						foreach(object val2 in (ft.Val as ICollection))
						{
							object obj = val2;
							CorrectField(ref obj, field);
							newVal.Add(obj);
							ft.Val = newVal;
						}
					}
					else if (ft.Val is Range)
					{
						Range range = (Range)ft.Val;
						CorrectField(ref range.Lower, field);
						CorrectField(ref range.Upper, field);
					}
					else CorrectField(ref ft.Val, field);
				}
			}
		}
		
		private void CorrectField(ref object val, Schema.ElementField field)
		{
			if(val == null)
				return;
			// The literal "Now" on a date field is replaced with the current local time when the
			// types are fixed.
			if(field.PrimitiveDataType == typeof(System.DateTime) && val.ToString() == "Now")
				val = DateTime.Now;

			if(field.PrimitiveDataType != val.GetType())
				val = Convert.ChangeType(val, field.PrimitiveDataType);
		}

		private static int Compare(object val1, object val2)
		{
			if(!(val1 is IComparable))
				throw new InvalidCastException("Compare operation not supported on this type (" + val1.GetType().Name + ")");
			if(!(val2 is IComparable))
				throw new InvalidCastException("Compare operation not supported on this type (" + val2.GetType().Name + ")");
			return ((IComparable)val1).CompareTo(val2);
		}

		public static bool EvaluateStrict(string op, object obj1, object obj2)
		{
			// A missing field value never satisfies any operator, not even "!=" or NOTIN.
			if(obj1 == null)
				return false;
			switch(op)
			{
				case "=":
					if(!obj1.Equals(obj2)) return false;
					break;
				case "!=":
					if(obj1.Equals(obj2)) return false;
					break;
				case ">":
					// Compare runs from the test value's side, so the signs are inverted: field 5
					// > value 3 gives Compare(3,5) < 0, which passes.
					if(Compare(obj2, obj1) >= 0) return false;
					break;
				case "<":
					if(Compare(obj2, obj1) <= 0) return false;
					break;
				case ">=":
					if(Compare(obj2, obj1) > 0) return false;
					break;
				case "<=":
					if(Compare(obj2, obj1) < 0) return false;
					break;
				case "IN":
				{
					bool isIn = false;
					foreach(object o in obj2 as ICollection)
					{
						object o2 = o;
						if(obj1.Equals(o2))
						{
							isIn = true;
							break;
						}
					}
					if(!isIn) return false;
					break;
				}
				case "NOTIN":
				{
					bool isNotIn = true;
					foreach(object o in obj2 as ICollection)
					{
						object o2 = o;
						if(obj1.Equals(o2))
						{
							isNotIn = false;
							break;
						}
					}
					if(!isNotIn) return false;
					break;
				}
				case "BETWEEN":
				{
					Range r = (Range)obj2;
					// Negated so the comparison reads from the field's side. For 5 between 1 and
					// 10, lowerComp is positive and upperComp negative, so it passes.
					int lowerComp = -Compare(r.Lower, obj1);	//calculate backwards, so the >0 works as expected
					int upperComp = -Compare(r.Upper, obj1);	// 5 between 1 and 10 should be true  1-5,5-10   if greater than it's true
					
					if(lowerComp < 0) return false;
					if(lowerComp == 0 && !r.IncludeLower) return false;
					if(upperComp > 0) return false;
					if(upperComp == 0 && !r.IncludeUpper) return false;
					break;
				}
				default:
					throw new ApplicationException("Operator unsupported in this context: " + op);
			}
			return true;
		}

		public Hashtable GetUniqueFieldList()
		{
			//Generates a list of all fields used in this test list; used primarily
			//for fields that might require database data access to fulfill the test
			Hashtable ht = new Hashtable();
			foreach(FieldTest ft in List)
				ht[ft.Field] = ft.Field;
			return ht;
		}

		public bool Evaluate(IDataSourceNode node)
		{
			FixTypes(node.Schema.FindElement(node.SchemaElementName));
			// Evaluate fixes value types in place first; EvaluateStrict compares them as stored.
			return EvaluateStrict(node);
		}

		public bool EvaluateStrict(IDataSourceNode node)
		{
			bool evalTrue = true;
			foreach(FieldTest ft in List)
			{
				object childData = node.GetChildData(ft.Field);
				// A foreign link holds "display|@|path"; tested against a bare path it compares its
				// path, the linked record, as the SQL stores compare a link's record ID.
				if(childData is string && ft.Val is string && ((string)childData).Contains("|@|") && !((string)ft.Val).Contains("|@|"))
					childData = Schema.GetForeignLinkFieldPath((string)childData);
				if(!EvaluateStrict(ft.Operator, childData, ft.Val))
					return false;
			}
			return evalTrue;
		}

		/// <summary>
		/// Repeated tests on one field are merged: several "=" become IN, several "!=" become
		/// NOTIN, and a lower with an upper bound become BETWEEN. Any other mix throws.
		/// </summary>
		public void AddSingleTest(string field, string oper, object val)
		{
			//see if theres already a test for this field
			if(List.Count > 0)
			{
				for(int i = 0; i < List.Count; i++)
				{
					FieldTest ft = List[i] as FieldTest;
					if(ft.Field == field)
					{
						if(oper == "=")
						{
							if(ft.Operator != "=" && ft.Operator != "IN")
								throw new ApplicationException("Expression comparison conflict for field " + field);
							ft.Operator = "IN";
							if(ft.Val is ArrayList)
							{
								ArrayList list = (ArrayList)ft.Val;
								list.Add(val);
							}
							else ft.Val = new ArrayList(new object[]{ft.Val, val});
							return;
						}
						else if(oper == "!=")
						{
							if(ft.Operator != "!=" && ft.Operator != "NOTIN")
								throw new ApplicationException("Expression comparison conflict for field " + field);
							ft.Operator = "NOTIN";
							if(ft.Val is ArrayList)
							{
								ArrayList list = (ArrayList)ft.Val;
								list.Add(val);
							}
							else ft.Val = new ArrayList(new object[]{ft.Val, val});
							return;
						}
						else if(oper == ">" || oper == ">=")
						{
							// The BETWEEN clause can never be true when the first clause is
							// already false, so a third bound falls under the first clause and
							// throws.
							if(ft.Operator != "<" && ft.Operator != "<=" || ft.Operator == "BETWEEN")
								throw new ApplicationException("Expression comparison conflict for field " + field);
							ft.Val = new Range(oper == ">=", ft.Operator == "<=", val, ft.Val);
							ft.Operator = "BETWEEN";
							return;
						}
						else if(oper == "<" || oper == "<=")
						{
							if(ft.Operator != ">" && ft.Operator != ">=" || ft.Operator == "BETWEEN")
								throw new ApplicationException("Expression comparison conflict for field " + field);
							ft.Val = new Range(ft.Operator == ">=", oper == "<=", ft.Val, val);
							ft.Operator = "BETWEEN";
							return;
						}
					}
				}
			}
			FieldTest newFT = new FieldTest();
			newFT.Field = field;
			newFT.Operator = oper;
			newFT.Val = val;
			List.Add(newFT);
		}
		public object[] GetValuesForField(string field)
		{
			ArrayList retList = new ArrayList();
			foreach(FieldTest ft in List)
			{
				// Only plain "=" tests are returned; values already merged into IN are left out.
				if(ft.Field == field && ft.Operator == "=")
					retList.Add(ft.Val);
			}
			return retList.ToArray();
		}
	}
}
