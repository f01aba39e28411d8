/*
 * Builds and maintains the draggable splitter strips, called margins, that lie along the edges of
 * the panes of an owning SplitterCtl. FindSplitters runs the sequence: GatherMargins puts a strip
 * on each side of every running pane, MergeMargins joins strips that touch, CorrectMargins pulls
 * them into the owner's bounds, and UpdateAllControlPositions moves the panes to meet them. Each
 * margin lists the panes on its two sides, which is how a moved strip finds the panes and strips
 * it affects. Owner is not serialized and must be set before use.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Windows.Forms;
using calrora;
using System.Diagnostics;

namespace calrora.Splitter
{
	[Serializable]
	public class MarginManager : ISerializable
	{
		/// <summary>
		/// Strip thickness, slack around pane edges, and merge distance.
		/// </summary>
		public const int Tolerance = 5;

		[AppSharp.XAML.ContainsType(typeof(HorizMargin))]
		public ArrayList HorizMargins = new ArrayList();
		[AppSharp.XAML.ContainsType(typeof(VerticalMargin))]
		public ArrayList VerticalMargins = new ArrayList();
		public int Width = -1;
		public int Height = -1;
		public int OriginalHeight = -1;
		public int OriginalWidth = -1;

		[Obsolete] public ArrayList RunningPanes;
		[Obsolete] public Hashtable RunningPanesByDataItem;

		[NonSerialized] public SplitterCtl Owner;

		/// <summary>
		/// Reads the six keys that GetObjectData writes, so the names must match.
		/// </summary>
		public MarginManager (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			HorizMargins = (ArrayList) info.GetValue("HorizMargins",typeof(ArrayList));
			VerticalMargins = (ArrayList) info.GetValue("VerticalMargins",typeof(ArrayList));
			Width = info.GetInt32("Width");
			Height = info.GetInt32("Height");
			OriginalHeight = info.GetInt32("OriginalHeight");
			OriginalWidth = info.GetInt32("OriginalWidth");
		}

		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("HorizMargins",HorizMargins);
			info.AddValue("VerticalMargins",VerticalMargins);
			info.AddValue("Width",Width);
			info.AddValue("Height",Height);
			info.AddValue("OriginalHeight",OriginalHeight);
			info.AddValue("OriginalWidth",OriginalWidth);
		}

		public MarginManager()
		{
		}


		public MarginManager(SplitterCtl owner)
		{
			Owner = owner;
		}

		public void GatherMargins()
		{
			VerticalMargins = new ArrayList();
			int left = -1;
			int right = -1;
			int top = -1;
			int bottom = -1;
		
			// A pane at Left 100, Width 200, Top 50, Height 80 gets vertical strips over X 95..100
			// and 300..305 spanning Y 45..135. The horizontal pass below gives it strips over Y
			// 45..50 and 130..135 spanning X 95..305.
			foreach (RunningPane rp in Owner.RunningPanes)
			{
				left = rp.Left;
				right = rp.Left + rp.Width;
				top = rp.Top;
				bottom = rp.Top + rp.Height;

				// left
				VerticalMargin vm = new VerticalMargin();
				vm.ScreenX1 = left - Tolerance;
				vm.ScreenX2 = left;
				vm.ScreenY1 = top - Tolerance;
				vm.ScreenY2 = bottom + Tolerance;
				vm.ControllingLefts.Add(rp);
				VerticalMargins.Add(vm);
				
				// right
				vm = new VerticalMargin();
				vm.ScreenX1 = right;
				vm.ScreenX2 = right + Tolerance;
				vm.ScreenY1 = top - Tolerance;
				vm.ScreenY2 = bottom + Tolerance;
				vm.ControllingRights.Add(rp);
				VerticalMargins.Add(vm);
			}

			HorizMargins = new ArrayList();
			foreach (RunningPane rp in Owner.RunningPanes)
			{
				left = rp.Left;
				right = rp.Left + rp.Width;
				top = rp.Top;
				bottom = rp.Top + rp.Height;

				// top
				HorizMargin hm = new HorizMargin();
				hm.ScreenX1 = left - Tolerance;
				hm.ScreenX2 = right + Tolerance;
				hm.ScreenY1 = top - Tolerance;
				hm.ScreenY2 = top;
				hm.ControllingTops.Add(rp);
				HorizMargins.Add(hm);
				
				// bottom
				hm = new HorizMargin();
				hm.ScreenX1 = left - Tolerance;
				hm.ScreenX2 = right + Tolerance;
				hm.ScreenY1 = bottom;
				hm.ScreenY2 = bottom + Tolerance;
				hm.ControllingBottoms.Add(rp);
				HorizMargins.Add(hm);

			}


		}

		/// <summary>
		/// Compares every ordered pair of strips. When two intersect within Tolerance, the first
		/// absorbs the second through Margin.Union with itself as target and takes any controlling
		/// panes it lacks. The second is then marked Merged so later pairs skip it.
		/// </summary>
		public void MergeMargins(ArrayList margins)
		{
			bool keepGoing = true;
			int iter = 0;
			ArrayList newList = new ArrayList();

			while (keepGoing && iter < Tolerance)
			{
				newList = new ArrayList();

				ArrayList deletionList = new ArrayList();
				iter++;
				keepGoing = false;

				foreach (Margin m1 in margins)
				{
					foreach (Margin m2 in margins)
					{
						if (m1 != m2)
						{
							if (m1.Merged != 1 && m2.Merged != 1)
							{
								Margin m1c = m1.Clone();
								Margin m2c = m2.Clone();;
							
								if (m1.Intersects(m2, Tolerance))
								{
								
									Margin newMargin = m1;

									Margin.Union(m1, m2, newMargin, m1 is HorizMargin);

									foreach (RunningPane rp in m2.Controlling1)
									{
										if (!newMargin.Controlling1.Contains(rp))
										{
											newMargin.Controlling1.Add(rp);
										}
									}
									foreach (RunningPane rp in m2.Controlling2)
									{
										if (!newMargin.Controlling2.Contains(rp))
										{
											newMargin.Controlling2.Add(rp);
										}
									}
									m2.Merged = 1;
									newMargin.Merged = 0;
								}
							}
						}
					}
				}

				// go through and remove m2s	
				newList = (ArrayList) margins.Clone();
				// The list is refilled in place so the caller's list, such as HorizMargins, keeps
				// only the surviving strips.
				margins.Clear();
				foreach (Margin m in newList)
				{
					if (m.Merged != 1)
					{
						margins.Add(m);
					}
				}
			}
		}

		/// <summary>
		/// Matches panes by WindowList.Key, not by reference, on either side of each margin of the
		/// chosen orientation (true means horizontal). Each margin is returned once.
		/// </summary>
		public ArrayList FindMarginsForPane(RunningPane searchRP, bool horizVert)
		{
			ArrayList returnedMargins = new ArrayList();
			ArrayList marginsToSearch = horizVert ? this.HorizMargins : this.VerticalMargins;
			foreach(Margin m in marginsToSearch)
			{
				foreach(ControllingList l in new ControllingList[] { m.Controlling1, m.Controlling2 } )
				{
					foreach (RunningPane rp in l)
					{
						if (rp.WindowList.Key == searchRP.WindowList.Key)
						{
							if (!returnedMargins.Contains(m))
							{
								returnedMargins.Add(m);
							}
						}
					}
				}
			}
			return returnedMargins;
		}

		/// <summary>
		/// Moving a strip resizes the panes on both its sides, so every strip of the other
		/// orientation that touches those panes has its extent recomputed.
		/// </summary>
		public void UpdateConnectedMargins(Margin margin)
		{

			foreach (ControllingList l in new ControllingList[] { margin.Controlling2, margin.Controlling1 })
			{
				foreach(RunningPane rp in l)
				{
					ArrayList marginsForWindow;
					marginsForWindow = FindMarginsForPane(rp, !(margin is HorizMargin));
					foreach (Margin newMargin in marginsForWindow)
					{
						UpdateMarginFromControls(newMargin);
					}
				}
			}
		}

		/// <summary>
		/// Spans the strip from the smallest to the largest pane edge on one side, using
		/// Controlling2 only if Controlling1 is empty. Horizontal strips use pane Left and Width;
		/// vertical strips use Top and Height.
		/// </summary>
		private void UpdateMarginFromControls(Margin margin)
		{
			double mostLeft = Double.MaxValue;
			double mostRight = 0;

			ControllingList cl = margin.Controlling1;
			if (cl.Count == 0)
			{
				cl = margin.Controlling2;
			}

			bool horiz = margin is HorizMargin;

			foreach (RunningPane rp in cl)
			{
				int left = horiz ? rp.Left : rp.Top;
				int width = horiz ? rp.Width : rp.Height;

				if (left < mostLeft)
				{
					mostLeft = left;
				}
				if (left > mostRight)
				{
					mostRight = left;
				}
				if (left + width < mostLeft)
				{
					mostLeft = left + width;
				}
				if (left + width > mostRight)
				{
					mostRight = left + width;
				}
			}

			if (mostLeft == Double.MaxValue)
			{
				Debug.Assert(false);
			}

			// Panes spanning 100..400, with owner width 800 and OriginalWidth 400, give scale 2,
			// so the strip becomes 50..200.
			double scale = 0;

			if (horiz)
			{
				scale = (double) Owner.Width / OriginalWidth;	
			}
			else
			{
				scale = (double) Owner.Height / OriginalHeight;	
			}

			mostLeft = mostLeft / scale;
			mostRight = mostRight / scale;

			if (horiz)
			{
				margin.ScreenX1 = (int) mostLeft;
				margin.ScreenX2 = (int) mostRight;
			}
			else
			{
				margin.ScreenY1 = (int) mostLeft;
				margin.ScreenY2 = (int) mostRight;
			}

			// The current size becomes the baseline for the next call.
			OriginalWidth = Owner.Width;
			OriginalHeight = Owner.Height;
		}

		/// <summary>
		/// Stages bounds without moving anything. Panes below the strip start at its lower edge,
		/// and panes above it end at its upper edge, so a pane with top 50 above a strip at Y
		/// 130..135 gets height 80. Panes without an ActiveControl are skipped.
		/// </summary>
		private void UpdateControlPositionsHoriz(HorizMargin horizMargin)
		{
			// controls to the north
			foreach (RunningPane rp in horizMargin.ControllingTops)
			{
				if (rp.ActiveControl != null)
				{
					rp.ProvisionalTop = horizMargin.ScreenY2;
					rp.ProvisionalHeight = rp.GetProvisionalTop() + rp.GetProvisionalHeight() - horizMargin.ScreenY2;
				} 
			}
			// controls to the south
			foreach (RunningPane rp in horizMargin.ControllingBottoms)
			{
				if (rp.ActiveControl != null)
				{
					rp.ProvisionalHeight = horizMargin.ScreenY1 - rp.GetProvisionalTop();
				}
			}

		}

		/// <summary>
		/// Same staging sideways: ControllingLefts panes start at the strip's right edge, and
		/// ControllingRights panes end at its left edge.
		/// </summary>
		private void UpdateControlPositionsVertical(VerticalMargin vertMargin)
		{
			// controls to the east
			foreach (RunningPane rp in vertMargin.ControllingLefts)
			{
				if (rp.ActiveControl != null)
				{
					rp.ProvisionalLeft = vertMargin.ScreenX2;
					rp.ProvisionalWidth = rp.GetProvisionalLeft() + rp.GetProvisionalWidth() - vertMargin.ScreenX2;
				} 
			}
			// controls to the west
			foreach (RunningPane rp in vertMargin.ControllingRights)
			{
				if (rp.ActiveControl != null)
				{
					rp.ProvisionalWidth = vertMargin.ScreenX1 - rp.GetProvisionalLeft();
				}
			}
		}

		public void UpdateAllControlPositions()
		{
			// Staging twice lets edges set late in the first round reach the strips handled before
			// them.
			for (int iter = 0; iter < 2; iter++)
			{
				foreach (HorizMargin horizMargin in HorizMargins)
				{
					UpdateControlPositionsHoriz(horizMargin);
				}
				// vertical
				foreach (VerticalMargin vertMargin in VerticalMargins)
				{
					UpdateControlPositionsVertical(vertMargin);
				}
			}
			// Staged bounds are applied only after all strips are processed, and only to panes
			// with an ActiveControl.
			foreach (RunningPane control in Owner.RunningPanes)
			{
				if (control.ActiveControl != null)
				{
					control.ApplyProvisionalLocation();
				}
			}
			Owner.SetCaptionPositions();
		}

		/// <summary>
		/// Orientation comes from the margin's type. Panes only in Controlling2 send the strip to
		/// the far edge (owner height 400 gives Top 395), and panes only in Controlling1 send it to
		/// 0. The strip is then clamped inside the owner and made Tolerance thick.
		/// </summary>
		private void CorrectMargin(Margin marg, bool horizVert)
		{
			horizVert = marg is HorizMargin;
			if (marg.Controlling1.Count == 0 && marg.Controlling2.Count > 0)
			{
				if (horizVert)
				{
					marg.Top = Owner.Height - Tolerance;
				}
				else
				{
					marg.Left = Owner.Width - Tolerance;
				}
			}

			if (marg.Controlling1.Count > 0 && marg.Controlling2.Count == 0)
			{
				if (horizVert)
				{
					marg.Top = 0;
				}
				else
				{
					marg.Left = 0;
				}
			}

			if (marg.Left < 0)
			{
				marg.Left = 0;
			}
			if (marg.Right > Owner.Width)
			{
				marg.Right = Owner.Width;
			}
			if (marg.Top < 0)
			{
				marg.Top = 0;
			}
			if (marg.Bottom > Owner.Height)
			{
				marg.Bottom = Owner.Height;
			}
			if (horizVert)
			{
				marg.Height = Tolerance;
			}
			else
			{
				marg.Width = Tolerance;
			}

		}

		public void CorrectMargins()
		{
			foreach(HorizMargin m in HorizMargins)
			{
				CorrectMargin(m, true);
			}
			foreach(VerticalMargin m in VerticalMargins)
			{
				CorrectMargin(m, false);
			}
		}

		/// <summary>
		/// Merging comes before clamping, and the scaling baseline comes from this manager's Width
		/// and Height, not Owner's.
		/// </summary>
		public void FindSplitters()
		{
			GatherMargins();
			MergeMargins(HorizMargins);
			MergeMargins(VerticalMargins);
			OriginalHeight = this.Height;
			OriginalWidth = this.Width;
			CorrectMargins();
			UpdateAllControlPositions();
		}

		/// <summary>
		/// Takes the first hit of each orientation; a reference with no hit keeps the caller's
		/// value.
		/// </summary>
		public void GetAtLocation(int x, int y, ref HorizMargin horizMarginOut, ref VerticalMargin vertMarginOut)
		{
			foreach (HorizMargin hm in HorizMargins)
			{
				if (hm.Intersects(x,y))
				{
					horizMarginOut = hm;
					break;
				}
			}
			foreach (VerticalMargin vm in VerticalMargins)
			{
				if (vm.Intersects(x,y))
				{
					vertMarginOut = vm;
					break;
				}
			}
		}

		/// <summary>
		/// Lists one margin per CRLF-terminated line, horizontal strips first.
		/// </summary>
		public override string ToString()
		{
			string s = "";
			foreach (Margin m in HorizMargins )
			{
				s += m.ToString() + "\r\n";
			}
			foreach (Margin m in VerticalMargins )
			{
				s += m.ToString() + "\r\n";
			}
			return s;
		}
	}
}
