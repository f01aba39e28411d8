/*
 * Holds the serializable layout records for a splitter window host and the live wrappers that put
 * controls on screen. SplitterPane describes one named item: its caption style, where it sits
 * relative to other items, and its saved size and icon. RunningPane groups one or more item names
 * shown together in one area, keeps its logical rectangle in OldX/OldY/OldWidth/OldHeight, and
 * places the visible control below any caption space. It resolves names through Owner, so Init
 * must run before the sizing, caption or icon members are used. The margin classes list the
 * running panes on either side of a margin, and DraggedControl carries one object through drag and
 * drop.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using AppSharp.XAML;


namespace calrora.Splitter
{
	[Serializable] public class SplitterPane : ISerializable
	{
		/// <summary>
		/// The upper-case names are aliases with the same values as the ft names, so SUNKEN equals
		/// ftNormalCaption and a switch cannot list both.
		/// </summary>
		public enum eFrameType { ftNormalCaption, ftStaticCaption, ftNoCaption, SUNKEN = ftNormalCaption, Static = ftStaticCaption, Disabled = ftNoCaption }
		public enum ePaneLocation { plAbove, plBelow, plLeft, plRight, plWithin }
			
		public Rectangle FloatingRect=new Rectangle(0,0,0,0);
		public bool Available=true;
		public string Title="";
		public string DataItem="";
		/// <summary>
		/// Name and DataItem are one value, so renaming a pane changes the key that PanesByDataItem
		/// lookups and ReplaceNames use.
		/// </summary>
		public string Name
		{
			get
			{
				return DataItem;
			}
			set
			{
				DataItem=value;
			}
		}
		public bool LeftRightSize;
		public bool TopBottomSize;
		public int Key=-1;
		public ControlNameList RelativeItem=new ControlNameList();
		public eFrameType StaticFrame;
		public ePaneLocation Relative;
		public ControlNameList SiblingTabs;
		public int ItemWidth=-1;
		public int ItemHeight=-1;

		/// <summary>
		/// ImageID and ImageList are not written by GetObjectData and are rebuilt by SetUpImages
		/// after loading.
		/// </summary>
		[NonSerialized] public int ImageID=-1;
		[NonSerialized] public ImageList ImageList;
		public string ImageGroup="";
		public string ImageItem="";
		
		public SplitterPane()
		{

		}

		/// <summary>
		/// Reads the entries GetObjectData writes. FloatingRect and FrameType are read inside try
		/// blocks, so a stream without them still loads, with the fallbacks below. Every other
		/// entry is required, and a missing one throws.
		/// </summary>
		public SplitterPane (SerializationInfo info, StreamingContext context)
		{	
			try
			{
				FloatingRect=(Rectangle)info.GetValue("FloatingRect",typeof(Rectangle));
			}
			catch
			{
				// Fallback when the stream has no FloatingRect: a 100 by 100 rectangle at the
				// origin, not the empty rectangle the field initializer gives.
				FloatingRect=new Rectangle(0,0,100,100);
			}
			Available=info.GetBoolean("Available");
			Title=info.GetString("Title");
			DataItem=info.GetString("DataItem");
			LeftRightSize=info.GetBoolean("LeftRightSize");
			TopBottomSize=info.GetBoolean("TopBottomSize");
			Key=info.GetInt32("Key");
			RelativeItem=(ControlNameList)info.GetValue("RelativeItem",typeof(ControlNameList));
			Relative=(ePaneLocation)info.GetInt16("Relative");
			SiblingTabs=(ControlNameList)info.GetValue("SiblingTabs",typeof(ControlNameList));
			ItemWidth=info.GetInt32("ItemWidth");
			ItemHeight=info.GetInt32("ItemHeight");
			ImageGroup=info.GetString("ImageGroup");
			ImageItem=info.GetString("ImageItem");
			
			bool Freeze=true;

			try
			{
				// When the stream has no FrameType entry, GetInt32 throws and the pane gets a
				// static caption.
				StaticFrame=(eFrameType)info.GetInt32("FrameType");
			}
			catch
			{
				if (Freeze)
				{
					StaticFrame=eFrameType.ftStaticCaption;
				}
			}

		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{   
			info.AddValue("FloatingRect",FloatingRect);
			info.AddValue("Available",Available);
			info.AddValue("Title",Title);
			info.AddValue("DataItem",DataItem);
			info.AddValue("LeftRightSize",LeftRightSize);
			info.AddValue("TopBottomSize",TopBottomSize);
			info.AddValue("Key",Key);
			info.AddValue("RelativeItem",RelativeItem);
			info.AddValue("Relative",Relative);
			info.AddValue("SiblingTabs",SiblingTabs);
			info.AddValue("ItemWidth",ItemWidth);
			info.AddValue("ItemHeight",ItemHeight);
			info.AddValue("ImageGroup",ImageGroup);
			info.AddValue("ImageItem",ImageItem);
			// The frame type is stored as an int under the name FrameType, which the constructor
			// reads back with GetInt32.
			info.AddValue("FrameType",(int)StaticFrame);
		}

		/// <summary>
		/// The Hashtable indexer returns null for a key it lacks, and ToString on that null throws.
		/// The lookup must therefore map this pane's current DataItem. Compare
		/// RunningPane.ReplaceNames, which leaves unknown names unchanged.
		/// </summary>
		public void ReplaceNames(Hashtable namesLookup)
		{
			DataItem=namesLookup[DataItem].ToString();
			RelativeItem.ReplaceNames(namesLookup);
			SiblingTabs.ReplaceNames(namesLookup);
		}
		
		public void SetUpImages(ImageLookup picLookup)
		{
			// An empty ImageGroup means no icon, and ImageID stays -1.
			if (ImageGroup!="")
			{
				ImageReference imgRef=picLookup.FindImage(ImageGroup,ImageItem,false);
				ImageID=imgRef.ImageIndex;
				ImageList=imgRef.ImageList;
			}
		}

		/// <summary>
		/// Records where this pane was docked: the side, the tabs it shared, the panes it is placed
		/// against and its size before the move. After that it tells the owner about DataItem.
		/// </summary>
		public void SetLocation(SplitterCtl owner,ControlNameList paneList, ControlNameList siblings,ePaneLocation pos,int oldWidth,int oldHeight)
		{
			Relative=pos;
			bool RightOrLeft=(pos!=ePaneLocation.plAbove && pos!=ePaneLocation.plBelow);
			// The siblings list is stored by reference, not copied.
			SiblingTabs=siblings;
			// Sorts the caller's list in place, so the caller sees the new order too. The sorted
			// copy is then cloned, so later changes to paneList do not reach RelativeItem.
			paneList.Sort(new SplitterCtl.DropHint.RPComparer(owner,RightOrLeft));
			RelativeItem=(ControlNameList)paneList.Clone();
			ItemWidth=oldWidth;
			ItemHeight=oldHeight;
			owner.SendAdvise(DataItem);
		}

		public SplitterPane Clone()
		{
			// MemberwiseClone is shallow, so the clone shares the RelativeItem and SiblingTabs
			// list objects with this pane.
			return (SplitterPane)MemberwiseClone();
		}
	}


 	[Serializable] public class RunningPane : TabsCtl.IProvidesTabID,ISerializable,IHasIcon
	{
		public ControlNameList WindowList = new ControlNameList();
		/// <summary>
		/// GetObjectData does not write ID, so a deserialized pane gets a fresh Guid from this
		/// initializer.
		/// </summary>
		public string ID=Guid.NewGuid().ToString();
		[NonSerialized] public CaptionBarCtl CaptionBar;
		[NonSerialized] public TabsCtl TabBar;
		[NonSerialized] public SplitterCtl Owner;
		public string CurrDataItem="";
		[NonSerialized] public Control ActiveControl;
		public int OldX,OldY,OldWidth,OldHeight;


		public RunningPane()
		{
		}

		/// <summary>
		/// Reads the name list from the entry called ItemName, matching GetObjectData. Owner, the
		/// bars and ActiveControl stay null until Init and SetCurrentItem run.
		/// </summary>
		public RunningPane(SerializationInfo info, StreamingContext context)
		{
			WindowList=(ControlNameList)info.GetValue("ItemName",typeof(ControlNameList));
			CurrDataItem=info.GetString("CurrDataItem");
			OldX=info.GetInt32("OldX");
			OldY=info.GetInt32("OldY");
			OldWidth=info.GetInt32("OldWidth");
			OldHeight=info.GetInt32("OldHeight");
		}

		// If control height is close to minimum, we disable sizing grip on bottom CaptionBar
		public bool IsCloseToMinHeight()
		{
			// Example: if the largest control minimum is 150 and Height is 155, then 155 - 10 =
			// 145 is below 150, so this returns true. A minimum equal to MinimumSize means no
			// control constrains the pane, so it returns false.
			int minHeight=GetMinimumHeight();

			// We do it on a per-item basis, so different panes will return different values
			// for this call
			if (minHeight==MinimumSize) return false;

			int feather=10;

			if ((Height-feather)<minHeight)
				return true;
			return false;
		}

		// Same, but vertical track bar
		public bool IsCloseToMinWidth()
		{
			// Same rule as IsCloseToMinHeight, with the 10 pixel margin applied to Width.
			int minWidth=GetMinimumWidth();

			// We do it on a per-item basis, so different panes will return different values
			// for this call
			if (minWidth==MinimumSize) return false;

			int feather=10;
			if ((Width-feather)<minWidth)
				return true;
			return false;
		}

		// As a special exception, I never limit dimension to less than 20, which is
		// enough room to move anything around
		public int GetMinimumHeight()
		{
			// Takes the largest MinimumHeight of the pane's controls and skips -1 (no limit) and
			// controls without ISizeConstraint. Example: minimums 50, -1 and 80 give 80. If every
			// control returns -1, the result is the floor of 20.
			int minHeight=0;
			foreach (string control in WindowList)
			{
				ISizeConstraint constraintObj=Owner.ControlList[control] as ISizeConstraint;

				// Valid?  Is it less than current min height?
				if ((constraintObj!=null) && (constraintObj.MinimumHeight!=-1) &&
					(constraintObj.MinimumHeight>minHeight))
					minHeight=(int)constraintObj.MinimumHeight;
			}
			return Math.Max(MinimumSize,minHeight);
		}

		public int GetMinimumWidth()
		{
			// Takes the largest MinimumWidth the same way, never less than MinimumSize.
			int minWidth=0;
			foreach (string control in WindowList)
			{
				ISizeConstraint constraintObj=Owner.ControlList[control] as ISizeConstraint;

				// Valid?  Is it less than current min Width?
				if ((constraintObj!=null) && (constraintObj.MinimumWidth!=-1) &&
					(constraintObj.MinimumWidth>minWidth))
					minWidth=(int)constraintObj.MinimumWidth;
			}
			return Math.Max(MinimumSize,minWidth);
		}



		// This returns the maximumm height any control within a pane can be.  Used to limit horizontal splitter sizing
		public int GetMaximumHeight()
		{
			// Takes the smallest MaximumHeight that is not -1. With no limits it returns MaxInt,
			// so callers can always compare against a number.
			int maxHeight=MaxInt;
			foreach (string control in WindowList)
			{
				ISizeConstraint constraintObj=Owner.ControlList[control] as ISizeConstraint;

				// Valid?  Is it less than current max height?
				if ((constraintObj!=null) && (constraintObj.MaximumHeight!=-1) &&
					(constraintObj.MaximumHeight<maxHeight))
					maxHeight=(int)constraintObj.MaximumHeight;
			}
			return maxHeight;
		}

		// Limit width
		public int GetMaximumWidth()
		{
			// Takes the smallest MaximumWidth that is not -1, or MaxInt when no control sets one.
			int maxWidth=MaxInt;
			foreach (string control in WindowList)
			{
				ISizeConstraint constraintObj=Owner.ControlList[control] as ISizeConstraint;

				// Valid?  Is it less than current max width?
				if ((constraintObj!=null) && (constraintObj.MaximumWidth!=-1) &&
					(constraintObj.MaximumWidth<maxWidth))
					maxWidth=(int)constraintObj.MaximumWidth;
			}
			return maxWidth;
		}

		public void ReplaceNames(Hashtable namesLookup)
		{
			WindowList.ReplaceNames(namesLookup);

			// Only names present in the lookup are replaced, so an unmapped current item keeps its
			// old name.
			if (namesLookup.Contains(CurrDataItem))
				CurrDataItem=namesLookup[CurrDataItem].ToString();
		}

		[NonSerialized] internal int MaxInt=0x3FFFFFFF;
		[NonSerialized] internal int MinimumSize=20;

		/// <summary>
		/// A value of -1 means unset, and the GetProvisional methods then fall back to the live
		/// Left, Top, Width or Height. This lets a layout pass stage new bounds before applying
		/// them all at once.
		/// </summary>
		[NonSerialized] public int ProvisionalLeft=-1;
		[NonSerialized] public int ProvisionalWidth=-1;
		[NonSerialized] public int ProvisionalHeight=-1;
		[NonSerialized] public int ProvisionalTop=-1;
		public int GetProvisionalLeft()
		{
			if (ProvisionalLeft!=-1)
				return ProvisionalLeft;
			return Left;
		}

		public int GetProvisionalTop()
		{
			if (ProvisionalTop!=-1)
				return ProvisionalTop;
			return Top;
		}

		public int GetProvisionalWidth()
		{
			if (ProvisionalWidth!=-1)
				return ProvisionalWidth;
			return Width;
		}

		public int GetProvisionalHeight()
		{
			if (ProvisionalHeight!=-1)
				return ProvisionalHeight;
			return Height;
		}


		/// <summary>
		/// The locals shadow the Left, Top, Width and Height properties, so the staged values are
		/// read once before ProcessTopUpdate and ProcessHeightUpdate overwrite OldY and OldHeight.
		/// Clearing the staged values at the end makes the next read fall back to the live
		/// rectangle. ActiveControl must be set.
		/// </summary>
		public void ApplyProvisionalLocation()
		{
			int Left=GetProvisionalLeft();
			int Top=GetProvisionalTop();
			int Width=GetProvisionalWidth();
			int Height=GetProvisionalHeight();

			int topAdjust=ProcessTopUpdate(Top);
			int heightAdjust=ProcessHeightUpdate(Height);

			ActiveControl.SuspendLayout();
			// The control is moved down by the caption space and shortened by the same amount, so
			// its bottom stays at Top + Height.
			ActiveControl.SetBounds(Left,Top+topAdjust,Width,Height-heightAdjust);
			ActiveControl.ResumeLayout();

			ProcessWidthUpdate(Width);
			ProcessLeftUpdate(Left);

			ProvisionalLeft=-1;
			ProvisionalWidth=-1;
			ProvisionalTop=-1;
			ProvisionalHeight=-1;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{   
			info.AddValue("ItemName",WindowList,typeof(ControlNameList));
			info.AddValue("CurrDataItem",CurrDataItem);
			info.AddValue("OldX",OldX);
			info.AddValue("OldY",OldY);
			info.AddValue("OldWidth",OldWidth);
			info.AddValue("OldHeight",OldHeight);
		}

		public void Init(SplitterCtl owner)
		{
			Owner=owner;
		}

		/// <summary>
		/// Returns true as soon as one name in list is in the pane. An empty list gives false.
		/// </summary>
		public bool ContainsAnyOf(ControlNameList list)
		{
			foreach (string sObject in list)
			{
				if (WindowList.Contains(sObject))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Checks set equality in both directions, ignoring order. Example: a pane holding {a,b}
		/// matches {b,a} but not {a}, and not {a,b,c}.
		/// </summary>
		public bool ContainsOnly(ControlNameList list)
		{
			if (!ContainsAllOf(list)) return false;

			foreach (string sObject in WindowList)
			{
				if (!list.Contains(sObject))
					return false;
			}
			return true;
		}

		public bool ContainsAllOf(ControlNameList list)
		{
			foreach (string sObject in list)
			{
				if (!WindowList.Contains(sObject))
					return false;
			}
			return true;
		}

		public void CloseObject()
		{
			// ActiveControl must be non-null here. The bars are disposed, removed from the owner's
			// controls and cleared, so a later close does not dispose them again.
			ActiveControl.Hide();

			if (CaptionBar!=null) CaptionBar.Dispose();
			if (TabBar!=null) TabBar.Dispose();
			Owner.Controls.Remove(CaptionBar);
			Owner.Controls.Remove(TabBar);
			CaptionBar=null;
			TabBar=null;
			
		}

		[AppSharp.XAML.PropertyNonSerialized] public bool Multiple
		{
			get
			{
				return WindowList.Count>1;
			}
		}
		/// <summary>
		/// Lists the controls in WindowList order, looked up by name in the owner.
		/// </summary>
		public Control[] GetControls()
		{
			Control[] ret=new Control[WindowList.Count];

			int count=0;
			foreach (string item in WindowList)
			{
				ret[count]=(Control)Owner.ControlList[item];
				count++;
			}
			return ret;
		}


		/// <summary>
		/// Hides the previously shown control before showing the new one, so one control at most is
		/// visible in the pane. If the lookup yields null, nothing is shown and ActiveControl stays
		/// null.
		/// </summary>
		public void SetCurrentItem(string item)
		{
			CurrDataItem=item;
			if (ActiveControl!=null)
				ActiveControl.Hide();

			ActiveControl=(Control)Owner.ControlList[item];
			if (ActiveControl!=null)
				ActiveControl.Show();
		}

		[AppSharp.XAML.PropertyNonSerialized] public string Key
		{
			get
			{
				return WindowList.Key;
			}
			set
			{
				WindowList=(ControlNameList)value.Clone();
			}
		}

		/// <summary>
		/// Left and Width pass straight through to the control. Top and Height return the logical
		/// OldY and OldHeight, because the control itself sits lower by the caption space.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized] public int Left
		{
			get
			{
				return ActiveControl.Left;
			}
			set
			{
				ProcessLeftUpdate(value);
				ActiveControl.Left=value;
				
			}
		}

		[AppSharp.XAML.PropertyNonSerialized] public int Bottom
		{
			get
			{
				return Top+Height;
			}
		}


		[AppSharp.XAML.PropertyNonSerialized] public int Right
		{
			get
			{
				return Left+Width;
			}
		}
		

		/// <summary>
		/// Example with an owner caption height of 30: a single item gets 28, and a pane with tabs
		/// gets 30 / 1.5 = 20 after the integer cast.
		/// </summary>
		public int GetCaptionCY()
		{
			// Multiple items in the same pane have slightly smaller caption bars
			if (!Multiple) return Owner.GetCaptionCY()-2;
			return (int)(Owner.GetCaptionCY()/1.5);
		}


		internal void ProcessLeftUpdate(int val)
		{
			OldX=val;
		}

		/// <summary>
		/// Records the logical top and returns the pixels reserved above the control. This is 20
		/// when the pane holds several items, plus the caption height when the owner is in layout
		/// mode or the caption is shown. Example: two items, owner caption height 30, gives 20 + 20
		/// = 40.
		/// </summary>
		internal int ProcessTopUpdate(int val)
		{

			OldY=val;

			int caption=0;
			if (Multiple) 
				caption=20;

			if (Owner.LayoutMode || ShowCaption)
				caption+=GetCaptionCY();
			return caption;
		}

		
		internal void ProcessWidthUpdate(int val)
		{
			OldWidth=val;
		}

		/// <summary>
		/// Records the logical height and returns the same reserved amount as ProcessTopUpdate.
		/// Subtracting it from the height keeps the control's bottom edge at the pane's bottom.
		/// </summary>
		internal int ProcessHeightUpdate(int val)
		{
			OldHeight=val;

			int caption=0;
			if (Multiple) 
				caption=20;

			if (Owner.LayoutMode || ShowCaption)
				caption+=GetCaptionCY();
			return caption;
		}
		
		
			
		[AppSharp.XAML.PropertyNonSerialized] public int Top
		{
			get
			{
				return OldY;
			}
			set
			{
				// Setting Top stores the logical value in OldY and moves the control below the
				// reserved space.
				ActiveControl.Top=value+ProcessTopUpdate(value);
			}
		}


		[AppSharp.XAML.PropertyNonSerialized] public int Width
		{
			get
			{
				return ActiveControl.Width;
			}
			set
			{
				ProcessWidthUpdate(value);
				ActiveControl.Width=value;
			}
		}

		[AppSharp.XAML.PropertyNonSerialized] public int Height
		{
			get
			{
				return OldHeight;
			}
			set
			{
				// Setting Height stores the logical value in OldHeight and gives the control what
				// is left below the reserved space.
				ActiveControl.Height=value-ProcessHeightUpdate(value);
			}
		}

		/// <summary>
		/// A single item shows its pane Title, or its raw name when no pane is registered for it.
		/// Several items show two spaces.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized] public string Caption
		{
			get
			{
				if (WindowList.Count==1)
				{
					SplitterPane pane=Owner.GetSplitterPane((string)WindowList[0]);
					if (pane!=null)
						return pane.Title;
					else
						return (string)WindowList[0];
				}
				else return "  ";
			}
		}

		// This sets the rectangle physically.
		public void SetRect(int x, int y, int cx, int cy)
		{
			// With no active control it returns early, and the Old values are not updated either.
			if (ActiveControl==null) return;

			// Example: y=100, cy=300 with a reserved 28 places the control at 128 with height 272,
			// so its bottom is at 400.
			int topAdjust=ProcessTopUpdate(y);
			int heightAdjust=ProcessHeightUpdate(cy);

			ActiveControl.SetBounds(x,y+topAdjust,cx,cy-heightAdjust);
			ProcessWidthUpdate(cx);
			ProcessLeftUpdate(x);
		}


		// This sets the rectangle from values known internally
		public void SetRect()
		{
			// Re-applies the stored logical rectangle, so a change in caption space is reflected
			// without moving the pane.
			SetRect(OldX,OldY,OldWidth,OldHeight);
		}

		public bool Intersects(Point pt,int feather)
		{
			// Uses the logical rectangle, caption space included. Inflate grows each side by
			// feather, so feather 5 adds 10 to the width and to the height.
			Rectangle rcBound=new Rectangle(Left,Top,Width,Height);
			rcBound.Inflate(feather,feather);
			return rcBound.Contains(pt);
		}

		public void AddMany(ControlNameList controls)
		{
			foreach (string item in controls)
			{
				AddSingle(-1,item);
			}
		}
		
		/// <summary>
		/// Each name is inserted at the same position, so they end up in reverse order. Inserting a
		/// then b at 0 gives b, a.
		/// </summary>
		public void AddMany(int position,ControlNameList controls)
		{
			foreach (string item in controls)
			{
				AddSingle(position,item);
			}
		}
		public void AddSingle(string item)
		{
			AddSingle(-1,item);
		}

		public void AddSingle(int index, string item)
		{
			// Names already present are ignored, so WindowList never holds duplicates. An index of
			// -1 appends.
			if (!WindowList.Contains(item))
			{
				if (index==-1)
					WindowList.Add(item);
				else WindowList.Insert(index,item);
			}

		}

		public void RemoveSingle(string item)
		{
			WindowList.Remove(item);	
		}

		/// <summary>
		/// Hashtable enumeration order is not insertion order, so this returns whichever value the
		/// table yields first. On an empty table, Current throws.
		/// </summary>
		string GetFirstOfHashtable(Hashtable hash)
		{
			IEnumerator enu=hash.Values.GetEnumerator();
			enu.Reset();
			enu.MoveNext();
			return (string)enu.Current;
		}

		/// <summary>
		/// The list is cloned first, so the owner is told the pane's key as it was before the tab
		/// left.
		/// </summary>
		public void TabRemove(string id, bool beginDrag)
		{
			// Start Drag.  This pending event is used internally, and THEN BeginDrag is called.
			ControlNameList oldKey=(ControlNameList)WindowList.Clone();

			// Can't have this being active!
			if (ActiveControl.Name==id)
				SetCurrentItem((string)WindowList[0]);

			bool worked=false;
			// The matching SplitterPane is marked as docked within its former tab group, with no
			// relative panes. Its SiblingTabs now shares this pane's WindowList object.
			foreach (SplitterPane pane in Owner.SplitterPanes.Panes)
			{
				if (pane.DataItem==id)
				{
					pane.Relative=SplitterPane.ePaneLocation.plWithin;
					pane.RelativeItem=new ControlNameList();
					pane.SiblingTabs=WindowList;
					worked=true;
					break;
				}
			}
			
			// Pass on to owner, so sibling tab is updated	
			if (worked)
			{
				Owner.TabDeleted(id,oldKey.Key,this);

				Owner.LayoutHost.AddAvailable(id);
				if (beginDrag)
					Owner.LayoutHost.BeginDrag(id);
			}
		}

		/// <summary>
		/// A pane with several items always shows a caption, and so does one whose SplitterPane is
		/// not found. Otherwise both the normal and the static frame show it.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized] public bool ShowCaption
		{
			get
			{

				if (WindowList.Count>1) return true;

				SplitterPane pane=GetSplitterPane();
				
				if (pane==null) return true;

				return (pane.StaticFrame==SplitterPane.eFrameType.ftNormalCaption ||
					pane.StaticFrame==SplitterPane.eFrameType.ftStaticCaption);
			}
			// Ignored for panes with several items or without a SplitterPane. True always sets the
			// normal frame, so a static frame becomes normal once it is set again.
			set
			{
				if (WindowList.Count>1) return;

				SplitterPane pane=GetSplitterPane();
				
				if (pane==null) return;

				if (value)
					pane.StaticFrame=SplitterPane.eFrameType.ftNormalCaption;
				else
					pane.StaticFrame=SplitterPane.eFrameType.ftNoCaption;
			}
		}

		private SplitterPane GetSplitterPane()
		{
			if (Owner==null) return null;
				
					
			// Looks up the SplitterPane by the current item's name.
			SplitterPane pane=(SplitterPane)Owner.SplitterPanes.PanesByDataItem[CurrDataItem];
			return pane;
		}


		/// <summary>
		/// Returns a new list each time, so changes to it do not alter WindowList.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized] public ArrayList TabID
		{
			get
			{
				ArrayList ret=new ArrayList();
				foreach (string str in WindowList)
				{
					ret.Add(str);
				}
				return ret;
			}
		}

		#region IHasIcon Members

		string IHasIcon.ObjectName
		{
			get
			{
				// The icon and title members all read the first item's SplitterPane and return
				// null when there is none.
				string objectName=(string)WindowList[0];

				// They should all be the same...really...if more than 1!
				SplitterPane pane=(SplitterPane)Owner.SplitterPanes.PanesByDataItem[objectName];
				if (pane!=null) return pane.Name;
				return null;
			}
		}

		/// <summary>
		/// No large icon is provided, so this always returns null.
		/// </summary>
		public string LargeIcon
		{
			get
			{
				return null;
			}
		}

		public string SmallIcon
		{
			get
			{
				string objectName=(string)WindowList[0];

				// They should all be the same...really...if more than 1!
				SplitterPane pane=(SplitterPane)Owner.SplitterPanes.PanesByDataItem[objectName];
				if (pane!=null) 
					return ImageLookup.Combine(pane.ImageGroup,pane.ImageItem);

				return null;
			}
		}

		public string Title
		{
			get
			{
				string objectName=(string)WindowList[0];

				// They should all be the same...really...if more than 1!
				SplitterPane pane=(SplitterPane)Owner.SplitterPanes.PanesByDataItem[objectName];
				if (pane!=null) 
					return pane.Title;

				return null;
			}
		}

		#endregion
	}

	[Serializable] public class ControllingList : ArrayList
	{
		// Override the clone to make a deep copy
		public override object Clone()
		{
			ControllingList newList=new ControllingList();
			newList.AddRange(this);

			return newList;
		}

		/// <summary>
		/// Joins each pane's Key with a trailing slash. Keys x and y give "x/y/", and an empty list
		/// gives "".
		/// </summary>
		public override string ToString()
		{
			string outStr="";
			foreach (RunningPane pane in this)
			{
				outStr+=pane.Key+"/";
			}
			return outStr;
		}
	}

	public class MarginReference
	{
		public int Ours=0;
		public ArrayList PaneList=new ArrayList();
	}

	[Serializable] public class HorizMargin : Margin,IComparable,ISerializable
	{
		public string ID=Guid.NewGuid().ToString();

		/// <summary>
		/// Controlling1 and Controlling2 map the generic Margin sides to the panes above and below,
		/// so shared Margin code can treat both margin kinds alike.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized] public override ControllingList Controlling1
		{
			get
			{
				return ControllingTops;
			}
			set
			{
				ControllingTops=value;
			}
		}

		[AppSharp.XAML.PropertyNonSerialized] public override ControllingList Controlling2
		{
			get
			{
				return ControllingBottoms;
			}
			set
			{
				ControllingBottoms=value;
			}
		}

		[AppSharp.XAML.ContainsType(typeof(RunningPane))]
		public ControllingList ControllingTops=new ControllingList();
		[AppSharp.XAML.ContainsType(typeof(RunningPane))]
		public ControllingList ControllingBottoms=new ControllingList();

		[System.Obsolete] public ArrayList RunningPanes;
		[System.Obsolete] public Hashtable RunningPanesByDataItem;

		public HorizMargin (SerializationInfo info, StreamingContext context)
		{
			Serialize(info,context);
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{   
			DeSerialize(info,context);
		}

		public HorizMargin()
		{
		}

		public int CompareTo(object obj)
		{
			HorizMargin margin=(HorizMargin)obj;
			return margin.ScreenX1.CompareTo(ScreenX2);
		}

		/// <summary>
		/// Only the two pane lists are copied. The copy gets a new ID and no other state.
		/// </summary>
		public override Margin Clone()
		{
			HorizMargin newOne=new HorizMargin();
			newOne.ControllingTops=(ControllingList)ControllingTops.Clone();
			newOne.ControllingBottoms=(ControllingList)ControllingBottoms.Clone();
			return newOne;
		}
	}

	[Serializable] public class VerticalMargin : Margin,IComparable,ISerializable
	{
		public string ID=Guid.NewGuid().ToString();
		/// <summary>
		/// For vertical margins, side 1 is the panes on the left and side 2 the panes on the right.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized] public override ControllingList Controlling1
		{
			get
			{
				return ControllingLefts;
			}
			set
			{
				ControllingLefts=value;
			}
		}

		[AppSharp.XAML.PropertyNonSerialized] public override ControllingList Controlling2
		{
			get
			{
				return ControllingRights;
			}
			set
			{
				ControllingRights=value;
			}
		}

		[AppSharp.XAML.ContainsType(typeof(RunningPane))]
		public ControllingList ControllingLefts=new ControllingList();
		[AppSharp.XAML.ContainsType(typeof(RunningPane))]
		public ControllingList ControllingRights=new ControllingList();
	
		public ArrayList RunningPanes;
		public Hashtable RunningPanesByDataItem;

		public VerticalMargin (SerializationInfo info, StreamingContext context)
		{
			Serialize(info,context);
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{   
			DeSerialize(info,context);
		}

		public VerticalMargin()
		{
		}

		public int CompareTo(object obj)
		{
			VerticalMargin margin=(VerticalMargin)obj;
			return margin.ScreenY1.CompareTo(ScreenY2);
		}

		/// <summary>
		/// Copies only the left and right lists. The copy gets its own new ID.
		/// </summary>
		public override Margin Clone()
		{
			VerticalMargin newOne=new VerticalMargin();
			newOne.ControllingLefts=(ControllingList)ControllingLefts.Clone();
			newOne.ControllingRights=(ControllingList)ControllingRights.Clone();
			return newOne;
		}
	}

	/// <summary>
	/// Wraps one object for drag and drop. Only type-based queries find it: string-format queries
	/// return false or null, and GetFormats returns null.
	/// </summary>
	public class DraggedControl : System.Windows.Forms.IDataObject
	{
		public object Control;

		public DraggedControl(object obj)
		{
			Control=obj;
		}

		public bool GetDataPresent(System.Type format)
		{
			// IsSubclassOf does not cover interfaces, so asking for an interface the object
			// implements returns false. Only its own type or a base class matches.
			return (Control.GetType().IsSubclassOf(format) || Control.GetType()==format);
		}
	
		public bool GetDataPresent(string format)
		{
			return false;
		}

		public bool GetDataPresent(string format, bool autoConvert)
		{
			return false;
		}

		public object GetData(System.Type format)
		{
			if (GetDataPresent(format))   
				return Control;
			return null; 
		}

		public object GetData(string format)
		{
			return null;
		}

		public object GetData(string format, bool autoConvert)
		{
			return null;
		}

		public string[] GetFormats()
		{
			return null;
		}
	
		public string[] GetFormats(bool autoConvert)
		{
			return null;
		}

		/// <summary>
		/// Every SetData overload replaces the carried object, whatever format is passed.
		/// </summary>
		public void SetData(object data)
		{
			Control=data;
		}
	
		public void SetData(System.Type format, object data)
		{
			Control=data;
		}

		public void SetData(string format, object data) 
		{
			Control=data;
		}

		public void SetData(string format, bool autoConvert, object data)
		{
			Control=data;
		}		
	}
}
