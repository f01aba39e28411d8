/*
 * Keeps a SplitterCtl's running panes in step with its RunningPanes list and
 * RunningPanesByDataItem table, and lays them out. It can add a pane as a tab inside an existing
 * one, beside a run of neighbours, at the outer border, or filling the control. Side placement
 * first snapshots every pane's bounds into a Hashtable keyed by pane Key. It then cuts the
 * neighbours back along one edge, puts the new pane's rectangle in the gap and applies all
 * rectangles at once. Removal uses the MarginMgr margins to find neighbours that exactly span the
 * removed pane, grows them over it, and records the old placement on its SplitterPanes. Layout
 * changes are followed by FindSplitters and SendAdvise for the affected data items.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using AppSharp.XAML;

namespace calrora.Splitter
{
	public class RunningPaneMgr
	{
		public SplitterCtl Owner=null;
		
		public RunningPaneMgr(SplitterCtl owner)
		{
			this.Owner=owner;
		}
		
		/// <summary>
		/// Counts the names in dataItem that also appear in key, counting repeats each time; for
		/// example, key {a,b} and dataItem {b,c,b} give 2.
		/// </summary>
		private int ContainDataItem(ControlNameList key, ControlNameList dataItem)
		{
			int count=0;
			foreach (string item in dataItem)
				count+=key.Contains(item)?1:0;
			return count;
		}

		/// <summary>
		/// Orders panes by Left when xy is true, otherwise by Top, using a SortedList keyed by that
		/// coordinate; a second pane with an equal coordinate is stored under the coordinate plus
		/// one, so two panes at Top 100 sort as keys 100 and 101.
		/// </summary>
		public ControllingList SortControlling(ArrayList al, bool xy)
		{
			SortedList sl = new SortedList();
			foreach (RunningPane rp in al)
			{
				int val=xy? rp.Left : rp.Top;
				if (!sl.Contains(val))
					sl.Add(val, rp);
				else
					sl.Add(val+1, rp);
			}
			ControllingList cl=new ControllingList();
			// SortedList values come back in ascending key order, so the result runs from the
			// origin outward.
			foreach (Object val in sl.Values)
				cl.Add(val);
			return cl;
		}
		
		/// <summary>
		/// With firstLast true, the result is the pane at the lowest index holding any of the
		/// names; with firstLast false, each name takes its first match whose index exceeds the
		/// best so far, so a match at index 0 is never taken and null can come back, which is why
		/// MakePaneVisible falls back to rp2=rp1.
		/// </summary>
		private RunningPane FindDataItemInList(IList sortedList, ControlNameList dataItems, bool XY, bool firstLast)
		{
			int shortest; //closest to origin
			int start, end, step;
			RunningPane rpFirst=null;
			if (firstLast)
			{
				shortest=int.MaxValue;
				start=0;
				end=sortedList.Count-1; 
				step=1;
			}
			else
			{
				shortest=0;
				start=0;
				end=sortedList.Count-1;
				step=1;
			}
			foreach (string item in dataItems) 
			{
				for (int i=start; i<=end; i++)
				{
					RunningPane rp=null;
					if (step != -1)
						rp=(RunningPane)sortedList[i]; 
					else
						rp=(RunningPane)sortedList[sortedList.Count-i-1];
					if (rp.WindowList.Contains(item))
					{
						if (firstLast? i<shortest : i>shortest)
						{
							shortest=i;
							rpFirst=rp;
							break;
						}
					}
				}
			}
			return rpFirst;
		}
		
		/// <summary>
		/// Returns the consecutive run of col from rp1 through rp2 inclusive, e.g. [A,B,C,D] with B
		/// and C gives [B,C]; a null rp2 yields just rp1, and an rp2 that comes before rp1 runs to
		/// the end.
		/// </summary>
		private ControllingList CreateRPListFromBounds(IList col, RunningPane rp1, RunningPane rp2)
		{
			ControllingList cl=new ControllingList();
			bool inside=false;
			foreach (RunningPane rp in col) 
			{
				if (rp == rp1)
					inside=true;
				if (inside)
					cl.Add(rp);
				if (rp == rp2 ||rp2 == null)
					inside=false;
			}
			return cl;
		}

		/// <summary>
		/// Pushes each computed rectangle back to the RunningPane stored in its DataItem; this is
		/// the write-back half of CreateRectsFromRunningPanes.
		/// </summary>
		private void ApplyRectsToRunningPanes(Hashtable col)
		{
			foreach (object o in col.Values) 
			{
				SplitterCtl.SplitterRectangle sr=(SplitterCtl.SplitterRectangle)o;
				sr.DataItem.SetRect(
					sr.X, sr.Y, sr.Width, sr.Height);
			}
		}
		/// <summary>
		/// Each location maps to the opposite edge, and InsertPaneAtLocation cuts the neighbours
		/// back along that edge; plWithin and any other value throw.
		/// </summary>
		private SplitterCtl.eControlPosition PaneLocationToControlPosition(SplitterPane.ePaneLocation pl)
		{
			switch (pl) 
			{
				case SplitterPane.ePaneLocation.plAbove:
					return SplitterCtl.eControlPosition.cpBottom;
				case SplitterPane.ePaneLocation.plBelow:
					return SplitterCtl.eControlPosition.cpTop;
				case SplitterPane.ePaneLocation.plLeft:
					return SplitterCtl.eControlPosition.cpRight;
				case SplitterPane.ePaneLocation.plRight:
					return SplitterCtl.eControlPosition.cpLeft;
				default:
					throw new ApplicationException("Unknown value for pane location");
			}
		}
		public RunningPane CreateRunningPane(Object items)
		{
			return CreateRunningPane(items, true);
		}
		/// <summary>
		/// items is either one name string or a ControlNameList. For a string with add set, a pane
		/// already registered for that name is returned instead of the new one. A list registers
		/// every name to rp, but rp is not added to Owner.RunningPanes, and a name that is already
		/// registered makes Hashtable.Add throw.
		/// </summary>
		public RunningPane CreateRunningPane(Object items, bool add)
		{
			RunningPane rp=new RunningPane();
			rp.Init(Owner);
			if (items is string)
			{
				string item=(string)items;
				rp.AddSingle(item);
				rp.SetCurrentItem(item);
				if (add)
				{
					if (Owner.RunningPanesByDataItem.Contains(item))
						return (RunningPane)Owner.RunningPanesByDataItem[item];
					if (!Owner.RunningPanes.Contains(rp))
						Owner.RunningPanes.Add(rp);
					Owner.RunningPanesByDataItem.Add(item, rp);
				}
			}
			else
			{
				ControlNameList list=(ControlNameList)items;
				rp.AddMany(list);
				if (add)
					foreach (string item in list)
						Owner.RunningPanesByDataItem.Add(item, rp);
				// The first name becomes the current item, so an empty list fails here.
				rp.SetCurrentItem((string)list[0]);
			}
			return rp;
		}
		
		/// <summary>
		/// Snapshots each pane's bounds as left, top, right and bottom under its Key; a pane
		/// without an active control gets an all-zero rectangle, and two panes with the same Key
		/// make Add throw.
		/// </summary>
		private Hashtable CreateRectsFromRunningPanes(ArrayList panes)
		{
			Hashtable cl=new Hashtable();
			foreach (RunningPane rp in panes)
			{
				SplitterCtl.SplitterRectangle sr=new SplitterCtl.SplitterRectangle();
				sr.DataItem=rp;
				if (rp.ActiveControl != null)
					sr.SetRect(rp.Left, rp.Top, rp.Left+rp.Width, rp.Top+rp.Height);
				else
					sr.SetRect(0,0,0,0);
				cl.Add(rp.Key, sr);
			}
			return cl;
		}

		/// <summary>
		/// ControllingList: List of Running panes that we're inserting the new one near or within.
		/// </summary>
		public Hashtable InsertPaneAtLocation(ControllingList controlling, SplitterCtl.eControlPosition pos, string dataItem, int coord1)
		{
			// For left or right insertion the neighbours are stacked, so they are sorted by Top,
			// otherwise by Left; index 0 and Count-1 are then the two ends used for coord2 and
			// otherExtent.
			controlling=SortControlling(controlling, 
				(pos==SplitterCtl.eControlPosition.cpLeft || pos==SplitterCtl.eControlPosition.cpRight)?false:true);
			 
			// Start at the owner size and drop to the smallest neighbour extent along the cut
			// axis, so half of it never exceeds any neighbour.
			int minHeight=Owner.Height;
			int minWidth=Owner.Width;
			
			if (pos==SplitterCtl.eControlPosition.cpLeft || pos==SplitterCtl.eControlPosition.cpRight)
			{
				foreach (RunningPane rp in controlling)
				{
					if (rp.Width < minWidth)
						minWidth=rp.Width;
				}
			}
			else
			{
				foreach (RunningPane rp in controlling)
				{
					if (rp.Height < minHeight)
						minHeight=rp.Height;
				}
			}
			int sizeToUse;
			// The saved item size is reset to half the smallest neighbour when it is under 16 or
			// within 16 of the owner size, and it is capped at that half; for example, neighbour
			// widths 300 and 200 with a saved width of 10 give 100, while a saved width of 60
			// stays 60. A pane missing from PanesByDataItem just gets the half.
			SplitterPane sp=(SplitterPane)Owner.SplitterPanes.PanesByDataItem[dataItem];
			if (pos==SplitterCtl.eControlPosition.cpLeft || pos==SplitterCtl.eControlPosition.cpRight)
			{
				if (sp != null)
				{
					if (sp.ItemWidth < 16) //min edge size we want
						sp.ItemWidth=minWidth/2;
					if (sp.ItemWidth > Owner.Width - 16) 
						sp.ItemWidth=minWidth/2;
					sizeToUse=Math.Min(minWidth/2, sp.ItemWidth);
				}
				else
					sizeToUse=minWidth/2;
			}
			else
			{
				if (sp != null)
				{
					if (sp.ItemHeight < 16) //min edge size we want
						sp.ItemHeight=minHeight/2;
					if (sp.ItemHeight > Owner.Height - 16) 
						sp.ItemHeight=minHeight/2;
					sizeToUse=Math.Min(minHeight/2, sp.ItemHeight);
				}
				else
					sizeToUse=minHeight/2;
			}
			Hashtable newHT=new Hashtable();
			int coord2;
			int otherExtent;
			if (pos==SplitterCtl.eControlPosition.cpLeft || pos==SplitterCtl.eControlPosition.cpRight)
			{
				// The new pane spans the whole run, from the first neighbour's Top or Left to the
				// far edge of the last one.
				coord2=((RunningPane)controlling[0]).Top;
				RunningPane rp1=(RunningPane)controlling[controlling.Count-1];
				otherExtent=rp1.Top+rp1.Height;
			}
			else
			{
				coord2=((RunningPane)controlling[0]).Left;
				RunningPane rp1=(RunningPane)controlling[controlling.Count-1];
				otherExtent=rp1.Left+rp1.Width;
			}
			// A 5-pixel gap, the same thickness Margin.Union gives a splitter bar, is left between
			// the new pane and its cut-back neighbours.
			int offset=5;
			// The snapshot covers all panes, not just the neighbours, so the returned table
			// describes the whole layout; it replaces the empty table made above.
			newHT=CreateRectsFromRunningPanes(Owner.RunningPanes);
			// Example: for cpLeft with sizeToUse 100, a neighbour spanning 0 to 400 now starts at
			// 100.
			foreach (RunningPane rp in controlling) 
			{
				SplitterCtl.SplitterRectangle sr=(SplitterCtl.SplitterRectangle)newHT[rp.Key];
				switch (pos) 
				{
					case SplitterCtl.eControlPosition.cpLeft:
						sr.Left+=sizeToUse; break;
					case SplitterCtl.eControlPosition.cpRight:
						sr.Right-=sizeToUse; break;
					case SplitterCtl.eControlPosition.cpTop:
						sr.Top+=sizeToUse; break;
					case SplitterCtl.eControlPosition.cpBottom:
						sr.Bottom-=sizeToUse; break;
				}
			}
			//what have we placed
			SplitterCtl.SplitterRectangle newRect=(SplitterCtl.SplitterRectangle)newHT[dataItem];
			// If there is no entry under dataItem, a fresh rectangle is added under that key with
			// no DataItem set.
			if (newRect == null) 
			{
				newRect=new SplitterCtl.SplitterRectangle();
				newHT.Add(dataItem, newRect);
			}
			// Example: for cpLeft with coord1 0, sizeToUse 100 and a run from 0 to 600, the new
			// rectangle is (0,0)-(95,600), which leaves 5 pixels up to the neighbours' new Left of
			// 100.
			switch (pos) 
			{
				case SplitterCtl.eControlPosition.cpLeft:
					newRect.SetRect(coord1, coord2, 
						coord1+sizeToUse-offset, otherExtent); break;
				case SplitterCtl.eControlPosition.cpRight:
					newRect.SetRect(coord1-sizeToUse+offset, coord2, 
						coord1, otherExtent); break;
				case SplitterCtl.eControlPosition.cpTop:
					newRect.SetRect(coord2, coord1, 
						otherExtent, coord1+sizeToUse-offset); break;
				case SplitterCtl.eControlPosition.cpBottom:
					newRect.SetRect(coord2, coord1-sizeToUse+offset, 
						otherExtent, coord1); break;
			}
			return newHT;

		}
		/// <summary>
		/// A margin with an empty controlling side lies on the outer edge, and each loop keeps the
		/// last such margin. With none at all the pane goes in the centre; with only some of the
		/// four, an error is shown and null is returned.
		/// </summary>
		public RunningPane InsertPaneAtBorder(SplitterPane sp)
		{
			RunningPane rp=null;
			//Find any missing margins; use these as the drop zone
			HorizMargin topM=null;
			HorizMargin bottomM=null;
			VerticalMargin leftM=null;
			VerticalMargin rightM=null;
			foreach (HorizMargin m in Owner.MarginMgr.HorizMargins)
			{
				if (m.ControllingTops.Count == 0)
					topM=m;
				if (m.ControllingBottoms.Count == 0)
					bottomM=m;
			}
			foreach (VerticalMargin m in Owner.MarginMgr.VerticalMargins)
			{
				if (m.ControllingLefts.Count == 0)
					leftM=m;
				if (m.ControllingRights.Count == 0)
					rightM=m;
			}

			//if none missing, look in the middle; do like "Inside" but no wrapping
			if (leftM == null && rightM == null && topM == null && bottomM == null)
				return InsertPaneInCenter(sp);

			if (leftM == null || rightM == null || topM == null || bottomM == null)
			{
				MessageBox.Show(Owner, "One or more sidings missing, public error");
				return null;
			}
			// The drop cycle is started at the left outer margin's corner before ProcessDragDrop
			// places the newly created pane.
			Owner.CreateDropMarginCycle(leftM, new Point(leftM.Left, leftM.Top), false);
			rp=CreateRunningPane(sp.DataItem);
			Owner.ProcessDragDrop(rp);
			Owner.SendAdvise(sp.DataItem);
			return rp;
		}
		
		private void ClearAll()
		{
			// It iterates a clone because DataRemovePane removes from RunningPanes, and changing a
			// list while enumerating it throws.
			foreach (RunningPane rp in (ArrayList)Owner.RunningPanes.Clone())
			{
				DataRemovePane(rp);
			}
		}
		/// <summary>
		/// Unregisters the pane and each of its names, advising every name, then closes the pane
		/// and recomputes the splitters from the remaining panes.
		/// </summary>
		private void DataRemovePane(RunningPane rp)
		{
			Owner.RunningPanes.Remove(rp);
			foreach (string item in  rp.WindowList)
			{
				Owner.RunningPanesByDataItem.Remove(item);
				Owner.SendAdvise(item);
			}
			rp.CloseObject();

			Owner.MarginMgr.FindSplitters();
		}

		/// <summary>
		/// Re-registers a pane and only those names that are not already mapped, advising just
		/// those; it neither recomputes splitters nor reopens anything.
		/// </summary>
		public void ReInstatePane(RunningPane rp)
		{
			if (!Owner.RunningPanes.Contains(rp))
				Owner.RunningPanes.Add(rp);
			foreach (string item in  rp.WindowList)
			{
				if (!Owner.RunningPanesByDataItem.Contains(item))
				{
					Owner.RunningPanesByDataItem.Add(item, rp);
					Owner.SendAdvise(item);
				}
			}
		}
		/// <summary>
		/// With actionIt false, it only checks whether neighbours can absorb the pane and records
		/// the placement, without resizing or removing. When this is the only pane, every pane is
		/// cleared and true is returned whatever actionIt is, and spStored is left unchanged.
		/// </summary>
		public bool AttemptRemovePane(RunningPane rpToRemove, bool actionIt, 
			ref SplitterPane spStored)
		{
			if (Owner.RunningPanes.Count == 1)
			{
				ClearAll();
				return true;
			}
			ControlNameList cl=new ControlNameList();
			SplitterPane.ePaneLocation pl=SplitterPane.ePaneLocation.plAbove; //eventually overwriiten
			bool bSuccess=false;
			int moveCalc=0;
			if (rpToRemove == null)
				return false;
			int width=rpToRemove.Width;
			int height=rpToRemove.Height;
			ArrayList[] marginSets=
				{
					Owner.MarginMgr.FindMarginsForPane(rpToRemove, true),
					Owner.MarginMgr.FindMarginsForPane(rpToRemove, false)
				};
			foreach (ArrayList shares in marginSets)
			{
				foreach (Margin m in shares)
				{
					bool bHorizMargin=(m is HorizMargin);
					bool[] searches={true, false};
					// Each margin is tried with its sides both ways round, so rpToRemove can sit
					// on either side; cl2 is always the opposite side, whose panes would take over
					// the space.
					foreach (bool bFirstOne in searches) //make it so we don't duplicate code with swapping, hopefully
					{
                        ControllingList cl1, cl2;
						if (bFirstOne)
						{ 
							cl1=m.Controlling1;
							cl2=m.Controlling2;
						}
						else
						{
							cl1=m.Controlling2;
							cl2=m.Controlling1;
						}

						if (cl1.Contains(rpToRemove)) 
						{
							bool bPartFound=false;
							//Make sure running panes are sorted so that all panes that we would want
							// to absorb the insertion are consecutive, even if the margin
							// is segmented.
							RunningPane rpFirst=null;
							RunningPane rpLast=null;
							ArrayList sortedList=new ArrayList();
							// The run must start exactly where rpToRemove starts and end exactly
							// where it ends; for example, removing 100-300 beside neighbours 0-95,
							// 100-195 and 200-300 picks the last two.
							foreach (RunningPane rp in SortControlling(cl2, bHorizMargin))
							{
								int rpStart=(bHorizMargin)?rp.Left : rp.Top;
								int rpToRemoveStart=(bHorizMargin)?rpToRemove.Left : rpToRemove.Top;
								int rpEnd=(bHorizMargin)?rp.Right : rp.Bottom;
								int rpToRemoveEnd=(bHorizMargin)?rpToRemove.Right : rpToRemove.Bottom;
								if (!bPartFound && rpStart == rpToRemoveStart)
								{
									rpFirst=rp; //Start of list
									bPartFound=true;
								}
								if (bPartFound)
									sortedList.Add(rp);
								if (bPartFound && rpEnd == rpToRemoveEnd)
								{
									rpLast=rp;
									bPartFound=false;
									break;
								}
							}
							// If the edges don't both match, the search moves on to the next
							// orientation or margin.
							if (rpFirst != null && rpLast != null)
							{
								foreach (RunningPane rp in sortedList) 
								{
									if (actionIt)
									{

										if (!bFirstOne) 
										{
											// Here the neighbours lie after the removed pane, so
											// their near edge moves back to its edge and they grow
											// by the distance moved; for example, Top 300 with
											// Height 100, after removing a pane at Top 100,
											// becomes Top 100 with Height 300.
											moveCalc=(bHorizMargin)? rp.Top : rp.Left;
											//move anything that is overhanging into blank space
											if (bHorizMargin)
											{
												rp.Top=rpToRemove.Top;
												rp.Height+=moveCalc-rp.Top;
											}
											else
											{
												rp.Left=rpToRemove.Left;
												rp.Width+=moveCalc-rp.Left;
											}
										}
										else
										{
											// Here the neighbours lie before it, so they keep
											// their origin and grow by the removed extent plus the
											// 5-pixel gap.
											moveCalc=(bHorizMargin)? rpToRemove.Height : rpToRemove.Width;
											//move anything that is overhanging into blank space
											if (bHorizMargin)
											{
												rp.Height+=moveCalc+5+0;
											}
											else
											{
												rp.Width+=moveCalc+5+0;
											}
										}
									}
									cl.AddMany(rp.WindowList);
								}
								// Records which side of the neighbours the removed pane was on:
								// for a horizontal margin, plAbove when it was in Controlling1 and
								// plBelow otherwise; for a vertical margin, plLeft or plRight in
								// the same way.
								pl=(bHorizMargin)
									? (bFirstOne? SplitterPane.ePaneLocation.plAbove : SplitterPane.ePaneLocation.plBelow)
									: (bFirstOne? SplitterPane.ePaneLocation.plLeft : SplitterPane.ePaneLocation.plRight) ;
								bSuccess=true;
								break;
							}
						}
					}
					if (bSuccess)
						break;
				}
				if (bSuccess)
					break;
			}
			if (!bSuccess)
				return false;
			if (actionIt)
				DataRemovePane(rpToRemove);
			// The names are still read after DataRemovePane; each one's SplitterPane gets the
			// neighbours' names, location and old size, and spStored ends as the last name's pane.
			foreach (string item in rpToRemove.WindowList)
			{
				SplitterPane sp=(SplitterPane)Owner.SplitterPanes.PanesByDataItem[item];
				sp.SetLocation(Owner, cl, (ControlNameList)rpToRemove.WindowList.Clone(),
					pl, width, height);
				spStored=sp;
			}
			return true;
		}

		/// <summary>
		/// Insert into center of existing pane or first running pane if no pane is hit.
		/// </summary>
		public RunningPane InsertPaneInCenter(SplitterPane sp)
		{
			RunningPane rp=null;
			rp=CreateRunningPane(sp.DataItem);
			rp.SetRect(5, 5, 
					rp.Owner.Width-2*5, rp.Owner.Height-2*5);
			rp.ActiveControl.Show();
			Owner.MarginMgr.FindSplitters();
			Owner.CaptureSizes();
			Owner.SendAdvise(sp.DataItem);
			return rp;
		}
		/// <summary>
		/// With no panes, the item fills the control. plWithin adds it as a tab to the first
		/// sibling already shown. Any other relation scores each side of every margin and wraps the
		/// new pane against the best run, falling back to the border when nothing scores.
		/// </summary>
		public RunningPane MakePaneVisible(SplitterPane sp)
		{
			RunningPane rp=null;
			if (Owner.RunningPanes.Count == 0)
				return InsertPaneInCenter(sp);
			if (sp.Relative == SplitterPane.ePaneLocation.plWithin)
			{
				bool bFound=false;
				//find the matching running pane with the closest coordinates and insert inside it.
				foreach (string dest in sp.SiblingTabs)
				{
					if (Owner.RunningPanesByDataItem.Contains(dest))
					{
						RunningPane part=(RunningPane)Owner.RunningPanesByDataItem[dest];
						ControlNameList cl=(ControlNameList)part.WindowList.Clone();
						part.AddSingle(sp.DataItem);
						Owner.RunningPanesByDataItem.Add(sp.DataItem, part);
						Owner.RefreshCaptionObjects();
						part.TabBar.SetTab(sp.DataItem);

						bFound=true;
						rp=part;
						break;
					}
				}
				if (!bFound)
				{
					Owner.SendAdvise(sp.DataItem);
					return InsertPaneAtBorder(sp);
				}
			}
			else //above, below right, left
			{
				//first find the one that has the most containing controls in it.
				ArrayList al=new ArrayList();
				foreach (System.Collections.ArrayList ls in new System.Collections.ArrayList[] {Owner.MarginMgr.HorizMargins, Owner.MarginMgr.VerticalMargins})
				{
					foreach (Margin m in ls)
					{
						foreach (ControllingList col in new ControllingList[] {m.Controlling1, m.Controlling2})
						{
							// Each name in the side that is a relative item adds one, and any
							// other name sets hasOthers. A pane close to its minimum height
							// (horizontal margins) or width (vertical margins) zeroes the side.
							// Sides holding only {a} and {b} for RelativeItem {a,b} score 2, plus
							// 1 for all found and 1 for no others, giving 4.
							int count=0; //to find the one with the greatest amount we need to insert into
                            bool hasOthers=false;
							bool tooSmall=false;
							Hashtable tbl=new Hashtable();
							foreach (RunningPane rpPane in col)
							{
								foreach (string item in rpPane.WindowList)
								{
									if (sp.RelativeItem.Contains(item))
										count++;
									else
										hasOthers=true;
									//If any of the panes are been moved too small, don't allow this to be a parent
									if (ls == Owner.MarginMgr.HorizMargins && rpPane.IsCloseToMinHeight())
									{
										count=0;
										tbl.Clear();
										hasOthers=true;
										tooSmall=true;
										break;
									}
									else if (ls == Owner.MarginMgr.VerticalMargins && rpPane.IsCloseToMinWidth())
									{
										count=0;
										tbl.Clear();
										hasOthers=true;
										tooSmall=true;
										break;
									}
                                    tbl.Add(item, item);
								}
								if (tooSmall)
									break;
							}//foreachrp
							bool allFound=true;
							foreach (string dest in sp.RelativeItem)
								if (!tbl.Contains(dest))
									allFound=false;
							if (allFound)
								count++; 
							if (!hasOthers)
								count++; //favor panes that contain nothing else
							if (count > 0)
							{
								MarginReference mRef=new MarginReference();
								mRef.Ours=count;
								mRef.PaneList=col;
								al.Add(mRef);
							}
						}//foreach col
					}
				}
				// Only a score above zero counts, and on a tie the first side found is kept, since
				// the test is strict.
				int mostOurs=0;
				MarginReference mostOursMref=null;
				foreach (MarginReference mrefs in al)
					if (mrefs.Ours > mostOurs)
					{
						mostOurs=mrefs.Ours;
						mostOursMref=mrefs;
					}
				if (null == mostOursMref)
				{
					Owner.SendAdvise(sp.DataItem);
					return InsertPaneAtBorder(sp);
				}
				//wrap the row/col around the insert control
				bool bXY=(sp.Relative != SplitterPane.ePaneLocation.plAbove && sp.Relative != SplitterPane.ePaneLocation.plBelow);
				ControllingList sortedMaxCol=SortControlling(mostOursMref.PaneList, !bXY);
				//find min
				RunningPane rp1=FindDataItemInList(sortedMaxCol, sp.RelativeItem, bXY, true);
				RunningPane rp2=FindDataItemInList(sortedMaxCol, sp.RelativeItem, bXY, false);
				if (rp2 == null)
					rp2=rp1;
				ControllingList newcol=CreateRPListFromBounds(sortedMaxCol, rp1, rp2);
				rp=CreateRunningPane(sp.DataItem);
				SplitterCtl.eControlPosition pos=PaneLocationToControlPosition(sp.Relative);
				ShowDataItem(bXY, rp, pos, newcol, sp.DataItem, rp1, rp2);
				Owner.MarginMgr.FindSplitters();
			}//within
			Owner.SendAdvise(sp.DataItem);
			return rp;
		}

		/// <summary>
		/// Insert data item into control based on configration set in dialog box.
		/// </summary>
		public void ShowDataItem(bool bXY, RunningPane newRP, SplitterCtl.eControlPosition pos, ControllingList newcol, string dataItem, RunningPane rp1, RunningPane rp2)
		{
			// A missing bound hands the item to Owner.InsertAnywhere without any layout here.
			if (rp1 == null || rp2 == null)
			{
				Owner.InsertAnywhere(dataItem);
				return;
			}
			Hashtable ht=null;
			// coord1 is the run's outer edge on the chosen side: the first pane's Left or Top for
			// cpLeft or cpTop, otherwise the last pane's Right or Bottom.
			if (bXY)
				ht=InsertPaneAtLocation(newcol, pos, dataItem, (pos==SplitterCtl.eControlPosition.cpLeft)? rp1.Left:rp2.Right);
			else
				ht=InsertPaneAtLocation(newcol, pos, dataItem, (pos==SplitterCtl.eControlPosition.cpTop)? rp1.Top:rp2.Bottom);
			ApplyRectsToRunningPanes(ht);
			// The new rectangles have already been applied by this point.
			if (newRP.ActiveControl == null)
			{
				MessageBox.Show("There was a problem that stopped us from being able to display this window.", "Internal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			newRP.ActiveControl.Show();
			if (newRP.Multiple) 
			{ 
				Owner.GetTabObject(newRP).SetTab(newRP.ActiveControl.Name);
			}
			Owner.LayoutHost.RemoveAvailable(dataItem);
		}
	}
}
