/*
 * Services that an edit control calls back into: dirty reporting, captions, fonts, committing, and
 * the node being edited.
 */
using System.Drawing;

namespace ZenriNex
{
	public interface IEditControlHost
	{
		void DirtyChanged(string id, bool dirty);
		IQueryEngineHost QueryHost {get;}
		string GetFieldCaption(string fieldID);
		Font BoldFont {get;}
		Font RegularFont {get;}
		void CommitChanges();
		IDataSourceNode GetEditingNode();
	}
}
