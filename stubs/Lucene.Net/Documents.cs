// Stands in for the Lucene.Net 2.x Lucene.Net.Documents.Document and Field (Field.Store, Field.Index, Field.TermVector,
// document and field boosts) as 005_ObleRen calls them; hands on to Lucene.Net 4.8.
extern alias L48;

using System.Collections.Generic;

namespace Lucene.Net.Documents
{
	public sealed class Document
	{
		internal List<Field> fields = new List<Field>();
		internal float boost = 1.0f;

		public void Add(Field field)
		{
			fields.Add(field);
		}

		/// <summary>The first field of that name, or null.</summary>
		public Field GetField(string name)
		{
			foreach (Field f in fields)
				if (f.name == name)
					return f;
			return null;
		}

		/// <summary>Multiplies into the boost of every indexed field when the document is added.</summary>
		public void SetBoost(float boost)
		{
			this.boost = boost;
		}

		/// <summary>The 4.8 document to index; a 4.8 index has no document boost, so it goes into each indexed field.</summary>
		internal L48::Lucene.Net.Documents.Document ToLucene()
		{
			var doc = new L48::Lucene.Net.Documents.Document();
			foreach (Field f in fields)
			{
				var type = new L48::Lucene.Net.Documents.FieldType();
				type.IsStored = f.store == Field.Store.YES;
				type.IsIndexed = f.index != Field.Index.NO;
				type.IsTokenized = f.index == Field.Index.TOKENIZED;
				type.StoreTermVectors = type.IsIndexed && f.termVector == Field.TermVector.YES;
				var lf = new L48::Lucene.Net.Documents.Field(f.name, f.value, type);
				if (type.IsIndexed)
					lf.Boost = f.boost * boost;
				doc.Add(lf);
			}
			return doc;
		}

		/// <summary>A found document: its stored fields.</summary>
		internal static Document FromLucene(L48::Lucene.Net.Documents.Document doc)
		{
			Document ret = new Document();
			foreach (L48::Lucene.Net.Index.IIndexableField f in doc.Fields)
				ret.Add(new Field(f.Name, f.GetStringValue(), Field.Store.YES, Field.Index.NO, Field.TermVector.NO));
			return ret;
		}
	}

	public sealed class Field
	{
		public enum Store { YES, NO }
		public enum Index { NO, TOKENIZED, UN_TOKENIZED }
		public enum TermVector { NO, YES }

		internal string name;
		internal string value;
		internal Store store;
		internal Index index;
		internal TermVector termVector;
		internal float boost = 1.0f;

		public Field(string name, string value, Store store, Index index, TermVector termVector)
		{
			if (name == null || value == null)
				throw new System.ArgumentNullException(name == null ? "name" : "value");
			if (store == Store.NO && index == Index.NO)
				throw new System.ArgumentException("it doesn't make sense to have a field that is neither indexed nor stored");
			if (index == Index.NO && termVector != TermVector.NO)
				throw new System.ArgumentException("cannot store term vector information for a field that is not indexed");
			this.name = name;
			this.value = value;
			this.store = store;
			this.index = index;
			this.termVector = termVector;
		}

		public string StringValue()
		{
			return value;
		}

		public void SetBoost(float boost)
		{
			this.boost = boost;
		}
	}
}
