/*
 * Edit control bound to one schema field. It is initialized with a field id, the field, an image
 * lookup and a host, and tracks enabled and dirty state.
 */
using System;
using System.Data;
using calrora;

namespace ZenriNex
{
	public interface IEditControl : IControlWithValue
	{
		void Init(string fieldID, Schema.ElementField field, ImageLookup picLookup, IEditControlHost host);
		bool DisplayCaption { get;}		
		bool Enabled { get;set; }
		bool Dirty { get;set;}
		Type DataType { get;}		
		DataRow ParentContextRow {set;}
		string Path { set;}
	}
}
