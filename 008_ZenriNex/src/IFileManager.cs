/*
 * Opens, saves and creates files named by moniker strings, with flags for which operations are
 * supported. It also reports unsaved state through IsDirty and an event.
 */
using System;

namespace ZenriNex
{
	/// <summary>
	/// Implemented by file managers, coordinates setting dirty flag
	/// </summary>
	public interface IFileManager
	{
		string FileClassName { get; }
		bool SupportsOpening { get; }
		bool SupportsSaving { get; }
		bool SupportsSaveAs { get; }
		bool IsDirty { get; }
		FileOpenResult OpenMoniker(string moniker);
		string ShowOpenDialog();
		FileSaveResult Save(string moniker);
		/// <summary>
		/// Takes the current moniker and returns the one chosen, as a string.
		/// </summary>
		string ShowSaveAsDialog(string currentMoniker);
		string NewFile(bool useDefaultTemplate);
		event EventHandler DirtyFlagChanged;
	}
}
