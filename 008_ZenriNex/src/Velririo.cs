/*
 * Orders data for sorting, trims compiled paths against a schema, and turns annotated objects into
 * info sets. NodeCompoundKeyComparer reads alternating direction and field arguments into an
 * ordered list of keys, then compares two nodes key by key until one differs;
 * HTCompoundKeyComparer reuses that parsing but reads values from Hashtables. BasePath walks a
 * path expression step by step through schema types and keeps the prefix that reaches a sought
 * type. BaseNode.ExportData and GetNodeForObject call each other, so nested objects and arrays in
 * an object's fields become nested data sources.
 */
using System;
using Radeo;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ZenriNex
{
	public abstract class PartialXmlInfoSet : XmlInfoSet
	{
		public abstract bool Next();
		public abstract bool HasNext
		{ get; }
	};



	/// <summary>
	/// Orders two objects by a named public property that must hold an XmlSequence, wrapping each
	/// value in a CompoundKey and comparing through that key's IComparable.
	/// </summary>
	public class GenericComparer : IComparer
	{
		MemberInfo field;
		public GenericComparer(Type type, string propertyName)
		{
			// GetProperty returns null when no public property has this name, so a wrong name is
			// only noticed on the first Compare.
			field = type.GetProperty(propertyName);
		}
		
		object GetValue(object obj)
		{
			return ((PropertyInfo)field).GetValue(obj, new object[] {});
		}
		
		int IComparer.Compare(object obj1, object obj2)
		{
			IComparable c1;
			
			XmlSequence cnode_comp1 = (XmlSequence)GetValue(obj1);
			XmlSequence cnode_comp2 = (XmlSequence)GetValue(obj2);
			
			CompoundKey dum1 = new CompoundKey (cnode_comp1);
			c1 = dum1;
			
			int compareResult = c1.CompareTo(new CompoundKey(cnode_comp2));
			return compareResult;
		}
	}
	/// <summary>
	/// Orders two objects by a named public field; the first object's field value must be non-null
	/// and implement IComparable.
	/// </summary>
	public class GenericFieldComparer : IComparer
	{
		MemberInfo field;
		public GenericFieldComparer(Type type, string propertyName)
		{
			field = type.GetField(propertyName);
		}
		
		object GetValue(object obj)
		{
			return ((FieldInfo)field).GetValue(obj);
		}
		
		int IComparer.Compare(object obj1, object obj2)
		{
			object p1 = GetValue(obj1);
			object p2 = GetValue(obj2);
			
			IComparable c1 = (IComparable)p1;
			
			int compareResult = c1.CompareTo(p2);
			return compareResult;
		}
	}

	/// <summary>
	/// Orders data nodes by one child value; a non-node argument or a null value on either side
	/// counts as equal.
	/// </summary>
	internal class NodeComparer : IComparer
	{
		string field;
		public NodeComparer(string fieldName)
		{
			field = fieldName;
		}
		
		object GetValue(object obj)
		{
			return ((IDataSourceNode)obj).GetChildData(field);
		}
		int IComparer.Compare(object node1, object node2)
		{
            if (!(node1 is IDataSourceNode)) return 0;
            if (!(node2 is IDataSourceNode)) return 0;

			object cval1 = GetValue(node1);
			object cval2 = GetValue(node2);
			
			// The cast comes before the null check because casting null succeeds; a non-null value
			// that is not IComparable throws here.
			IComparable c1 = (IComparable)cval1;

            if (cval1 == null || cval2 == null) return 0;
			
			int compareResult = c1.CompareTo(cval2);
			return compareResult;
		}
	}
	/* Compound key comparer for XmlSequences */
	public class NodeCompoundKeyComparer : IComparer
	{	
		/// <summary>
		/// Keys in argument order; an earlier key decides and later ones only break ties.
		/// </summary>
		protected DirectionAndField[] Fields;
		
		protected class DirectionAndField
		{
			public bool AscDesc;
			public string Field;
			public Hashtable EnumLookup = null;
		}
		/// <summary>
		/// Arguments alternate a bool direction (true for ascending) and a field name, e.g. (true,
		/// "Name", false, "Age") sorts by Name ascending, then Age descending. A single argument is
		/// taken as a field name with ascending order. A trailing direction with no field after it
		/// is never added.
		/// </summary>
		public NodeCompoundKeyComparer(Schema.ComplexType ctype, params object[] dirAndfield)
		{
			// Default on ascending
			bool onField = false;
			
			DirectionAndField dandf = new DirectionAndField();
			
			ArrayList ary = new ArrayList();
			
			// No direction specified, asc is assumed
			if (dirAndfield.Length == 1) 
			{
				onField = true;
				dandf = new DirectionAndField();
				dandf.AscDesc = true; // Asc
			}
			foreach (object something in dirAndfield)
			{
				if (!onField)
				{
					dandf = new DirectionAndField();
					// A non-bool in a direction position throws InvalidCastException here.
					dandf.AscDesc = (bool)something;
					onField = true;
				} else
				{
					if (!(something is string))
						throw new System.ApplicationException("Sort parameter must be a string");
					
					dandf.Field = (string)something;
					ary.Add(dandf);
					onField = false;
					// For enum fields the enumerator IDs are mapped to their position in the
					// sorted enumeration, e.g. sorted IDs X, Y, Z become 0, 1, 2, so values
					// compare by that order instead of as strings.
					if (ctype!=null && ctype.FindField(dandf.Field).IsEnum) {
						int num = 0;
						dandf.EnumLookup = new Hashtable();
						foreach (Schema.EnumeratorDef ed in ctype.FindField(dandf.Field).Restrictions.GetSortedEnumeration())
						{
							dandf.EnumLookup[ed.ID] = num++;
						}
					}
				}
			}
			
			Fields = (DirectionAndField[])ary.ToArray(typeof(DirectionAndField));
		}
		
		
		/// <summary>
		/// Falls back to the "x:"-prefixed child name when the plain name gives null. For enum keys
		/// the value must be a string; an ID absent from the lookup becomes null, and that key is
		/// then skipped in Compare.
		/// </summary>
		private object GetValue(object obj, int num)
		{
			DirectionAndField dandf = Fields[num];
			object ret = ((IDataSourceNode)obj).GetChildData(dandf.Field);
			if (ret == null)
				ret = ((IDataSourceNode)obj).GetChildData("x:"+dandf.Field);
			if (dandf.EnumLookup != null)
				ret = dandf.EnumLookup[(string)ret];
			return ret;
		}

		/// <summary>
		/// A key where either value is null is skipped as a tie. All keys tying gives 0.
		/// </summary>
		int IComparer.Compare(object node1, object node2)
		{
            if (!(node1 is IDataSourceNode)) return 0;
            if (!(node2 is IDataSourceNode)) return 0;

			int lookup = 0;
			foreach (DirectionAndField dandf in Fields)
			{
				object cval1 = GetValue(node1, lookup);
				object cval2 = GetValue(node2, lookup);

                if (cval1 == null || cval2 == null) { lookup++; continue; }

				// Enums have a problem. Example: A > M > S > Z
				// Not good for query-ing
				
				if (cval2.GetType() != cval1.GetType()) {
					cval2 = Convert.ChangeType(cval2, cval1.GetType());
				}
							
				IComparable c1 = (IComparable)cval1;
				
				int compareResult = 0;
                if (cval1 == null || cval2 == null) compareResult = 0;
				else
					compareResult = c1.CompareTo(cval2);

				// Descending keys negate the result, so (false, "Age") puts 40 before 30.
				if (!dandf.AscDesc)
					compareResult = -compareResult;
				
				if (compareResult != 0) return compareResult;
				
				lookup++;
			}
			return 0;
		}
	}


	/// <summary>
	/// Passes a null schema type to the base constructor, so no enum lookups are built and values
	/// compare as stored.
	/// </summary>
	public class HTCompoundKeyComparer : NodeCompoundKeyComparer, IComparer
	{
		public HTCompoundKeyComparer(params object[] dirAndfield) : base (null, dirAndfield)
		{
		}
		
		/// <summary>
		/// This hides the base GetValue and reads the key straight from the Hashtable; a missing
		/// key gives null.
		/// </summary>
		private object GetValue(object obj, int num)
		{
			object ret = ((Hashtable)obj)[Fields[num].Field];
			return ret;
		}
				
		/// <summary>
		/// Re-implementing IComparer makes calls through the interface use this method, not the
		/// base one. Null values give 0 for that key, so the next key decides.
		/// </summary>
		int IComparer.Compare(object node1, object node2)
		{
            if (!(node1 is Hashtable)) return 0;
            if (!(node2 is Hashtable)) return 0;

			int lookup = 0;
			foreach (DirectionAndField dandf in Fields)
			{
				object cval1 = GetValue(node1, lookup);
				object cval2 = GetValue(node2, lookup);
				
				if (cval1 != null && cval2 != null && cval2.GetType() != cval1.GetType())
					cval2 = Convert.ChangeType(cval2, cval1.GetType());
							
				IComparable c1 = (IComparable)cval1;
				
				int compareResult = 0;
				if (cval1 == null || cval2 == null)
					compareResult = 0;
				else
					compareResult = c1.CompareTo(cval2);

				if (!dandf.AscDesc)
					compareResult = -compareResult;
				
				if (compareResult != 0) return compareResult;
				
				lookup++;
			}
			return 0;
		}
	}


	/// <summary>
	/// Wraps a path string; equality and hash code go by that string alone.
	/// </summary>
	public class BasePath : ICeliumPathWrapper
	{
		public string path;
		public void SetPath(string newPath)
		{
			path = newPath;
		}
		
		public string GetPath()
		{
			return path;
		}
		
		public override string ToString()
		{
			return path;
		}

		/// <summary>
		/// Only the predicates on the last step are removed; the path string is rebuilt from the
		/// changed expression.
		/// </summary>
		public void ClearPredicates()
		{
			CPathExpression expr = CPathExpression.Compile(path);
			expr.GetLastPathItem().ClearPredicates();
			path = expr.ToString();
		}

		/// <summary>
		/// Uses the argument's path, not this instance's. T must carry an XmlType attribute, whose
		/// namespace selects the schema and whose type name selects the sought type.
		/// </summary>
		public T ExtractPath<T>(IApplicationRepository app, BasePath path) where T:BasePath
		{
			CPathExpression expr = CPathExpression.Compile(path.path);
			
			XmlTypeAttribute attribute = (XmlTypeAttribute)(typeof(T).GetCustomAttributes(typeof(XmlTypeAttribute),false)[0]);
			
			Schema schema = app.Host.FindSchema(attribute.Namespace);
			
			Schema.ComplexType root = schema.Root;
			Schema.ComplexType ctypeSought = schema.FindElement(attribute.TypeName);

			return ExtractPath<T>(expr, schema, root, ctypeSought);			
		}

		/// <summary>
		/// The match test runs before each step, so the recorded prefix stops just before the
		/// current step: for a/b/c, a type after a that equals the sought one records "a", and a
		/// match at the start gives an empty path. A later match overwrites an earlier one. A match
		/// reached only after the last step is not recorded. T needs a public parameterless
		/// constructor.
		/// </summary>
		public static T ExtractPath<T>(CPathExpression expr, Schema schema, Schema.ComplexType root, Schema.ComplexType ctypeSought) where T:BasePath
		{
			bool found = false;
			int num = 0;
			T obj = (T)Activator.CreateInstance(typeof(T));

			while (num < expr.Path.Length)
			{
				if (root==ctypeSought)
				{
					List<CPathItem> items = new List<CPathItem>(expr.Path);
					items.RemoveRange(num, items.Count-num);
					CPathExpression dup = expr.Clone();
					dup.Path = items.ToArray();
					
					obj.SetPath(dup.ToString());
					
					found = true;
				}

				Schema.ElementField field = root.FindField(expr.Path[num].Name);
				// A step with no matching field returns null even if a match was already recorded.
				if (field==null) return default(T); // we couldn't find the field. Probably specified namespace that doesn't match...
				
				root = schema.FindElement(field.ComplexType);
				
				num++;
			}
			
			if (found) return obj;
			return default(T);			
		}
		
		/// <summary>
		/// When the type cannot be taken from expr, a single-step expression naming a schema
		/// element is used as the sought type. The walk runs over this instance's own path from the
		/// schema root.
		/// </summary>
		public CPathExpression ExtractPath(IQueryEngineHost host, Schema schema, CPathExpression expr)
		{
			Schema.ComplexType ctypeSought = expr.GetCType(schema);
			
			if (ctypeSought==null && expr.Path.Length==1 && schema.FindElement(expr.Path[0].Name)!=null)
				ctypeSought = schema.FindElement(expr.Path[0].Name);

			return ExtractPath(CPathExpression.Compile(GetPath()), schema, schema.Root, ctypeSought);
		}
		
		/// <summary>
		/// Unlike the generic form, the test runs after each step and keeps the matching step: for
		/// a/b/c, reaching the sought type after b returns "a/b". The last match wins, and a match
		/// on the final step counts.
		/// </summary>
		public static CPathExpression ExtractPath(CPathExpression expr, Schema schema, Schema.ComplexType root, Schema.ComplexType ctypeSought)
		{
			bool found = false;
			int num = 0;
			CPathExpression obj = null;

			while (num < expr.Path.Length)
			{
				Schema.ElementField field = root.FindField(expr.Path[num].Name);
				if (field==null) return null; // we couldn't find the field. Probably specified namespace that doesn't match...
				
				root = schema.FindElement(field.ComplexType);

				if (root==ctypeSought)
				{
					List<CPathItem> items = new List<CPathItem>(expr.Path);
					// keep this element that we found, since the "root" that we found was the element we were seeking
					items.RemoveRange(num + 1, items.Count-(num + 1));
					CPathExpression dup = expr.Clone();
					dup.Path = items.ToArray();
					obj = CPathExpression.Compile(dup.ToString());
					
					found = true;
				}
				
				num++;
			}
			
			if (found) return obj;
			return null;
		}
		
		/// <summary>
		/// Expects another BasePath; the cast throws for other types.
		/// </summary>
		public override bool Equals(object obj)
		{
			BasePath checking = (BasePath)obj;
			if (path == null) {
				return checking.GetPath() == null;
			}
			return checking.GetPath() == GetPath();
		}
		public override int GetHashCode()
		{
			// Null paths hash to 0, matching Equals treating two null paths as equal.
			return path == null ? 0 : GetPath().GetHashCode();
		}
	}
	
	public abstract class BaseNode
	{
		public IApplicationRepository App;
		
		public XmlInfoSet storage;
		
		public IDataSource _originalData = null;
		/// <summary>
		/// Imports without copying content.
		/// </summary>
		public void ImportData(IDataSource data) {
			ImportData(data, false);
		}
		
		public abstract void ImportData(IDataSource data, bool copyContent);
		public abstract void ChangedField(string FieldName);
		
		/// <summary>
		/// Defaults report null and ignore assignment; derived nodes override them.
		/// </summary>
		public virtual Schema Schema {
			get {return null;} set {}
		}
		public virtual string SchemaElementName {
			get {return null;} set {}
		}
		
		/// <summary>
		/// Checks run in order: existing data source, then ISupportsSaxda export, then an
		/// XmlType-attributed object built into a new info set from the code schema.
		/// </summary>
		public static IDataSource GetNodeForObject(Schema codeSchema, object instance)
		{
			if (instance==null) return null;
			if (instance is IDataSource)
				return (IDataSource)instance;
			if (instance is ISupportsSaxda)
			{
				ISupportsSaxda supp = (ISupportsSaxda)instance;
				return supp.ExportData();
			}
			// Inherited attributes count here, while ExportData(Schema, object, XmlInfoSet) reads
			// only attributes declared on the instance's own type.
			XmlTypeAttribute[] atts = (XmlTypeAttribute[])instance.GetType().GetCustomAttributes(typeof(XmlTypeAttribute), true);
			if (atts.Length > 0)
			{
				Schema.ComplexType ctype = codeSchema.FindElement(atts[0].TypeName);
				if (ctype == null) throw new ApplicationException("Unable to find the object's type '"+atts[0].TypeName+"' in the code schema");
				XmlInfoSet iset = new XmlInfoSet(codeSchema, ctype.Name);
				ExportData(codeSchema, instance, iset);		
				return iset;
			}
			
			throw new ApplicationException("Invalid object: does not support ISupportsSaxda and does not have xmltype attribute.");
		}
				
		/// <summary>
		/// The instance must be a BaseNode whose App is set; the schema comes from the
		/// application's user type schema URI.
		/// </summary>
		public static void ExportData(object instance, XmlInfoSet iset)
		{
			XmlTypeAttribute[] atts = (XmlTypeAttribute[])instance.GetType().GetCustomAttributes(typeof(XmlTypeAttribute), false);
			if (atts.Length > 0)
			{
				IApplicationRepository app = ((BaseNode)instance).App;
				ExportData(app.Host.FindSchema(app.UserTypeSchemaURI), instance, iset);	
			} else
				throw new ApplicationException("The user type does not have an XmlType attribute applied");
		}
		
		/// <summary>
		/// Copies only public instance fields declared on the exact type, so inherited ones such as
		/// App and storage are not written. Null fields are skipped; primitives are stored as is;
		/// other values become data sources.
		/// </summary>
		public static void ExportData(Schema codeSchema, object instance, XmlInfoSet iset)
		{
			// Set the schema name and element name along with the schema itself
			XmlTypeAttribute[] atts = (XmlTypeAttribute[])instance.GetType().GetCustomAttributes(typeof(XmlTypeAttribute), false);
			if (atts.Length > 0)
			{
				iset.SchemaElementName = atts[0].TypeName;
				iset.Schema = codeSchema;
			} else
				throw new ApplicationException("The user type does not have an XmlType attribute applied");	

			// Go through every field in the type and insert data into the iset
			foreach (FieldInfo field in instance.GetType().GetFields(
				BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly))
			{

				object val = field.GetValue(instance);
				if (val != null)
				{
					if (val is ISupportsSaxda)
					{
						iset[field.Name] = ((ISupportsSaxda)val).ExportData();
					} else
					if (AppSharp.XAML.SaveHelper.IsReallyPrimitive(val, val.GetType()))
					{
						iset[field.Name] = val;
					} else
					if (val is Array)
					{
						Array ary = (Array)val;
						// Convert the array into an XmlNode
						if (ary.Length == 0) continue;
						
						ArrayList ary2 = new ArrayList();
						for (int i = 0 ; i < ary.Length ; i++)
						{
							// Null entries are dropped, and an array left empty is not stored; the
							// new sequence takes its schema and element name from the first
							// converted entry.
							object o = GetNodeForObject(iset.Schema, ary.GetValue(i));
							if (o!=null)
								ary2.Add(o);
						}
						ary = ary2.ToArray();

						if (ary.Length > 0) 
						{
							XmlSequence newNode = new XmlSequence(true, (ICollection)ary);
							newNode.Schema = ((IDataSourceNode)ary.GetValue(0)).Schema;
							newNode.SchemaElementName = ((IDataSourceNode)ary.GetValue(0)).SchemaElementName;
							iset[field.Name] = newNode;	
						}
					} else
					{
						// try to convert it to a data node
						IDataSource ds = GetNodeForObject(codeSchema, val);
						if (ds == null) throw new ApplicationException("Invalid object contained in array");
						iset[field.Name] = ds;
					}
				}
			}
			// If the first primary key field is still empty, a string key gets a new GUID; any
			// other key type throws.
			if (iset.GetChildData(iset.Schema.FindElement(iset.SchemaElementName).PrimaryKey.Field1) == null) {
				Schema.ComplexType ctype = iset.Schema.FindElement(iset.SchemaElementName);
				Schema.ElementField field = ctype.FindField(ctype.PrimaryKey.Field1);
				if (field.PrimitiveDataType == typeof(string)) {
					iset[ctype.PrimaryKey.Field1] = Guid.NewGuid().ToString();
				} else throw new ApplicationException("Unable to import data from instance because the primary key is not specified and is not of type string");
			}
		}
		/// <summary>
		/// Undecorated types write their fields into a clone of storage, leaving storage unchanged;
		/// generated types return storage itself.
		/// </summary>
		public virtual IDataSourceNode ExportData()
		{
			IDataSourceNode set;
			
			if (GetType().GetCustomAttributes(typeof(CeliumGeneratedAttribute),false).Length==0) { // if there's no attribute that says generated, then we must obtain a copy ourselves
				set = (IDataSourceNode)storage.Clone();
				ExportData(this, (XmlInfoSet)set);
			} else
				set = storage;
				
			return set;
		}
	}
	
}
