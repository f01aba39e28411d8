using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Resources;

namespace calrora.Grid.Cells
{
	/// <summary>
	/// This class manages a group of cells.
	/// </summary>
	public class CellListManager
	{
		public const string SmallIcon = "SmallIcon";
		/// <summary>
		/// Pairs a cell with the exception its formatter threw.
		/// </summary>
		private class EvaluationError
		{
			public BasicCell Cell;
			public Exception Error;
		}
		public const int TypicalXMargin = 10;
		public const string ForPrinter = "ForPrinter";
		/// <summary>
		/// This function is called once to evaluate what each cell will look like at some row index.
		/// </summary>
		/// <param name="row">The row to evaluate.</param>
		/// <param name="rowFormatters">Optional row formatters (Laf formatters applied to entire row) for full row.</param>
		/// <param name="leftCellList">The cells that are lined up at the left.</param>
		/// <param name="centerCellList">The cells that are lined up at the center.</param>
		/// <param name="rightCellList">The cells that are lined up at the right.</param>
		/// <param name="previewCell">Optional preview cell.</param>
		/// <param name="previewFont">Optional preview cell's font.</param>
		/// <param name="font">Optional font to use for left, center, right and any preview cells.</param>
		/// <param name="forPrinter">True if the formatters must apply to print.</param>
		/// <param name="errors">An ArrayList to return formatter errors ocurred.</param>
		/// <returns>The actual height of this row.</returns>
		public static int EvaluateCells(DataRow row, ArrayList rowFormatters, ArrayList leftCellList, ArrayList centerCellList, ArrayList rightCellList,
			BasicCell previewCell, Font previewFont, Font font, bool forPrinter, ArrayList errors)
		{
			// Row formatters fill one shared look, which is later merged over each cell's own
			// look.
			BasicLook rowLook = new BasicLook();
			if (rowFormatters != null)
			{
				foreach (BasicCell rowCell in rowFormatters)
				{
					foreach(BasicFormatter formatter in rowCell.Formatters)
					{
						try
						{
							formatter.SetData(row, rowLook);
						}
						catch(Exception e)
						{
							EvaluationError err = new EvaluationError();
							err.Cell = rowCell;
							err.Error = e;
							errors.Add(err);
						}
					}
				}
			}
			// Text and icon from row formatters are cleared so they never overwrite a cell's own
			// text or icon in the merge.
			rowLook.ResetSetting(eBasicLookSettings.blsText);
			rowLook.ResetSetting(eBasicLookSettings.blsIcon);
			int actualHeight = 0;
			// The row height is the largest ActualHeight among all left, centre and right cells;
			// it stays 0 when every list is empty.
			foreach(ArrayList list in new ArrayList[]{leftCellList, centerCellList, rightCellList})
			{
				foreach (BasicCell cell in list)
				{
					if (cell.ActualHeight > actualHeight)
					{
						actualHeight = cell.ActualHeight;
					}
					BasicLook cellLook = new BasicLook();
					// The font is set before the formatters run, so a cell formatter can replace
					// it.
					cellLook.SetSetting(eBasicLookSettings.blsFont, (object)font);
					foreach(BasicFormatter formatter in cell.Formatters)
					{
						try
						{
							formatter.SetData(row,cellLook);
						}
						catch(Exception e)
						{
							EvaluationError err = new EvaluationError();
							err.Cell = cell;
							err.Error = e;
							errors.Add(err);
						}
					}
					// Row settings win here: Merge overwrites any value the row look holds.
					cellLook.Merge(rowLook);
					cell.Look = cellLook;
				}
			}
			if (previewCell!=null)
			{
				BasicLook previewLook = new BasicLook();

				foreach(BasicFormatter formatter in previewCell.Formatters)
				{
					try
					{
						formatter.SetData(row, previewLook);
					}
					catch(Exception e)
					{
						EvaluationError err = new EvaluationError();
						err.Cell = previewCell;
						err.Error = e;
						errors.Add(err);
					}
				}
				previewLook.Merge(rowLook);
				// The preview cell always uses previewFont, even when a row formatter set a font.
				previewLook.ResetSetting(eBasicLookSettings.blsFont);
				previewLook.SetSetting(eBasicLookSettings.blsFont, previewFont);
				previewCell.Look = previewLook;
			}
			return actualHeight;
		}
		/// <summary>
		/// This function calculates and assigns bounds to the cells in their lists
		/// based on their Width, Position and actual width.
		/// </summary>
		/// <param name="actualWidth">The visible width.</param>
		/// <param name="leftCellList">The left cell list.</param>
		/// <param name="centerCellList">The center cell list.</param>
		/// <param name="rightCellList">The right cell list.</param>
		/// <param name="gap">The gap between cells.</param>
		public static void CalculateOffsets( int actualWidth, ArrayList leftCellList, ArrayList centerCellList, ArrayList rightCellList, int gap)
		{
			int left = 0;
			int leftLineOut = 0;
			int centerWidth = 0;
			int rightLimit = actualWidth;
			// Order matters: left and right cells are placed first so the centre cells can share
			// the space left between leftLineOut and rightLimit.
			foreach(ArrayList list in new ArrayList[]{leftCellList, rightCellList, centerCellList})
			{
				if (list==leftCellList)
				{
					left = 0;
				}
				else if (list==rightCellList)
				{
					left = actualWidth;
				}
				else if (list==centerCellList)
				{
					left = leftLineOut;
					if (centerCellList.Count>0)
					{
						// Centre cells share the gap equally: with leftLineOut 40, rightLimit 200,
						// two cells and gap 4, each is 200-40 = 160, 160/2-4 = 76 wide.
						int extraSpace = rightLimit - leftLineOut;
						centerWidth = extraSpace/centerCellList.Count - gap;
					}
					else
					{
						centerWidth = 0;
					}
				}
				for (int i=0;i<list.Count;i++)
				{
					BasicCell cell = null;
					if (list==rightCellList)
					{
						// Right cells are walked from the end of the list, so the last cell sits
						// at the right edge.
						cell = (BasicCell)list[list.Count-1-i];
					}
					else
					{
						cell = (BasicCell)list[i];
					}
					if (cell.Width==-1)
					{
						cell.Width = 100; //Default
					}
					int w = 0;
					if (list==centerCellList)
					{
						w = centerWidth;
					}
					else
					{
						w = cell.Width;
					}
					if (list==rightCellList)
					{
						// Right cells grow leftward from actualWidth; rightLimit follows the
						// leftmost right cell.
						left -= w + gap;
						rightLimit = left;
					}
					else
					{
						left += gap;
					}
					cell.ActualLeft = left;
					// The computed width is written back, so a centre cell's Width is overwritten
					// on each call.
					cell.Width = w;
					if (list==leftCellList)
					{
						left += w;
						leftLineOut = left;
					}
				}
			}
		}
	}
}
