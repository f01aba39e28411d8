/*
 * Contract between the data viewer and the component hosting it. It covers row redrawing, column,
 * sort and selection queries, bulk-change bracketing, update notifications and calls marshalled
 * onto the GUI thread.
 */
using System;
using System.Drawing;
using System.Data;
using System.Collections;

using ZenriNex;

using calrora;

namespace ObleRen
{
	public interface IDataViewerComponent
	{
		void RedrawRow(DataRow row, IDictionary changedFields, bool reevaluate);
		QueryView Root { get; }
		bool GetOptionsQEVisible(QueryView view);
		bool GetOptionsHeaderVisible(QueryView view);

		System.Drawing.Font Font { get; }
		IQueryEngineHost QueryHost { get; }
		ImageLookup PicLookup { get; }

		/// <summary>
		/// The ref parameters let the implementation return row formatters and the allowPreview
		/// flag alongside the columns.
		/// </summary>
		SelectedColumn[] GetSelectedColumns(QueryView view, ref QueryView.RowFormatter[] selRowFormatters, string nodePath, ref bool allowPreview);
		SortColumn[] GetSelectedSort(QueryView view);

        System.Drawing.Font PreviewFont { get; }

		void RefreshLayout(QueryView view);
        XmlGridUpdateIndicatorConfig GetUpdateIndicatorConfig();

		/// <returns>Array of DataRow</returns>
		ICollection GetSelection();

		/// <summary>
		/// LastRowInserted can be read and replaced; SelectNextInsert can only be set.
		/// </summary>
		DataRow LastRowInserted { get; set; }
		/// <returns>false if the requested row cannot be selected or displayed</returns>
		bool SelectRow(DataRow row);
		bool SelectNextInsert
		{
			set;
		}
        void BeginBulkChanges();
        void EndBulkChanges();

        void ShowUpdate(DataRow row, XmlDataView.UpdateInfo update);
        void UpdateNotification(DataRow row);
        void Redraw();
        /// <summary>
        /// The member to call is named by a string, and its arguments are packed into prams.
        /// </summary>
        bool CallbackOnGuiThread(object target, string method, params object[] prams);
        void StartingQuery(XmlDataView.ProcessedLayoutForType layout);
    }
}
