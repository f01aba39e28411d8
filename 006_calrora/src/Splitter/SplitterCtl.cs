/*
 * Hosts named child controls in rectangular running panes separated by thin margins. The user can
 * drag margins to resize panes, drag a pane by its caption or tab to dock it beside a margin,
 * float it in its own window, and save or restore the arrangement. Layout state lives in shared
 * collections: SplitterPanes holds one template per data item, RunningPanes and
 * RunningPanesByDataItem hold what is showing, and ControlList maps names to controls; MarginMgr
 * and PaneMgr work on these through their Owner back-reference. During a drag, DragOver builds a
 * list of DropHint candidates that a timer rotates through, and the drop commits whichever hint is
 * on screen. Memento objects capture the collections for BinaryFormatter, SetMemento rebuilds the
 * layout from one, and resizes scale margins from the sizes recorded by CaptureSizes.
 */
using System;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Radeo.Utilities;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace calrora.Splitter
{
	/// <summary>
	/// Implements ICanShowWindows so a nested splitter can ask its parent to reveal it;
	/// CascadeShowWindow climbs the chain of such parents.
	/// </summary>
	public class SplitterCtl :Panel ,AppSharp.XAML.IXAMLItem ,ICanShowWindows
	{
		/// <summary>
		/// Thickness in pixels of every margin; also the inset DropRPAsSingle leaves around a lone
		/// pane and the padding added around a floating window.
		/// </summary>
		public const int MarginSize = 5;
		public const int MinimumSize = 16;
		/// <summary>
		/// Height of a tab strip, placed under the caption or at the pane top by
		/// SetCaptionPositions and reported by GetTabHeight.
		/// </summary>
		public const int TabsCY = 20;

		/// <summary>
		/// Resolves image group and item names to images for captions, tabs and floating window
		/// titles; FloatRunningPane hands the same lookup to each nested floating splitter.
		/// </summary>
		public ImageLookup PicLookup;
		public int CaptionCY = 20;
		public Color CaptionColor = SystemColors.ActiveCaption;
		public Color BorderColor = SystemColors.ControlDark;
		public bool PaintBorder = true;
		/// <summary>
		/// Clones of pane templates keyed by data item, replaced by SetPaneProperties and
		/// FloatRunningPane, so a floating window keeps a frozen copy while the live template
		/// changes.
		/// </summary>
		protected Hashtable TemplateSplitters = new Hashtable ();
		/// <summary>
		/// Floating windows keyed by the DateTime taken when each was floated; values are
		/// FloatingPaneMemento objects holding the live form.
		/// </summary>
		public Hashtable FloatingPanes = new Hashtable ();
		public bool AllowFloating = true;
		public bool AllowClosing = true;
		/// <summary>
		/// Set on the nested splitter inside a floating window so it can refer back to the splitter
		/// it was floated from.
		/// </summary>
		public SplitterCtl OwnerSplitter = null;
		/// <summary>
		/// When false, DragOver and drop refuse plain controls and refuse running panes owned by
		/// another splitter; when true such data is converted through ForeignControlDragOver.
		/// </summary>
		public bool AcceptDropOfForeignControls;
		/// <summary>
		/// Background used for painting, for erasing a margin during drag feedback, and for new tab
		/// strips.
		/// </summary>
		public Color DefaultBackColor = SystemColors.Control;

		/// <summary>
		/// Both managers are created with this splitter as owner by Init; SetMemento takes
		/// MarginMgr from the loaded memento and re-points its Owner here.
		/// </summary>
		public RunningPaneMgr PaneMgr;
		public MarginManager MarginMgr;
		public LayoutForm LayoutHost = new LayoutForm ();
		/// <summary>
		/// Every pane this splitter knows, shown or hidden, one template per data item; a template
		/// whose Available flag is false is skipped by the show/hide menu and lists.
		/// </summary>
		public PanesCollection SplitterPanes = new PanesCollection ();
		/// <summary>
		/// Maps each data item id to the running pane showing it; an id missing from this table
		/// counts as hidden for ShowHidePane, GetShowHideWindows and CreateShowHideMenu.
		/// </summary>
		public Hashtable RunningPanesByDataItem = new Hashtable ();
		/// <summary>
		/// Panes currently laid out; several ids map to one entry when it holds tabs.
		/// </summary>
		public ArrayList RunningPanes = new ArrayList ();
		
		/// <summary>
		/// Stays null when running in server mode, because the constructor creates it only for a
		/// desktop session.
		/// </summary>
		Font CapFont ;
		
		/// <summary>
		/// Kept in fields so SetUpControl attaches the same delegate instances to every hosted
		/// control.
		/// </summary>
		EventHandler FocusChangeEventHandler;
		EventHandler ResizeEventHandler;

		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuLayout;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem mnuDebugShowInts;
		private System.Windows.Forms.MenuItem mnuDebugShowControlling;
		private System.Windows.Forms.MenuItem mnuDebugDumpMargins;
		/// <summary>
		/// Rotates the drop-hint display while something is dragged over a margin.
		/// </summary>
		private System.Timers.Timer DragCycleTimer;
		private System.Windows.Forms.MenuItem mnuShowCtrl1;
		private System.Windows.Forms.MenuItem mnuShowCtrl2;
		private System.Windows.Forms.MenuItem sep8;
		private System.Windows.Forms.MenuItem mnuWindows;
		private System.Windows.Forms.MenuItem menuItem10;
		/// <summary>
		/// Short one-shot timer whose tick runs ForceResize, which disables it again.
		/// </summary>
		private System.Windows.Forms.Timer timerResize;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Handle of the focused control, found down the active form's active controls (user32's
		/// GetFocus does not exist under Mono); 0 when no form is active.
		/// </summary>
        public static int GetFocus()
        {
			// Each ContainerControl reports its own ActiveControl, so the walk descends until it
			// reaches a control that is not a container or has no active child.
			Control focused = Form.ActiveForm;
			while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
				focused = ((ContainerControl)focused).ActiveControl;
			// Callers turn this number back into a control with Control.FromHandle.
			return focused == null ? 0 : (int)focused.Handle;
        }

        /// <summary>
        /// Attached to each hosted control's Resize event by SetUpControl.
        /// </summary>
        void ControlResizeHandler (object sender , EventArgs args)
		{
			if (sender is Control)      // usually this will be true but advantages of being safe...
			{
				Control ctl = (Control)sender;
			}
		}

		public int GetCaptionCY ()
		{
			return CaptionCY;
		}
		
		/// <summary>
		/// Raised whenever a hosted control receives Enter, with that control as sender, through
		/// FocusChangeHandler.
		/// </summary>
		public event EventHandler FocusChange ;

		public delegate void ForeignControlDragOverEventHandler (object sender , ForeignControlDragOverArgs args);
		public delegate void PaneEventHandler (object sender , PaneEventArgs e);

		/// <summary>
		/// Side of the target panes where ProcessDragDrop asks PaneMgr to place a dropped pane.
		/// </summary>
		public enum eControlPosition
		{
			cpLeft,
			cpRight,
			cpTop,
			cpBottom
		}

		public event ForeignControlDragOverEventHandler ForeignControlDragOver ;
		/// <summary>
		/// Raised by SendAdvise whenever a data item gains or loses a running pane, and once with a
		/// null pane after LoadWorksheetView.
		/// </summary>
		public event PaneEventHandler VisibilityChange ;
		/// <summary>
		/// Raised by DeleteControl after VisibilityChange, with the deleted control's name.
		/// </summary>
		public event PaneEventHandler ControlRemoved ;

		/// <summary>
		/// Named, serializable layout snapshot made by GetWorksheetViewMemento and applied by
		/// LoadWorksheetView.
		/// </summary>
		[Serializable] public class WorksheetView 
			{
				public string Title;		// initially displayed in tab
				public string ID;			// used by main program for their names
				public object Tag;			// general-purpose; not used by Layout toolkit
				public Memento Layout;		// splitter data
				[Obsolete]
				public Hashtable SplitterPanes;		// must follow controls for backwards compatibility
			}

		/// <summary>
		/// Serializable bundle of hosted controls plus named views; Load(Worksheet) adds each
		/// control in Windows as a child and registers it.
		/// </summary>
		[Serializable] public class Worksheet : AppSharp.XAML.IHasMandatory {
			public object ApplicationData;			// caller sets to whatever business rules require
			public object BusinessRules;			// similar to ApplicationData
			[Serializable]
			public class Constants
			{
				[XamlLocalizable]
				public static object ErrorFieldMissing1 = "The $ field is missing";
				[XamlLocalizable]
				public static object ErrorFieldMissing2 = "The $ field must be supplied";
				[XamlLocalizable]
				public static object ErrorFieldMissing3 = "Fields Missing";
				[XamlLocalizable]
				public static object ErrorFieldMissing4 = "Additional fields were missing but were not reported";
				[XamlLocalizable]
				public static object ErrorRecordExists = "A record already exists; cannot create, can only update";
			}
			[AppSharp.XAML.ContainsType (typeof (Control))]
			public ArrayList /* Control */ Windows = new ArrayList ();
			/// <summary>
			/// Keyed by view name; GetWorksheetMemento stores at most one view here, under the name
			/// it is given.
			/// </summary>
			[AppSharp.XAML.ContainsType (typeof (WorksheetView))]
			public Hashtable Views = new Hashtable ();
		} 
		/// <summary>
		/// Passed to ForeignControlDragOver handlers, which must set Added and RunningPane or
		/// GetRPFromDragData throws.
		/// </summary>
		public class ForeignControlDragOverArgs :EventArgs {
			public object Control;				// in	- the dragged data
			public bool Added;					// out	- true if the control was added.
			public RunningPane RunningPane;		// out	- usually this must be set.
			public string Title;				// in	- used to display icons in tabs/captions.
			public string SmallIcon;			// in
			public string Name;					// in	- optional
			public ForeignControlDragOverArgs (object data){
				this.Control = data;
			}
		}
		public class PaneEventArgs :EventArgs {
			public string Pane;
			public PaneEventArgs (string pane){
				this.Pane = pane;
			}
		}
		/// <summary>
		/// Rebuilds the focus and resize delegates, the running-pane collections and both managers;
		/// SplitterPanes and ControlList are left as they are, so callers that need those cleared
		/// do it themselves.
		/// </summary>
		void Init ()
		{
			FocusChangeEventHandler = new EventHandler (FocusChangeHandler);
			ResizeEventHandler = new EventHandler (	ControlResizeHandler);
			RunningPanesByDataItem = new Hashtable ();
			RunningPanes = new ArrayList ();
			MarginMgr = new MarginManager (this);
			PaneMgr = new RunningPaneMgr (this);
		}

		/// <summary>
		/// InitializeComponent must run before the context menu is converted to flat style, and
		/// Init comes last because the managers need this control to exist.
		/// </summary>
		public SplitterCtl ()
		{
			// In server mode no caption font is created and the control does not accept drops.
			if (Radeo.Utilities.Platform.Instance.RunningInServer == false)
			{
				CapFont = new Font("Tahoma",8,FontStyle.Bold);
				AllowDrop = true;
			}
			SetStyle (ControlStyles.ContainerControl , true);
			SetStyle (ControlStyles.Selectable,false);
			SetStyle (ControlStyles.ResizeRedraw , true);
			InitializeComponent ();
			FlatMenuItem.ConvertToFlat (contextMenu1,null);
			Init ();
		}
		
		/// <summary>
		/// Name-to-control map for every hosted control, including the placeholder buttons
		/// FindControl creates for names it cannot resolve.
		/// </summary>
		public Hashtable ControlList = new Hashtable (); 

		// XAML arrays work really nicely only if the arraylist is owned by the
		// object being serialized. Since serialization binary can't handle
		// the nonserializable data, "Layout" is a separate object containing
		// the main data needed to restore the layout rather than the whole thing.
		[Serializable] public class FloatingPaneMemento : ISerializable 
		{
			/// <summary>
			/// Not serialized: FloatRunningPane sets Key to the current time, and after
			/// deserialization it is null, so SetMemento floats the pane again under a fresh key.
			/// </summary>
			[NonSerialized] public object Key;
			/// <summary>
			/// Nested splitter layout of the floating window, refreshed by UpdateFromForm.
			/// </summary>
			public Memento Storage;
			public RunningPane RP;
			public int Left, Top, Width, Height;
			/// <summary>
			/// The live window; it is absent after deserialization because it cannot be serialized.
			/// </summary>
			[NonSerialized] public FloatingPane Form;

			public FloatingPaneMemento() {}

			/// <summary>
			/// Takes a snapshot right away, so the memento is complete as soon as it is created.
			/// </summary>
			public FloatingPaneMemento(FloatingPane fp)
			{
				Form = fp;
				UpdateFromForm ();
			}
			/// <summary>
			/// Copies the window's pane, bounds and nested layout; GetMemento calls this for every
			/// floating window before saving, so windows the user has moved are saved where they
			/// now are.
			/// </summary>
			public void UpdateFromForm () 
			{
				RP = Form.MainPane;
				Rectangle rc = new Rectangle (Form.Left, Form.Top, Form.Width, Form.Height);
				Left=rc.Left;
				Top=rc.Top;
				Width=rc.Width;
				Height=rc.Height;
				Storage = Form.Split.GetMemento ();
			}
			/// <summary>
			/// Reads the six names GetObjectData writes; Key and Form stay null.
			/// </summary>
			public FloatingPaneMemento (SerializationInfo info , StreamingContext context)
			{
				Storage = (Memento)info.GetValue ("Storage",typeof (Memento));
				RP = (RunningPane)info.GetValue("RP",typeof (RunningPane));
				Left = info.GetInt32("Left") ;
				Top = info.GetInt32("Top") ;
				Width = info.GetInt32("Width") ;
				Height = info.GetInt32("Height") ;
			}
			public void GetObjectData (SerializationInfo info , StreamingContext context)
			{
				info.AddValue ("Storage",Storage);
				info.AddValue ("RP",RP);
				info.AddValue ("Left",Left);
				info.AddValue ("Top",Top);
				info.AddValue ("Width",Width);
				info.AddValue ("Height",Height);
			}
		}

		/// <summary>
		/// Serializable snapshot of a splitter's layout. Controls maps the names of nested
		/// SplitterCtl children to their own Memento, so nested layouts are saved and restored
		/// recursively.
		/// </summary>
		[Serializable] public class Memento :ISerializable {
			public MarginManager MarginMgr;
			/// <summary>
			/// Splitter size when the snapshot was taken; SetMemento restores it so ProcessNewSize
			/// scales the saved margins to the current size. The default of -1 marks a snapshot
			/// with no recorded size.
			/// </summary>
			public int OldWidth=-1;
			public int OldHeight=-1;

			[AppSharp.XAML.ContainsType (typeof (RunningPane))] public ArrayList RunningPanes;
			[AppSharp.XAML.ContainsType (typeof (RunningPane))] public Hashtable RunningPanesByDataItem;
			
			public PanesCollection SplitterPanes;

			[AppSharp.XAML.ContainsType (typeof (Memento))] public Hashtable Controls;
			[AppSharp.XAML.ContainsType (typeof (FloatingPaneMemento))] public Hashtable FloatingPanes;

			/// <summary>
			/// Each name must match one written by GetObjectData; a missing name makes
			/// SerializationInfo throw, and DeserializeMemento catches and reports that.
			/// </summary>
			public Memento (SerializationInfo info , StreamingContext context)
			{
				OldWidth = info.GetInt32("OldWidth");
				OldHeight = info.GetInt32("OldHeight");
				MarginMgr = (MarginManager)info.GetValue ("MarginMgr",typeof (MarginManager));
				RunningPanes = (ArrayList)info.GetValue ("RunningPanes",typeof (ArrayList));
				RunningPanesByDataItem = (Hashtable)info.GetValue ("RunningPanesByDataItem",typeof (Hashtable));
				SplitterPanes = (PanesCollection)info.GetValue ("SplitterPanes",typeof (PanesCollection));
				Controls = (Hashtable)info.GetValue ("Controls",typeof (Hashtable));
				FloatingPanes = (Hashtable)info.GetValue ("FloatingPanes",typeof (Hashtable));
			}
			public void GetObjectData (SerializationInfo info , StreamingContext context)
			{
				info.AddValue ("OldWidth" , OldWidth);
				info.AddValue ("OldHeight" , OldHeight);
				info.AddValue ("MarginMgr" , MarginMgr);
				info.AddValue ("RunningPanes" , RunningPanes);
				info.AddValue ("RunningPanesByDataItem" , RunningPanesByDataItem);
				info.AddValue ("SplitterPanes" , SplitterPanes);
				info.AddValue ("Controls" , Controls);
				info.AddValue ("FloatingPanes" , FloatingPanes);
			}
			/// <summary>
			/// Empty but usable snapshot; DeserializeMemento returns one for a null or empty
			/// stream.
			/// </summary>
			public Memento ()
			{
				RunningPanes = new ArrayList ();
				RunningPanesByDataItem = new Hashtable ();
				SplitterPanes = new PanesCollection ();
				Controls = new Hashtable ();
				FloatingPanes = new Hashtable ();
			}
			/// <summary>
			/// Unlike the parameterless constructor, this leaves every collection null.
			/// </summary>
			public Memento (bool initialize)
			{}

			/// <summary>
			/// Renames templates first, then clears and rebuilds the id lookup from each pane's
			/// renamed window list, so old names vanish; Hashtable.Add throws if two panes end up
			/// listing the same id.
			/// </summary>
			public void ReplaceNames (Hashtable namesLookup)
			{
				SplitterPanes.ReplaceNames (namesLookup);

				RunningPanesByDataItem.Clear ();
				foreach (RunningPane rp in RunningPanes)
				{
					rp.ReplaceNames (namesLookup);
					foreach (string sp in rp.WindowList)
					{
						RunningPanesByDataItem.Add (sp,rp);
					}
				}
			}
		}

		/// <summary>
		/// State of one drag-over: the margin under the pointer, the pane being dragged, the hint
		/// list with its indexes, the last hover point and the clamp range for a margin drag.
		/// </summary>
		private class DragInfoClass {
			public HorizMargin DragHorizMargin=null;
			public VerticalMargin DragVertMargin=null;
			public RunningPane DragOriginPane=null;
			/// <summary>
			/// Index of the hint the timer draws next; -1 means the first tick draws index 0.
			/// </summary>
			public int DropCycleCurrent;
			/// <summary>
			/// Index of the hint currently on screen; ProcessDragDrop commits this one.
			/// </summary>
			public int DisplayedDragCycle;
			/// <summary>
			/// Last hover point, compared in 16-pixel cells so small moves do not rebuild the hint
			/// list.
			/// </summary>
			public int DragOverLastX = -1;
			public int DragOverLastY = -1;
			public ArrayList DropCycle = new ArrayList ();
			/// <summary>
			/// Lowest and highest coordinate a dragged margin may reach, filled in by FindBounds.
			/// </summary>
			public int DragBound1=-1;
			public int DragBound2=-1;
		}
		private DragInfoClass DragInfo = new DragInfoClass ();

		/// <summary>
		/// List of templates plus a lookup by DataItem, kept in step; adding a DataItem that is
		/// already present does nothing.
		/// </summary>
		[Serializable] public class PanesCollection :ISerializable {
			[AppSharp.XAML.ContainsType (typeof (SplitterPane))] public ArrayList /* SplitterPane */ Panes = new ArrayList  ();
			[AppSharp.XAML.ContainsType (typeof (SplitterPane))] public Hashtable /* DataItem=SplitterPane */ PanesByDataItem = new Hashtable ();

			public PanesCollection ()
			{}
			public PanesCollection (SerializationInfo info , StreamingContext context)
			{
				Panes = (ArrayList)info.GetValue ("Panes",typeof (ArrayList));
				PanesByDataItem = (Hashtable)info.GetValue ("PanesByDataItem",typeof (Hashtable));
			}
			public void GetObjectData (SerializationInfo info , StreamingContext context)
			{
				info.AddValue ("Panes" , Panes) ;
				info.AddValue ("PanesByDataItem" , PanesByDataItem);
			}

			/// <summary>
			/// Hashtable.Add throws when two panes share a DataItem, for example after a rename
			/// that gives two panes the same id.
			/// </summary>
			public void RecreateLookup ()
			{
				PanesByDataItem = new Hashtable ();
				foreach (SplitterPane sp in Panes)
				{
					PanesByDataItem.Add (sp.DataItem,sp);
				}
			}
			/// <summary>
			/// Panes whose DataItem is not a key keep their name; matched names become the lookup
			/// value's ToString, and the lookup is rebuilt afterwards.
			/// </summary>
			public void ReplaceNames (Hashtable namesLookup)
			{
				foreach (SplitterPane sp in Panes)
				{
					if (namesLookup.Contains (sp.DataItem))
					{
						sp.DataItem = namesLookup [sp.DataItem].ToString ();
					}
				}
				RecreateLookup ();
			}
			/// <summary>
			/// Finds the stored instance by DataItem, so passing a clone with the same id still
			/// removes the original.
			/// </summary>
			public void Remove (SplitterPane sp)
			{
				SplitterPane sp2 = (SplitterPane)PanesByDataItem [sp.DataItem];
				Panes.Remove (sp2);
				PanesByDataItem.Remove (sp.DataItem);
			}
			/// <summary>
			/// The new template starts Available; if the id already exists it is not stored, and
			/// the existing one stays in the collection.
			/// </summary>
			public SplitterPane Add (string id)
			{
				SplitterPane newpane = new SplitterPane ();
				newpane.DataItem = id;
				newpane.Available = true;
				Add (newpane);
				return newpane;
			}
			public void Add (SplitterPane sp)
			{
				if (!PanesByDataItem.Contains(sp.DataItem))
				{
					Panes.Add (sp);
					PanesByDataItem.Add (sp.DataItem,sp);
				}
			}
		}
		/// <summary>
		/// While true, SetCaptionPositions shows a caption on every pane whatever its ShowCaption
		/// flag; floating splitters start with false.
		/// </summary>
		public bool LayoutMode = true;
		/// <summary>
		/// Point the debug menu items use to find a margin.
		/// </summary>
		Point LastClickPos = new Point (0,0);
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Debug aid: finds the margin at LastClickPos, preferring a horizontal one, and shows only
		/// the panes on its first side.
		/// </summary>
		private void mnuShowCtrl1_Click(object sender, System.EventArgs e)
		{
			HorizMargin horizMargin = null;
			VerticalMargin vertMargin = null;
			this.MarginMgr.GetAtLocation (LastClickPos.X,LastClickPos.Y,ref horizMargin,ref vertMargin);
			Margin margin = (horizMargin != null ? (Margin)horizMargin : (Margin)vertMargin);
			HighlightMargin (margin,true,false);
		}

		private void mnuShowCtrl2_Click(object sender, System.EventArgs e)
		{
			HorizMargin horizMargin = null;
			VerticalMargin vertMargin = null;
			this.MarginMgr.GetAtLocation (LastClickPos.X,LastClickPos.Y,ref horizMargin,ref vertMargin);
			Margin margin = (horizMargin != null ? (Margin)horizMargin : (Margin)vertMargin);
			HighlightMargin (margin,false,true);
		}

		/// <summary>
		/// Rectangle given by its edges; each property setter recomputes Width and Height, so X=10,
		/// X2=50 gives Width 40. Writing the public fields directly skips that recalculation.
		/// </summary>
		public class SplitterRectangle
		{
			public int X=-1;
			public int Y=-1;
			public int X2=-1;
			public int Y2=-1;
			public int Height=-1;
			public int Width=-1;
			public RunningPane DataItem;

			private void ReCalc ()
			{
				Width = X2-X;
				Height = Y2-Y;
			}
			public int Left
			{
				get {return X;} 
				set {X=value;ReCalc();}
			}
			public int Right
			{
				get {return X2;} 
				set {X2=value;ReCalc();}
			}
			public int Bottom
			{
				get {return Y2;} 
				set {Y2=value;ReCalc();}
			}
			public int Top
			{
				get {return Y;} 
				set {Y=value;ReCalc();}
			}
			public void SetRect (int x , int y , int x2 , int y2)
			{
				X=x;
				Y=y;
				X2=x2;
				Y2=y2;
				ReCalc ();

			}
			public override string ToString()
			{
				return "x="+X+" y="+Y+" width="+Width+" height="+Height;
			}
		}

		/// <summary>
		/// Resolves a serialized type by name in this assembly when the recorded assembly name
		/// contains either substring, so layouts saved under those assembly names still load;
		/// returning null leaves resolution to the formatter's default.
		/// </summary>
		public class CustomBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName) 
			{
				if(assemblyName.IndexOf("calrora") > -1) 
				{
					return this.GetType().Assembly.GetType(typeName);
				}
				if(assemblyName.IndexOf("schedule") > -1) 
				{
					return this.GetType().Assembly.GetType(typeName);
				}
				return null; 
			}
		}
		
		/// <summary>
		/// Debug aid: hides every child, shows the active control of each pane on the chosen sides,
		/// clears the background and fills the margin with the desktop color. The drawing is not
		/// kept, so the next paint erases it.
		/// </summary>
		public void HighlightMargin(Margin margin, bool one , bool two)
		{
			foreach (Control ctl in Controls) {ctl.Hide ();}
			ArrayList showList = new ArrayList ();
			if (one) {showList.Add (margin.Controlling1);}
			if (two) {showList.Add (margin.Controlling2);}
			foreach (ControllingList cl in showList)
			{
				foreach (RunningPane rp in cl)
				{
					Control ctl = rp.ActiveControl;
					ctl.Show ();					
				}
			}
			Graphics g = CreateGraphics ();
			g.Clear (SystemColors.Control);
			g.FillRectangle (SystemBrushes.Desktop,margin.ScreenX1,margin.ScreenY1,margin.Width,margin.Height);
			g.Dispose ();
		}
		private void mnuDebugShowInts_Click(object sender, System.EventArgs e)
		{
			ShowMargins ();
		}
		/// <summary>
		/// Builds the candidate drop positions beside the margin under the pointer. startCycle
		/// comes from DragOver and restarts the timed rotation; false only replaces the list and
		/// resets the index.
		/// </summary>
		public void CreateDropMarginCycle (Margin dragMargin , Point pt , bool startCycle)
		{
			Margin actualMargin = (DragInfo.DragHorizMargin != null ? (Margin)DragInfo.DragHorizMargin : (Margin)DragInfo.DragVertMargin);
			if (startCycle)
			{
				// Same margin, same 16-pixel cell as last time: the current rotation keeps
				// running. For example (33,40) then (47,45) gives cells (2,2) both times, so
				// nothing is rebuilt.
				if ((actualMargin == dragMargin) && ((pt.X/16) == (DragInfo.DragOverLastX/16)) && ((pt.Y/16) == (DragInfo.DragOverLastY/16)) ) {return;}
				DragInfo.DragOverLastX = pt.X;
				DragInfo.DragOverLastY = pt.Y;
			}

			Margin inputMargin = dragMargin;
			bool horizosplit = (inputMargin is HorizMargin);

			ArrayList cycles = new ArrayList ();

			// The pass is 1 or 2. 1 inserts first on side 2 of margin, 2 inserts first on side 1
			bool pass = true;
			// True for a margin with panes on only one side, such as an outer edge.
			bool singleSide = (inputMargin.Controlling1.Count == 0) || (inputMargin.Controlling2.Count == 0) ; 
			ControllingList panes1 = PaneMgr.SortControlling (inputMargin.Controlling1 , horizosplit);
			ControllingList panes2 = PaneMgr.SortControlling (inputMargin.Controlling2 , horizosplit);

			// Side 1 runs with pass true and side 2 with pass false; the flag reaches DropHint as
			// LeftRight and picks which side of the range the hint rectangle sits on.
			foreach (ControllingList panes in new ControllingList[]{panes1 , panes2})
			{
				// Get what is under the mouse and find the block of controls hit in this list
				int i=0;
				int item = 0;
				// Finds the pane within 5 pixels of the pointer. When none is hit, i ends at
				// panes.Count, every range then ends out of bounds, and that side adds no valid
				// hints.
				foreach (RunningPane rpd in panes)
				{
					if (rpd.Intersects  (pt,5)) {item=i; break;}
					i+=1;
				}
				if (dragMargin is HorizMargin) {DragInfo.DragHorizMargin = (HorizMargin)dragMargin ; DragInfo.DragVertMargin=null;}
				else 
				{DragInfo.DragHorizMargin = null; DragInfo.DragVertMargin=(VerticalMargin)dragMargin;}


				// Now work outwards from that
				bool leftDone = false;
				bool rightDone = false;
				int left=i;
				int right=i;
				// Grows the range from the hit pane outwards, widening right and left in turn; a
				// hint is recorded only after a step that widened it. With three panes and a hit
				// on index 1 the ranges are (1,1), (1,2) and (0,2).
				bool left1right2 = true;        // start by widening the left one rather than the right (center it there)
				bool leftHit= true;
				bool rightHit = false;
				while (!(leftDone && rightDone))
				{
					if (leftHit | rightHit)
					{
						DropHint hint = new DropHint (panes , left , right , horizosplit , pass);
						if (hint.Valid)
						{cycles.Add (hint);}
					}

					leftHit = false;
					rightHit = false;
					if (left1right2 )
					{
						if (right >= panes.Count-1) 
						{rightDone=true;}
						else
						{
							right++;
							leftHit = true;
						}
					}
					else 			// right side expanding now
					{
						if (left <= 0) 
						{leftDone=true;}
						else
						{
							left--;
							rightHit = true;
						}
					}

					left1right2 = !left1right2;
				}

				// After side 1, the last hint, which is its widest range, is dropped whenever both
				// sides have panes.
				if (pass && panes.Count>0 && !singleSide) {cycles.RemoveAt (cycles.Count-1);}

				pass = !pass;
			}

			// The last candidate produced is moved to the front so it is the first one displayed.
			if (cycles.Count > 0)
			{
				DropHint hint = (DropHint)cycles[cycles.Count-1];
				cycles.RemoveAt (cycles.Count-1);
				cycles.Insert (0,hint);
			}

			if (startCycle)
			{
				// -1 makes the immediate Elapsed call draw index 0 first.
				DragInfo.DropCycleCurrent = -1;
				DragInfo.DisplayedDragCycle = 0;
				DragCycleTimer.Enabled = true;
				DragInfo.DropCycle = cycles;		// must be last in case enab'l generates an elapsed
				DragCycleTimer_Elapsed (null,null);
				return;
			}
			else
			{
				// Without a cycle the list is replaced and index 0 is marked as displayed, so the
				// timer is left alone.
				DragInfo.DropCycleCurrent = 0;
				DragInfo.DisplayedDragCycle = 0;
				DragInfo.DropCycle = cycles;
			}
		}
		/// <summary>
		/// Debug aid: hides every child and paints all horizontal and then all vertical margins.
		/// </summary>
		public void ShowMargins ()
		{
			foreach (Control ctl in this.Controls)
			{
				ctl.Hide ();
			}
			int i=0;
			ShowMargins (MarginMgr.HorizMargins,ref i);
			ShowMargins (MarginMgr.VerticalMargins,ref i);
		}

		private void mnuDebugShowControlling_Click(object sender, System.EventArgs e)
		{
			HorizMargin horizMargin = null;
			VerticalMargin vertMargin = null;
			this.MarginMgr.GetAtLocation (LastClickPos.X,LastClickPos.Y,ref horizMargin,ref vertMargin);
			Margin margin = (horizMargin != null ? (Margin)horizMargin : (Margin)vertMargin);
			HighlightMargin (margin,true,true);
		}
		/// <summary>
		/// Adjacent margins alternate between two colors; n counts margins across both calls.
		/// </summary>
		public void ShowMargins(ArrayList marginList , ref int n)
		{
			bool alternate = false;
			foreach (Margin margin in marginList)
			{
				n++;
				alternate = !alternate;
				Graphics g = CreateGraphics ();
				SolidBrush sb = new SolidBrush (alternate ? Color.Azure : Color.Black);
				g.FillRectangle (sb,margin.ScreenX1,margin.ScreenY1,margin.Width , margin.Height);
				sb.Dispose ();
			}
		}
		private void mnuDebugDumpMargins_Click(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Needs a public parameterless constructor; an instance that is not a Control raises
		/// ApplicationException and is not added.
		/// </summary>
		public void AddSplitterControl (Type template)
		{
			object ctl=null;
			object[] parms = new object[0];
			ctl = Activator.CreateInstance (template,parms);
			if (ctl is Control)
			{
				Controls.Add ((Control)ctl);
			}
			else
			{
				throw new ApplicationException ("Template must be of type System.Windows.Forms.Control");
			}
		}
		/// <summary>
		/// Moves a floating window's content back into this splitter. The active tab is remembered,
		/// the controls are re-parented here, and the floating entry is removed by its key. The
		/// first item is then shown through ShowHidePane and the rest are merged into that pane.
		/// </summary>
		public void TakeBack (FloatingPane fp , RunningPane rp)
		{
			string activeID = rp.CurrDataItem;
			TakeOwnership (rp);
			string singleItem = (string)rp.WindowList [0];

			this.FloatingPanes.Remove (fp.Memento.Key);
			RunningPane newRP = ShowHidePane (singleItem);
			// Null when the first item has no template or was already showing, because the toggle
			// then hides it instead.
			if (newRP == null) {return;}
			newRP.AddMany (rp.WindowList);
			// Cleared so GetTabObject builds a fresh strip listing the merged items.
			newRP.TabBar = null;
			foreach (string id in rp.WindowList)
			{
				SplitterPane sp = GetSplitterPane (id);
				sp.Available = true;
				// Remembering the window's bounds lets a later float with an empty rectangle
				// reopen in the same place.
				sp.FloatingRect = new Rectangle (fp.Left,fp.Top,fp.Width,fp.Height);
				AddDataItem (id , newRP);
			}
			MarginMgr.UpdateAllControlPositions ();
			CaptureSizes ();
			if (newRP.TabBar != null)
			{
				// Reselects the tab that was active in the floating window.
				newRP.TabBar.SetTab (activeID);
			}
		}

		/// <summary>
		/// The first mapping for an id stays; re-adding it does not move it to another pane, but
		/// the notification is still sent.
		/// </summary>
		public void AddDataItem (string id , RunningPane rp)
		{
			if (!RunningPanesByDataItem.Contains (id)) 
			{RunningPanesByDataItem.Add (id,rp);}
			SendAdvise (id);
		}
		/// <summary>
		/// Computes the range [bounds1, bounds2] a margin may move in, from the minimum and maximum
		/// sizes of the panes on each side. Both values reset for each non-null margin, so when
		/// both are passed the vertical one decides.
		/// </summary>
		private void FindBounds (HorizMargin horiz , VerticalMargin vert , ref int bounds1 , ref int bounds2)
		{
			foreach (Margin margin in new Margin[]{horiz,vert})
			{
				if (margin != null)
				{
					bounds2 = Int32.MaxValue;
					bounds1 = 0;
					bool horizosplit = (margin is HorizMargin);
					// With no panes past it, the margin may reach the far edge less one margin
					// width.
					if (margin.Controlling1 .Count == 0) 
					{bounds2 = (horizosplit ? this.Height : this.Width)- MarginSize;}
					else
					{
						foreach (RunningPane sb in PaneMgr.SortControlling (margin.Controlling1 , horizosplit))
						{
							int low = (horizosplit ? sb.Top : sb.Left);
							int size = (horizosplit ? sb.Height : sb.Width);
							int top = low + size;
							int minsize = (horizosplit ? sb.GetMinimumHeight () : sb.GetMinimumWidth ());
							int maxsize = (horizosplit ? sb.GetMaximumHeight () : sb.GetMaximumWidth ());

							// Side 1 lies past the margin, so moving toward it shrinks the pane.
							// For example a pane at Top 100, Height 200, minimum 50 gives 300 - 50
							// = 250 as the highest position.
							int newlow = top - minsize;
							if ( newlow < minsize) {newlow = minsize; }	// prevent margin from being visually unreachable.
							if (newlow < bounds2) {bounds2=newlow;}
						
							// The pane's far edge less its maximum size is the lowest position
							// that keeps it within its maximum.
							int newhigh = top - maxsize;
							if (newhigh > maxsize) {newhigh=maxsize;}
							if (newhigh > bounds1) {bounds1=newhigh;}
						}
					}

					// With no panes before it, the margin may come as close as MarginSize.
					if (margin.Controlling2 .Count == 0) 
					{bounds1  = MarginSize;}
					else
					{
						foreach (RunningPane sb in PaneMgr.SortControlling (margin.Controlling2 ,  horizosplit))
						{
							int low = (horizosplit ? sb.Top : sb.Left);
							int size = (horizosplit ? sb.Height : sb.Width);
							int minsize = (horizosplit ? sb.GetMinimumHeight () : sb.GetMinimumWidth ());
							int maxsize = (horizosplit ? sb.GetMaximumHeight () : sb.GetMaximumWidth ());
							// Side 2 lies before the margin, so its start plus its minimum size is
							// the lowest allowed position; a side-2 pane at Top 0 with minimum 40
							// gives 40.
							int newhigh = low + minsize;
						
							// Prevent margin from being visually unreachable.
							if (newhigh < minsize) {newhigh = minsize;}

							if (newhigh > bounds1) {bounds1=newhigh;}
						
							// Its start plus its maximum size caps how far the margin may move
							// away.
							int newlow = low + maxsize;
							if (newlow > maxsize) {newlow=maxsize;}
							if (newlow < bounds2) {bounds2=newlow;}
						}
					}
				}
			}
		}

		/// <summary>
		/// Margins grabbed by the current mouse drag, set in MouseDown; either or both may be null.
		/// </summary>
		HorizMargin ActiveHorizMargin = null;
		VerticalMargin ActiveVerticalMargin = null;
		
		private void mnuLayout_Click(object sender, System.EventArgs e)
		{
			LayoutHost.Show ();
			LayoutMode = true;
			MarginMgr.UpdateAllControlPositions ();
		}

		/// <summary>
		/// Pointer position at mouse down; a margin moves by Initial minus the new position.
		/// </summary>
		int InitialX = -1 ;
		int InitialY = -1;
		/// <summary>
		/// Black panel made on the first drag and reused as the rubber band; Clear disposes it.
		/// </summary>
		Panel ActiveDragBar = null;

		/// <summary>
		/// Size at the last CaptureSizes, the base ProcessNewSize divides by; saved in mementos.
		/// </summary>
		int OldWidth;
		int OldHeight;

		/// <summary>
		/// Close removes the pane and records sizes. Float removes it and floats it with an empty
		/// rectangle, so FloatRunningPane uses the saved FloatingRect or the control's screen area.
		/// </summary>
		private void CaptionClickNotification (object sender , DisplayBarCtl.CellEventArgs e)
		{
			CaptionBarCtl ctl = (CaptionBarCtl)sender;
			RunningPane rp = (RunningPane)ctl.Tag;
			if (e.Cell.ID == "close")
			{
				SplitterPane pane=null;
				PaneMgr.AttemptRemovePane (rp , true , ref pane);
				CaptureSizes ();
			}
			if (e.Cell.ID == "float")
			{
				SplitterPane pane=null;
				PaneMgr.AttemptRemovePane (rp , true , ref pane);
				FloatRunningPane (rp , new Rectangle (0,0,0,0));
			}
		}

		/// <summary>
		/// GetWorksheetMemento skips controls for which this returns true; only tab strips do by
		/// default.
		/// </summary>
		protected virtual bool IsSystemControl (Control ctl)
		{
			if (ctl is TabsCtl) {return true;}
			return false;
		}

		/// <summary>
		/// A left press starts a margin drag only when panes exist and each grabbed margin has
		/// panes on both sides, so outer edges cannot be dragged.
		/// </summary>
		private void SplitterCtl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point pt = new Point (e.X , e.Y);
			if (e.Button == MouseButtons.Left)
			{
				if (RunningPanes.Count == 0) {return;}
				InitialX = e.X;
				InitialY = e.Y;
				OldX=-1;
				OldY = -1;
				
				HorizMargin active1 = null;
				VerticalMargin active2 = null;

				MarginMgr.GetAtLocation (pt.X , pt.Y , ref active1 , ref active2);
				if (active1 != null)
				{ 
					if (active1.ControllingBottoms.Count==0) {return;}
					if (active1.ControllingTops.Count==0) {return;}
				}

				if (active2 != null) 
				{
					if (active2.ControllingLefts.Count==0) {return;}
					if (active2.ControllingRights.Count==0) {return;}
				}
				ActiveHorizMargin = active1;
				ActiveVerticalMargin = active2;
				

				if (ActiveDragBar == null) 
				{
					ActiveDragBar = new Panel ();
					ActiveDragBar.BackColor = Color.Black;
					ActiveDragBar.CreateControl ();
					ActiveDragBar.Hide ();
					Controls.Add (ActiveDragBar);
				}

				// Sending the bar back and then forward leaves it above every other child.
				ActiveDragBar.SendToBack ();
				ActiveDragBar.BringToFront ();
				// Clamp range is fixed at press time, so moves and release use the same walls.
				FindBounds (ActiveHorizMargin,ActiveVerticalMargin,ref DragInfo.DragBound1, ref DragInfo.DragBound2);
				// Capturing the mouse routes every later move and release here even outside the
				// margin, and the immediate move draws the bar at once.
				Capture = true;
				SplitterCtl_MouseMove(sender , e);
			}
		}

		/// <summary>
		/// Adopts a running pane from another splitter: its caption and tab bars are detached, each
		/// control is re-parented here and Owner is set. A pane already owned here is left
		/// unchanged.
		/// </summary>
		private void TakeOwnership (RunningPane pane)
		{
			if (pane.Owner != this)
			{
				if (pane.CaptionBar != null) {pane.CaptionBar.Tag = null;}
				if (pane.TabBar != null) {pane.TabBar.Tag = null;}
				pane.TabBar = null;
				pane.CaptionBar = null;
				foreach (Control ctl in pane.GetControls ())
				{
					TakeOwnership (pane.Owner , ctl);
				}
				pane.Owner = this;
			}
		}

		/// <summary>
		/// The old splitter marks the control's template unavailable; the control is hidden,
		/// re-parented, and registered under its Name unless that name is taken, and given a
		/// template if it has none.
		/// </summary>
		private void TakeOwnership (SplitterCtl oldParent , Control ctl)
		{
			oldParent.RemoveControl (ctl);
			ctl.Hide ();
			ctl.Parent = this;
			if (!ControlList.Contains (ctl.Name))
			{
				ControlList.Add (ctl.Name , ctl);
			}
			AddNewControl (ctl.Name , ctl);
		}

		public RunningPane CreateRunningPane (string splitterPaneID) 
		{
			return PaneMgr.CreateRunningPane (splitterPaneID , false);
		}

		/// <summary>
		/// Removes the pane from the layout; its template stays in SplitterPanes.
		/// </summary>
		public void DeleteRunningPane (object pane)
		{
			SplitterPane sp = null;
			PaneMgr.AttemptRemovePane ((RunningPane)pane , true , ref sp);
		}

		/// <summary>
		/// Moves a running pane into a new tool window that hosts its own SplitterCtl. That nested
		/// splitter disallows floating, starts outside layout mode, refuses drops and points back
		/// here through OwnerSplitter.
		/// </summary>
		private void FloatRunningPane (RunningPane rp , Rectangle rc)
		{
			FloatingPane fp = new FloatingPane ();
			fp.ShowInTaskbar = false;
			// An owned form stays in front of its owner form and is minimized and closed with it.
			this.FindForm ().AddOwnedForm (fp);
			fp.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			SplitterCtl spl = new SplitterCtl ();
			spl.AllowFloating = false;
			spl.PicLookup = PicLookup;
			spl.OwnerSplitter = this;
			spl.LayoutMode = false;
			if (Radeo.Utilities.Platform.Instance.RunningInServer == false)
			{
				spl.AllowDrop = false;
			}
			fp.Split = spl;

			fp.OwnerSplitter = this;
			
			SplitterPane actualSP = null;
			// Each item's template is cloned into TemplateSplitters, removing first because
			// Hashtable.Add throws on a duplicate key; actualSP ends as the last template found.
			foreach (string s in rp.WindowList)
			{
				actualSP = (SplitterPane)SplitterPanes.PanesByDataItem [s];
				if (actualSP != null)
				{
					TemplateSplitters.Remove (s);
					TemplateSplitters.Add (actualSP.DataItem , actualSP.Clone ());
				}
			}
			// A single-item pane titles the window with its caption and icon; a tabbed pane gets
			// an empty title.
			if (!rp.Multiple && (actualSP != null))
			{
				if (actualSP.ImageGroup != "")
				{
					ImageReference picRef = PicLookup.FindImage (actualSP.ImageGroup , actualSP.ImageItem,false);
					fp.SetText (rp.Caption , picRef);
				}
				else {fp.SetText (rp.Caption , null );}
			}
			else 
			{ fp.SetText ("",null); }

			fp.MainPane = rp;
			fp.Controls.Add (spl);
			spl.Show ();
			Rectangle pos;

			// An explicit rectangle wins, then the template's FloatingRect. With neither, the
			// active control's screen rectangle is grown by MarginSize sideways and by caption
			// height plus MarginSize vertically, so (100,100,300,200) with caption 20 becomes
			// (95,75,310,250).
			if (actualSP != null)
			{
				pos = (rc.Width == 0 ? new Rectangle (actualSP.FloatingRect.X , actualSP.FloatingRect.Y , actualSP.FloatingRect.Width , actualSP.FloatingRect.Height) : rc);
			}
			else
			{pos = rc;}

			if (pos.Width != 0)
			{
				fp.SetDesktopBounds (pos.Left , pos.Top , pos.Width , pos.Height);
			}
			else
			{
				Rectangle client = rp.ActiveControl.ClientRectangle;
				Rectangle screenClient = rp.ActiveControl.RectangleToScreen (client);
				screenClient.Inflate (new Size (MarginSize,rp.GetCaptionCY () + MarginSize));
				fp.SetDesktopBounds (screenClient.Left , screenClient.Top , screenClient.Width , screenClient.Height );
			}
			// Showing the window and recording sizes come first. The nested splitter then adopts
			// the pane and fills its client area, and only after that is the memento taken, so it
			// records the laid-out nested layout.
			fp.Show ();
			CaptureSizes ();
			spl.TakeOwnership (rp);
			spl.DropRPAsSingle (rp);
			FloatingPaneMemento fpm = new FloatingPaneMemento (fp);
			fp.Memento = fpm;
			// The time key identifies this entry when TakeBack removes it.
			fpm.Key = DateTime.Now;
			FloatingPanes.Add (fpm.Key , fpm );
			// The items now live in another splitter, so listeners are told each one changed.
			foreach (string s in rp.WindowList)
			{
				SendAdvise (s);
			}
		}

		/// <summary>
		/// Caption drag: records the origin pane, removes the pane from the layout and runs a
		/// blocking DoDragDrop. If nothing accepts the drop, the panes are made visible again in
		/// reverse tab order.
		/// </summary>
		private void CaptionDragNotification (object sender , DisplayBarCtl.CellEventArgs e)
		{
			CaptionBarCtl ctl = (CaptionBarCtl)sender;
			RunningPane rp = (RunningPane)ctl.Tag ;
			DragInfo.DragOriginPane = rp;
			SplitterPane origPane = null;
			
			if (RunningPanes.Count == 1) {return;}		// if there's only one pane, no dragging is possible
			// Record ZOrder now since it's about to get lost down below
			ArrayList zorder = new ArrayList ();
			foreach (String tab in rp.WindowList)
			{
				zorder.Add (SplitterPanes.PanesByDataItem [tab]);
			}
			zorder.Reverse ();
			
			// The pane manager can refuse the removal, and then no drag starts.
			if (!PaneMgr.AttemptRemovePane (rp , true , ref origPane)) {return;}
			if (DoDragDrop (rp , DragDropEffects.Move) == DragDropEffects.None)
			{
				foreach (SplitterPane tpane in zorder)
				{
					PaneMgr.MakePaneVisible (tpane);
				}
			}
			CaptureSizes ();
		}

		/// <summary>
		/// A tabbed pane gets its own caption with no image. A single pane takes its template's
		/// title, or the pane caption when that title is empty, and its image when ImageID is set;
		/// the frame type decides the buttons, and ftNoCaption leaves the bar zero-height and
		/// hidden.
		/// </summary>
		private void SetUpCaption (RunningPane rp)
		{
			CaptionBarCtl cap = rp.CaptionBar;
			cap.Font = CapFont;
			if (rp.Multiple)
			{
				cap.Init (rp.Caption , null , AllowClosing , AllowFloating , true);
				return;
			}
			SplitterPane sp = GetSplitterPane ((string)rp.WindowList [0]);
			if (sp != null)
			{
				string title = "";
				if (sp.Title == "") {title = rp.Caption;}
				else {title = sp.Title;}
				ImageReference image = null;
				if (sp.ImageID != -1)
				{
					image = PicLookup.FindImage (sp.ImageGroup , sp.ImageItem , false);
				}
				switch (sp.StaticFrame)
				{
					case SplitterPane.eFrameType.ftStaticCaption:
						cap.Init (title , image , false , false , false);
						return;
					case SplitterPane.eFrameType.ftNormalCaption:
						cap.Init (title , image , AllowClosing , AllowFloating , true);
						return;
					case SplitterPane.eFrameType.ftNoCaption:
						cap.Init (title , image , AllowClosing , AllowFloating , true);
						cap.Height = 0;
						cap.Visible = false;
						return;
					default:
						return;
				}
			}
		}

		/// <summary>
		/// Creates the caption bar on first use, tied to the pane through Tag, wired for drag,
		/// click and drop, and added hidden; RemoveCaptionObjects discards it so the next call
		/// builds a new one.
		/// </summary>
		public CaptionBarCtl GetCapObject (RunningPane rp)
		{
			if (rp.CaptionBar == null)
			{
				CaptionBarCtl cap = new CaptionBarCtl ();
				cap.CreateControl ();
				rp.CaptionBar = cap;
				SetUpCaption (rp);
				cap.Tag = rp;
				cap.CellDrag += new DisplayBarCtl.CellEventHandler (CaptionDragNotification);
				cap.CellClick += new DisplayBarCtl.CellEventHandler (CaptionClickNotification);
				cap.BackColor = CaptionColor;
				cap.ForeColor = Color.White;
				Controls.Add (cap);
				cap.Visible = false;
				if (Radeo.Utilities.Platform.Instance.RunningInServer == false)
				{
					cap.AllowDrop = true;
				}
				cap.DragOver += new DragEventHandler (CaptionDragOverHandler);
				cap.DragDrop += new DragEventHandler (CaptionDragDropHandler);
				return cap;
			}
			return rp.CaptionBar;
		}

		/// <summary>
		/// Data wrapped in a DraggedControl is unwrapped first; a Control or RunningPane inside
		/// allows a move, and otherwise the effect is left unchanged.
		/// </summary>
		private void CaptionDragOverHandler (object sender , DragEventArgs e)
		{
			System.Windows.Forms.IDataObject rpObj = e.Data;
			if (e.Data.GetDataPresent (typeof (DraggedControl)))
			{
				rpObj = (System.Windows.Forms.IDataObject)e.Data.GetData (typeof (DraggedControl));
			}
			object dragged = rpObj.GetData (typeof (Control));
			if (dragged == null)
			{
				dragged = rpObj.GetData (typeof (RunningPane));
			}
			if (dragged != null)
			{
				e.Effect = DragDropEffects.Move;
			}
		}

		/// <summary>
		/// A drop on a caption merges the dropped pane's items into the target pane as tabs and
		/// selects the last one added.
		/// </summary>
		private void CaptionDragDropHandler (object sender , DragEventArgs e)
		{
			RunningPane newRP = GetRPFromDragData (e);
			if (newRP == null) {return;}
			TakeOwnership (newRP);
			e.Effect = DragDropEffects.Move;
			CaptionBarCtl cap = (CaptionBarCtl)sender;
			RunningPane target = (RunningPane)cap.Tag;
			target.AddMany (newRP.WindowList);
			string lastItem = "";
			foreach (string id in newRP.WindowList)
			{
				AddDataItem (id , target);
				SplitterPane sp = (SplitterPane)SplitterPanes.PanesByDataItem [id];
				target.TabBar.AddTab (id , sp.Title , PicLookup.FindImage (sp.ImageGroup , sp.ImageItem , false));
				lastItem = id;
			}
			MarginMgr.UpdateAllControlPositions ();
			target.TabBar.SetTab (lastItem);
			CaptureSizes ();
		}

		/// <summary>
		/// Restores a tab whose drag was cancelled by making its template visible again.
		/// </summary>
		private void ProcessTabDropCancel (string tab , ref object orp)
		{
			SplitterPane sp = GetSplitterPane (tab);
			PaneMgr.MakePaneVisible (sp);
		}

		/// <summary>
		/// Inserts the dropped pane's items at the tab index, makes the last one current, and
		/// discards the bars so they are rebuilt with the new tabs.
		/// </summary>
		private void ProcessTabDrop (object orp , int index , TabsCtl tab)
		{
			RunningPane newRP = (RunningPane)orp;
			TakeOwnership (newRP);
			RunningPane target = (RunningPane)tab.Tag;
			target.AddMany (index , newRP.WindowList);
			string lastItem = "";
			foreach (string id in newRP.WindowList)
			{
				AddDataItem (id , target);
				lastItem = id;
			}
			target.SetCurrentItem (lastItem);
			RemoveCaptionObjects (target);
			MarginMgr.UpdateAllControlPositions ();
			CaptureSizes ();
			ProcessNewSize ();
		}

		public void RefreshCaptionObjects ()
		{
			RemoveAllCaptionObjects ();
			MarginMgr.UpdateAllControlPositions ();
		}

		/// <summary>
		/// Detaches one tab into a standalone running pane handed back through obj. The template
		/// first gets the pane's window list and size with plWithin. The tab is then removed, and
		/// an emptied pane is dropped from the layout.
		/// </summary>
		private void TabStartDrag (string tabID , ref object obj)
		{
			RunningPane rp = (RunningPane)RunningPanesByDataItem [tabID];
			SplitterPane sp = (SplitterPane)SplitterPanes.PanesByDataItem [tabID];
			sp.SetLocation (this , new ControlNameList () , rp.WindowList , SplitterPane.ePaneLocation.plWithin , rp.Width , rp.Height);
			bool wasActive = false;
			// Checked before removal, while the active control is still the tab being dragged.
			if (rp.ActiveControl.Name == tabID) {wasActive = true;}
			rp.RemoveSingle (tabID);
			RemoveDataItem (tabID);
			if (rp.WindowList.Count == 0)
			{
				RunningPanes.Remove (rp);
			}
			RemoveCaptionObjects (rp);
			MarginMgr.UpdateAllControlPositions ();
			RunningPane newRP = PaneMgr.CreateRunningPane (tabID);
			newRP.CloseObject ();
			// Any mapping and list entry made while creating the new pane are removed again,
			// leaving it outside this layout while it is dragged.
			RemoveDataItem (tabID);
			RunningPanes.Remove (newRP);
			// When the dragged tab was on screen, its control is hidden and the first remaining
			// tab is selected.
			if (wasActive)
			{
				rp.ActiveControl.Hide ();
				if (rp.TabBar != null)
				{
					rp.TabBar.SetTab (0);
				}
			}
			obj = newRP;
			CaptureSizes ();
		}

		/// <summary>
		/// Hides the current control and switches to the clicked tab's control. FindControl may
		/// pull it from a parent splitter or create a placeholder; the control is laid out before
		/// it is shown.
		/// </summary>
		private void TabClick (object sender , TabsCtl.TabEventArgs e)
		{
			RunningPane rp = (RunningPane)RunningPanesByDataItem [e.tab.ID];
			rp.ActiveControl.Hide ();
			rp.CurrDataItem = e.tab.ID;
			rp.ActiveControl = FindControl (e.tab.ID);
			if (rp.ActiveControl != null)
			{
				rp.SetRect ();
				rp.ActiveControl.Show ();
			}
		}

		/// <summary>
		/// Supplies the title and icon for a dragged pane's tab, adopting the pane into this
		/// splitter first.
		/// </summary>
		private void TabGetPicture (object obj , string tabID , ref ImageReference image , ref string title)
		{
			RunningPane rp = (RunningPane)obj;
			TakeOwnership (rp);
			SplitterPane sp = GetSplitterPane (tabID);
			title = sp.Title;
			image = PicLookup.FindImage (sp.ImageGroup , sp.ImageItem , false);
		}

		/// <summary>
		/// A running pane passes through unchanged; other data is converted by
		/// ForeignControlDragOver handlers, and with no handler targetObj is left as it was.
		/// </summary>
		private void TabConvertDropObject (object origObj , ref object targetObj , IHasIcon icon)
		{
			if (origObj is RunningPane)
			{
				targetObj = origObj;
				return;
			}
			GetRPFromDragData (origObj , ref targetObj , icon);
		}

		/// <summary>
		/// Creates the tab strip on first use with six events wired. Only ids with a template get a
		/// tab, and images are skipped when PicLookup is null; the strip stays hidden until
		/// SetCaptionPositions shows it.
		/// </summary>
		public TabsCtl GetTabObject (RunningPane rp)
		{
			if (rp.TabBar == null)
			{
				TabsCtl tabs = new TabsCtl ();
				tabs.CreateControl ();
				tabs.SetBackColor (DefaultBackColor);
				tabs.TabDragGetObject += new TabsCtl.TabDragGetObjectEvent (TabStartDrag);
				tabs.TabClick += new TabsCtl.TabEventHandler (TabClick);
				tabs.TabDropNotification += new TabsCtl.TabDropEventHandler (ProcessTabDrop);
				tabs.TabDropCancel += new TabsCtl.TabDragGetObjectEvent (ProcessTabDropCancel);
				tabs.TabGetPicture += new TabsCtl.TabGetPictureHandler (TabGetPicture);
				tabs.TabConvertDropObject += new TabsCtl.TabConvertDropObjectHandler (TabConvertDropObject);
				tabs.Tag = rp;
				foreach (string id in rp.WindowList)
				{
					SplitterPane sp = (SplitterPane)SplitterPanes.PanesByDataItem [id];
					if (sp != null)
					{
						tabs.AddTab (id , sp.Title , (PicLookup == null ? null : PicLookup.FindImage (sp.ImageGroup , sp.ImageItem , false)));
					}
				}
				Controls.Add (tabs);
				tabs.Visible = false;
				rp.TabBar = tabs;
				tabs.SetTab (rp.CurrDataItem);
				return tabs;
			}
			return rp.TabBar;
		}

		/// <summary>
		/// Drops the pane and its id mapping and discards its bars before relaying out.
		/// </summary>
		public void TabDeleted (string dataItem , string oldID , RunningPane rp)
		{
			RunningPanes.Remove (rp);
			RemoveDataItem (dataItem);
			RemoveCaptionObjects (rp);
			MarginMgr.UpdateAllControlPositions ();
		}

		public void TabAppended (ControlNameList newID , ControlNameList oldID , RunningPane rp)
		{
			RemoveCaptionObjects (rp);
			MarginMgr.UpdateAllControlPositions ();
		}

		/// <summary>
		/// Removing an id that is not mapped is harmless, and listeners are still notified.
		/// </summary>
		public void RemoveDataItem (string dataItem)
		{
			RunningPanesByDataItem.Remove (dataItem);
			SendAdvise (dataItem);
		}

		public void RemoveAllCaptionObjects ()
		{
			foreach (RunningPane rp in RunningPanes)
			{
				RemoveCaptionObjects (rp);
			}
		}

		/// <summary>
		/// Detaches both bars from the control and the pane, so the next positioning pass builds
		/// new ones.
		/// </summary>
		public void RemoveCaptionObjects (RunningPane rp)
		{
			Controls.Remove (rp.TabBar);
			rp.TabBar = null;
			Controls.Remove (rp.CaptionBar);
			rp.CaptionBar = null;
		}

		/// <summary>
		/// For each pane with a control: a caption strip at the top when in layout mode or
		/// ShowCaption is set, and tabs for multi-item panes. A pane at (10,10,200,150) with
		/// caption height 20 gets its caption at (10,10,200,20) and tabs at (10,30,200,20).
		/// </summary>
		public void SetCaptionPositions ()
		{
			foreach (RunningPane rp in RunningPanes)
			{
				if (rp.ActiveControl != null)
				{
					if (LayoutMode || rp.ShowCaption)
					{
						CaptionBarCtl cap = GetCapObject (rp);
						SetUpCaption (rp);
						cap.SetBounds (rp.Left , rp.Top , rp.Width , rp.GetCaptionCY ());
						cap.Visible = true;
					}
					else
					{
						GetCapObject (rp).Visible = false;
					}
					if (rp.Multiple)
					{
						TabsCtl tabs = GetTabObject (rp);
						if (LayoutMode || rp.ShowCaption)
						{
							tabs.SetBounds (rp.Left , rp.Top + rp.GetCaptionCY () , rp.Width , TabsCY);
						}
						else
						{
							tabs.SetBounds (rp.Left , rp.Top , rp.Width , TabsCY);
						}
						tabs.Visible = true;
					}
					else
					{
						GetTabObject (rp).Visible = false;
					}
				}
			}
		}

		public void SendAdvise (string dataItem)
		{
			if (VisibilityChange != null)
			{
				VisibilityChange (this , new PaneEventArgs (dataItem));
			}
		}

		/// <summary>
		/// Returns the direct child of this splitter that holds the focus: a focused text box
		/// inside a user control placed here yields that user control.
		/// </summary>
		public object GetActiveControl ()
		{
			int focusStart;
			focusStart = GetFocus ();
			Control tactiveWindow = Control.FromHandle ((IntPtr)focusStart);
			if (tactiveWindow != null)
			{
				Control lastMatch = tactiveWindow;
				
				while (tactiveWindow != this && tactiveWindow!=null) 
				{
					lastMatch = tactiveWindow;
					tactiveWindow = tactiveWindow.Parent ; 
				}
				// The walk ended at null, so the focus is outside this splitter and null is
				// returned.
				if (tactiveWindow != null) {tactiveWindow = lastMatch;}
			}
			return tactiveWindow;
		}

		/// <summary>
		/// Icon and frame type change only when iconGroup is not empty; the title always changes.
		/// </summary>
		public void SetPaneProperties (string pane , string iconGroup , string iconItem , string title , SplitterPane.eFrameType staticFrame)
		{
			SplitterPane sp = GetSplitterPane (pane);
			if (sp != null)
			{
				if (iconGroup != "")
				{
					ImageReference image = PicLookup.FindImage (iconGroup , iconItem , false);
					sp.ImageList = image.ImageList;
					sp.ImageID = image.ImageIndex;
					sp.ImageGroup = iconGroup;
					sp.ImageItem = iconItem;
					sp.StaticFrame = staticFrame;
				}
				sp.Title = title;
				sp = sp.Clone ();		// clone here since old SPs should remain frozen after the floating pane is open
				TemplateSplitters.Remove (pane);
				TemplateSplitters.Add (pane , sp);
			}
		}

		/// <summary>
		/// Rebuilds SplitterPanes from the previous template names, looking them up in ControlList.
		/// Because the new collection starts empty, AddNewControl creates a fresh template with
		/// only the data item and the Available flag.
		/// </summary>
		public void RefreshPanes ()
		{
			PanesCollection pc = SplitterPanes;
			SplitterPanes = new PanesCollection ();
			foreach (SplitterPane sp in pc.Panes)
			{
				AddNewControl (sp.DataItem , (Control)ControlList [sp.DataItem]);
			}
			RefreshCaptions ();
		}

		/// <summary>
		/// Recurses into nested splitters: each one rebuilds its templates, which calls
		/// RefreshCaptions on itself in turn.
		/// </summary>
		public void RefreshCaptions ()
		{
			this.RemoveAllCaptionObjects ();
			MarginMgr.UpdateAllControlPositions ();

			foreach (Control ctl in this.ControlList.Values)
			{
				SplitterCtl nestedSplit = ctl as SplitterCtl;
				if (nestedSplit != null)
				{
					nestedSplit.RefreshPanes ();
				}
			}
		}

		public void InsertAnywhere (string pane)
		{
			SplitterPane sp = GetSplitterPane (pane);
			PaneMgr.InsertPaneAtBorder (sp);
		}

		/// <summary>
		/// Floating windows open now are set aside before SetMemento floats the view's own. Their
		/// controls are then moved back here and the windows hidden; a null view is ignored.
		/// </summary>
		public void LoadWorksheetView (WorksheetView view)
		{
			if (view == null) {return;}
			// required to show old data, not just to maintain consistency
			foreach (SplitterPane sp in view.Layout.SplitterPanes.Panes)
			{
				sp.SetUpImages (PicLookup);
			}
			
			Hashtable toMove = this.FloatingPanes;
			FloatingPanes = new Hashtable ();
			SetMemento (view.Layout);
			SendAdvise (null);
			ProcessNewSize ();
			CloseFloatingPanes (toMove , false);
		}

		public void Load (Worksheet sheet)
		{
			foreach (Control ctl in sheet.Windows)
			{
				Controls.Add (ctl);
				AddControl (ctl);
			}
		}
		/// <summary>
		/// GetMemento stores references to the live collections, so the view reflects later layout
		/// changes until it is serialized.
		/// </summary>
		public WorksheetView GetWorksheetViewMemento (string title , string id , object tag)
		{
			WorksheetView view = new WorksheetView ();
			view.Layout = GetMemento ();
			view.ID = id;
			view.Title = title;
			view.Tag = tag;
			return view;
		}
		public Worksheet GetWorksheetMemento ()
		{
			return GetWorksheetMemento (null);
		}
		/// <summary>
		/// Collects serializable or UserControl-derived children other than system controls, plus
		/// the controls in floating windows; includeView, when given, becomes both the title and
		/// the id of a single stored view.
		/// </summary>
		public Worksheet GetWorksheetMemento (string includeView)
		{
			Worksheet wb = new Worksheet ();
			ArrayList controls = new ArrayList ();

			foreach (Control ctl in Controls)
			{
				if (ctl.GetType ().IsSerializable || ctl.GetType ().IsSubclassOf (typeof (UserControl)) )
				{
					if (IsSystemControl (ctl)) {continue;}
					controls.Add (ctl);
				}
			}
			foreach (FloatingPaneMemento mem in FloatingPanes.Values)
			{
				controls.AddRange (mem.Form.GetControls ());
			}
			if (includeView != null)
			{
				wb.Views = new Hashtable ();
				wb.Views.Add (includeView , GetWorksheetViewMemento (includeView,includeView , null));
			}
			wb.Windows = controls;
			return wb;
		}
		/// <summary>
		/// FileMode.Create overwrites an existing file.
		/// </summary>
		public void Save (string filename)
		{
			Stream output = new FileStream (filename , FileMode.Create , FileAccess.Write , FileShare.None);
			Save (output);
			output.Close ();
		}
		/// <summary>
		/// The snapshot refers to the live collections rather than copies. Floating mementos are
		/// refreshed first, and each nested SplitterCtl in ControlList contributes its own memento
		/// under its name.
		/// </summary>
		public Memento GetMemento ()
		{
			Memento sp = new Memento ();
			sp.OldWidth = OldWidth;
			sp.OldHeight = OldHeight;
			sp.MarginMgr = MarginMgr;

			sp.RunningPanes = RunningPanes;
			sp.RunningPanesByDataItem = RunningPanesByDataItem;
			sp.SplitterPanes = SplitterPanes;
			foreach (FloatingPaneMemento fpm in FloatingPanes.Values)
			{
				fpm.UpdateFromForm ();
			}
			sp.FloatingPanes = FloatingPanes;
			sp.Controls = new Hashtable ();
			foreach (Control ctl in ControlList.Values)
			{
				if (ctl is SplitterCtl)
				{
					sp.Controls.Add (ctl.Name , ((SplitterCtl)ctl).GetEmbeddedSplitterPersistence ());
				}
			}
			return sp;
		}
		public static byte[] SerializeMemento (Memento mem)
		{
			IFormatter formatter = new BinaryFormatter ();
			MemoryStream tempStream = new MemoryStream ();
			formatter.Serialize (tempStream , mem);
			tempStream.Seek (0,SeekOrigin.Begin);
			byte [] buff = tempStream.GetBuffer ();
			tempStream.Close ();
			return buff;
		}
		public void Save (Stream stream)
		{
			IFormatter formatter = new BinaryFormatter ();
			Memento sp = this.GetMemento ();
			formatter.Serialize (stream , sp);
		}

		public object GetEmbeddedSplitterPersistence ()
		{
			return GetMemento ();
		}
		private void MenuSaveView (object sender, EventArgs e) 
		{ 
			Save ("c:\\splittertest.dat"); 
		}
		public void Load (string filename)
		{
			Stream input = new FileStream (filename , FileMode.Open , FileAccess.Read , FileShare.Read);
			Load (input);
			input.Close ();
		}
		/// <summary>
		/// Looks up a control by name. A top-level splitter creates a hidden placeholder button for
		/// an unknown name and registers it so later lookups reuse it; a nested splitter asks its
		/// parent and adopts the control it returns.
		/// </summary>
		public Control FindControl (string item)
		{
			Control results = null;
			results = (Control)ControlList [item];
			if (results == null)
			{
				SplitterCtl parentSplitter = this.Parent as SplitterCtl;
				if (parentSplitter == null)
				{
					Button newScreen = new Button ();
					newScreen.Visible = false;
					Controls.Add (newScreen);
					ControlList.Add (item , newScreen);
					newScreen.Name = item;
					newScreen.Text = "This object ("+item+") was not loaded and could not be displayed.\nPlease see the administrator.";
					newScreen.BackColor = Color.Black;
					newScreen.ForeColor = Color.Yellow;
					return newScreen;
				}
				else
				{
					results = parentSplitter.FindControl (item);
					TakeOwnership (parentSplitter , results);
					return results;
				}
			}
			return results;
		}
		/// <summary>
		/// A null or empty stream yields an empty memento. A failed read shows a message and
		/// returns null, and Load(Stream) then leaves the layout untouched.
		/// </summary>
		public static Memento DeserializeMemento (Stream stream)
		{
			IFormatter formatter = new BinaryFormatter ();
			if (stream == null) {return new Memento ();}
			if (stream.Length == 0) {return new Memento ();}
			try {
				formatter.Binder = new CustomBinder ();
				object nobj = formatter.Deserialize (stream);
				Memento o = (Memento)nobj;
				return o;
			} catch (Exception E)
			{
				MessageBox.Show ("Loading the view failed: "+Radeo.Utilities.Utility.DescribeException (E));
				return null;
			}
		}
		public void Load (Stream stream)
		{
			Memento sp = DeserializeMemento (stream);
			if (sp == null) {return;}
			SetMemento (sp);
		}

		/// <summary>
		/// Resolves every id in the pane so missing controls become placeholders or are pulled from
		/// a parent, then sets the pane's active control.
		/// </summary>
		public void LoadControlsForPane (RunningPane rp)
		{
			foreach (string dataitem in rp.WindowList)
			{
				Control ctl = FindControl (dataitem);
			}

			rp.ActiveControl = FindControl (rp.CurrDataItem);
			rp.Owner = this;
		}

		/// <summary>
		/// Deletes every child except the excluded ones, closes floating windows, rebuilds managers
		/// and collections, then rescales.
		/// </summary>
		public void ResetContent (params Control[] excludeControls)
		{
			RemoveAllControls(excludeControls);
			Init ();
			ProcessNewSize ();
		}
		private void RemoveAllControls (params Control[] excludeControls)
		{
			Clear (excludeControls);
		}
		/// <summary>
		/// Hides the controls without removing them and forgets every pane and template;
		/// ControlList is kept, so a later SetMemento can show the same controls again.
		/// </summary>
		public void HideAndReset ()
		{
			HideAllControls ();
			Init ();
			SplitterPanes = new PanesCollection ();
		}
		private void HideAllControls ()
		{
			RemoveAllCaptionObjects ();
			foreach (Control ctl in ControlList.Values)
			{
				ctl.Visible = false;
				SetUpControl (ctl);
			}
		}
		/// <summary>
		/// Replaces the layout with the memento's collections, used by reference. Controls are
		/// resolved, panes with no resolvable control are dropped, and the managers are re-pointed.
		/// Then the layout is drawn, nested splitters and floating windows are restored, and
		/// margins are rescaled from the saved size.
		/// </summary>
		public void SetMemento (Memento mem)
		{
			HideAllControls ();

			MarginMgr = mem.MarginMgr;
			RunningPanes = mem.RunningPanes;
			RunningPanesByDataItem = mem.RunningPanesByDataItem;
			SplitterPanes = mem.SplitterPanes;

			foreach (RunningPane rp in RunningPanes)
			{
				LoadControlsForPane (rp);		// make sure objects exist
			}

			// Now get rid of blanks, since the save is finished getting all available controls
			ArrayList newRunning = new ArrayList ();
			// Assigning by indexer lets a later pane claim an id listed twice, unlike AddDataItem.
			Hashtable newRunningByDataItem = new Hashtable ();
			foreach (RunningPane rp in RunningPanes)
			{
				if (rp.ActiveControl != null)
				{
					newRunning.Add (rp);
					foreach (string id in rp.WindowList)
					{
						newRunningByDataItem [id] = rp;
					}
				}
			}
			RunningPanes = newRunning;
			RunningPanesByDataItem = newRunningByDataItem;

			// The loaded manager was deserialized, so its Owner must point to this splitter before
			// any layout runs.
			MarginMgr.Owner = this;
			PaneMgr.Owner = this;
			
			foreach (SplitterPane sp in SplitterPanes.Panes)
			{
				sp.SetUpImages (PicLookup);
			}
			foreach (RunningPane rp in RunningPanes)
			{
				LoadControlsForPane (rp);		// make sure objects exist
			}

			MarginMgr.UpdateAllControlPositions ();
			foreach (RunningPane rp in RunningPanes)
			{
				// The filtering above guarantees every remaining pane has an active control.
				rp.ActiveControl.Visible = true;
				if (rp.Multiple)
				{
					rp.TabBar.SetTab (rp.CurrDataItem);
				}
			}
			// With a saved size of 400x300 and a current one of 800x300, the final ProcessNewSize
			// doubles every horizontal coordinate.
			OldWidth = mem.OldWidth;
			OldHeight = mem.OldHeight;

			// Each nested memento is applied to the SplitterCtl registered under the same name.
			foreach (DictionaryEntry de in mem.Controls)
			{
				SplitterCtl newSplitter = (SplitterCtl)(ControlList [de.Key]);
				newSplitter.SetMemento ((Memento)de.Value);
			}

			// Load Floating Panes
			foreach (FloatingPaneMemento fpm in mem.FloatingPanes.Values)
			{
				// Floating again creates a new window, key and memento at the saved bounds.
				LoadControlsForPane (fpm.RP);
				FloatRunningPane (fpm.RP , new Rectangle (fpm.Left , fpm.Top , fpm.Width , fpm.Height));
			}
			ProcessNewSize ();
		}

		/// <summary>
		/// Menu text is built by CreateShowHideMenu as DataItem#Title:Group*Item; cutting at ':'
		/// and then '#' leaves the data item, so "notes#Notes:icons*pen" gives "notes". An id that
		/// itself contains either character is cut short.
		/// </summary>
		private void MenuClickShowHideItem (object sender, EventArgs e) 
		{
			MenuItem item = (MenuItem)sender;
			string title = item.Text;
			int colon = title.IndexOf(":"); if (colon != -1) {title = title.Substring (0,colon);}
			int hash = title.IndexOf("#"); if (hash != -1) {title = title.Substring (0,hash);}
			ShowHidePane (title);
		}
		/// <summary>
		/// Show or hide an arbitrary pane (by name).
		/// </summary> 
		public void TogglePaneShowHide (string item)
		{
			// Hides the pane when it is showing and shows it when it is hidden.
			ShowHidePane (item);
		}
		/// <summary>
		/// Show or hide an arbitrary pane (by name).
		/// </summary> 
		public RunningPane ShowHidePane (string item)
		{
			// Toggle mode shows a hidden pane and hides a visible one.
			return ShowHidePane (item , false , true);
		}
		/// <summary>
		/// Show or hide an arbitrary pane (by name).
		/// </summary> 
		public RunningPane ShowHidePane (string item , bool showHide)
		{
			// Without toggle, showHide true only shows and false only hides.
			return ShowHidePane (item , showHide , false);
		}
		/// <summary>
		/// Show or hide an arbitrary pane (by name).
		/// </summary> 
		public RunningPane ShowHidePane (string item , bool showHide , bool toggle)
		{
			// An unknown id returns null. A pane only comes back when one is newly made visible.
			SplitterPane pane = GetSplitterPane (item);
			if (pane == null) {return null;}


			RunningPane newRP = null;

			foreach (FloatingPaneMemento mem in FloatingPanes.Values)
			{
				SplitterCtl split = mem.Form.Split;
				if (split.RunningPanesByDataItem.Contains (item))
				{
					// Items living in a floating window are hidden there on hide or toggle; a show
					// request leaves them as they are, and null is returned either way.
					if (!showHide | toggle)
					{ split.HideDataItem (item);}
					return newRP;
				}
			}

			if (!RunningPanesByDataItem.Contains (pane.DataItem))
			{
				if (showHide | toggle)
				{
					newRP = PaneMgr.MakePaneVisible (pane);
				}
			}
			else
			{
				// With toggle true, both tests pass through the non-short-circuit '|', so a mapped
				// item is hidden and an unmapped one is shown.
				if (!showHide |toggle)
				{
					HideDataItem (pane.DataItem);
				}
			}

			CaptureSizes ();
			return newRP;
		}

		/// <summary>
		/// In a tabbed pane only that item is detached, by running the tab-drag logic and
		/// discarding the detached pane; a single-item pane is removed whole.
		/// </summary>
		private void HideDataItem (string dataItem)
		{
			RunningPane rp = (RunningPane)RunningPanesByDataItem [dataItem];
			if (rp.Multiple)
			{
				object obj = null;
				TabStartDrag (dataItem , ref obj);
			}
			else
			{
				SplitterPane newToHide = null;
				PaneMgr.AttemptRemovePane (rp , true , ref newToHide);
			}
		}

		/// <summary>
		/// Sorts available templates into showing and hidden by whether their id is mapped;
		/// unavailable templates go in neither list.
		/// </summary>
		public void GetShowHideWindows (ArrayList showing , ArrayList hidden)
		{
			foreach (SplitterPane sp in SplitterPanes.Panes)
			{
				if (sp.Available)
				{
					if (RunningPanesByDataItem.Contains (sp.DataItem))
					{
						showing.Add (sp);
					}
					else
					{
						hidden.Add (sp);
					}
				}
			}
		}

		public void CreateShowHideMenu (Menu menu)
		{
			CreateShowHideMenu (menu , new string [0]);
		}

		/// <summary>
		/// Ignored entries are matched against Title, not DataItem. Each item is checked when its
		/// pane is showing, and items without an image group have no ':' part.
		/// </summary>
		public void CreateShowHideMenu (Menu menu , string[] itemsToIgnore)
		{
			Hashtable ignored = new Hashtable ();
			foreach (string item in itemsToIgnore) {ignored [item] = item;}
			// Output the available panes
			foreach (SplitterPane sp in SplitterPanes.Panes)
			{
				if (sp.Available && !ignored.Contains (sp.Title))
				{
					string title = sp.DataItem+"#"+sp.Title;
					if (sp.ImageGroup != "")
					{title=title+":"+sp.ImageGroup+"*"+sp.ImageItem;}
					MenuItem item = new MenuItem (title , new EventHandler (this.MenuClickShowHideItem));
					item.Checked = RunningPanesByDataItem.Contains (sp.DataItem);
					menu.MenuItems.Add (item);
				}
			}
		}

		/// <summary>
		/// The whole background pass goes through SplitterCtl_Paint; OnPaint is empty, so nothing
		/// else is drawn by this control.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			SplitterCtl_Paint (this , pevent);
		}

		protected override void OnPaint (PaintEventArgs pevent)
		{
		}

		private void SplitterCtl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// BackColor is reset from DefaultBackColor on every paint, so changing that field
			// takes effect at the next repaint.
			BackColor = DefaultBackColor;
			base.OnPaintBackground (e);
			if (PaintBorder)
			{
				Rectangle rc = ClientRectangle;
				rc.Height -= 1;
				rc.Width -= 1;
			}
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu ();
			this.mnuLayout = new System.Windows.Forms.MenuItem ();
			this.menuItem1 = new System.Windows.Forms.MenuItem ();
			this.mnuWindows = new System.Windows.Forms.MenuItem ();
			this.menuItem10 = new System.Windows.Forms.MenuItem ();
			this.sep8 = new System.Windows.Forms.MenuItem ();
			this.menuItem2 = new System.Windows.Forms.MenuItem ();
			this.menuItem3 = new System.Windows.Forms.MenuItem ();
			this.menuItem4 = new System.Windows.Forms.MenuItem ();
			this.menuItem5 = new System.Windows.Forms.MenuItem ();
			this.menuItem6 = new System.Windows.Forms.MenuItem ();
			this.menuItem7 = new System.Windows.Forms.MenuItem ();
			this.menuItem8 = new System.Windows.Forms.MenuItem ();
			this.menuItem9 = new System.Windows.Forms.MenuItem ();
			this.mnuDebugShowInts = new System.Windows.Forms.MenuItem ();
			this.mnuDebugShowControlling = new System.Windows.Forms.MenuItem ();
			this.mnuDebugDumpMargins = new System.Windows.Forms.MenuItem ();
			this.mnuShowCtrl1 = new System.Windows.Forms.MenuItem ();
			this.mnuShowCtrl2 = new System.Windows.Forms.MenuItem ();
			this.DragCycleTimer = new System.Timers.Timer ();
			this.timerResize = new System.Windows.Forms.Timer (this.components);
			((System.ComponentModel.ISupportInitialize)(this.DragCycleTimer)).BeginInit ();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange (new System.Windows.Forms.MenuItem[] {
				this.mnuLayout,
				this.menuItem1,
				this.mnuWindows,
				this.sep8,
				this.menuItem2,
				this.menuItem6,
				this.menuItem7,
				this.menuItem8,
				this.menuItem9,
				this.mnuDebugShowInts,
				this.mnuDebugShowControlling,
				this.mnuDebugDumpMargins,
				this.mnuShowCtrl1,
				this.mnuShowCtrl2});
			this.contextMenu1.Popup += new System.EventHandler (this.contextMenu1_Popup);
			// 
			// mnuLayout
			// 
			this.mnuLayout.Index = 0;
			this.mnuLayout.Text = "Add Item...";
			this.mnuLayout.Click += new System.EventHandler (this.mnuLayout_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "-";
			// 
			// mnuWindows
			// 
			this.mnuWindows.Index = 2;
			this.mnuWindows.MenuItems.AddRange (new System.Windows.Forms.MenuItem[] {
				this.menuItem10});
			this.mnuWindows.Text = "Windows";
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 0;
			this.menuItem10.Text = "dummy";
			// 
			// sep8
			// 
			this.sep8.Index = 3;
			this.sep8.Text = "-";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.MenuItems.AddRange (new System.Windows.Forms.MenuItem[] {
				this.menuItem3,
				this.menuItem4,
				this.menuItem5});
			this.menuItem2.Text = "Views";
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "To-Do List";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "Projects";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "Plans";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 5;
			this.menuItem6.Text = "Save View...";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 6;
			this.menuItem7.Text = "Import View...";
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 7;
			this.menuItem8.Text = "Export View...";
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 8;
			this.menuItem9.Text = "-";
			// 
			// mnuDebugShowInts
			// 
			this.mnuDebugShowInts.Index = 9;
			this.mnuDebugShowInts.Text = "Debug Show Hints";
			this.mnuDebugShowInts.Click += new System.EventHandler (this.mnuDebugShowInts_Click);
			// 
			// mnuDebugShowControlling
			// 
			this.mnuDebugShowControlling.Index = 10;
			this.mnuDebugShowControlling.Text = "Debug Show Controlling";
			this.mnuDebugShowControlling.Click += new System.EventHandler (this.mnuDebugShowControlling_Click);
			// 
			// mnuDebugDumpMargins
			// 
			this.mnuDebugDumpMargins.Index = 11;
			this.mnuDebugDumpMargins.Text = "Debug Dump Margins";
			this.mnuDebugDumpMargins.Click += new System.EventHandler (this.mnuDebugDumpMargins_Click);
			// 
			// mnuShowCtrl1
			// 
			this.mnuShowCtrl1.Index = 12;
			this.mnuShowCtrl1.Text = "Debug Show Controlling1";
			this.mnuShowCtrl1.Click += new System.EventHandler (this.mnuShowCtrl1_Click);
			// 
			// mnuShowCtrl2
			// 
			this.mnuShowCtrl2.Index = 13;
			this.mnuShowCtrl2.Text = "Debug Show Controlling2";
			this.mnuShowCtrl2.Click += new System.EventHandler (this.mnuShowCtrl2_Click);
			// 
			// DragCycleTimer
			// 
			this.DragCycleTimer.Interval = 1500;
			// With a SynchronizingObject, Elapsed is marshalled onto this control's thread, so the
			// handler may draw on it.
			this.DragCycleTimer.SynchronizingObject = this;
			this.DragCycleTimer.Elapsed += new System.Timers.ElapsedEventHandler (this.DragCycleTimer_Elapsed);
			// 
			// timerResize
			// 
			this.timerResize.Interval = 30;
			this.timerResize.Tick += new System.EventHandler (this.timerResize_Tick);
			// 
			// SplitterCtl
			// 
			this.Size = new System.Drawing.Size (478, 276);
			this.Resize += new System.EventHandler (this.SplitterCtl_Resize);
			this.DragLeave += new System.EventHandler (this.SplitterCtl_DragLeave);
			this.Paint += new System.Windows.Forms.PaintEventHandler (this.SplitterCtl_Paint);
			this.DragDrop += new System.Windows.Forms.DragEventHandler (this.SplitterCtl_DragDrop);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler (this.SplitterCtl_MouseUp);
			this.DragOver += new System.Windows.Forms.DragEventHandler (this.SplitterCtl_DragOver);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler (this.SplitterCtl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler (this.SplitterCtl_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.DragCycleTimer)).EndInit ();
		}

		/// <summary>
		/// Moves the ControlList entry, renames templates and running-pane lists, rebuilds the id
		/// mapping from them, and rebuilds captions.
		/// </summary>
		public void RenameItem (string oldName , string newName)
		{
			Control obj = (Control)ControlList [oldName];
			ControlList.Remove (oldName);
			ControlList.Add (newName , obj);

			Hashtable conv = new Hashtable ();
			conv.Add (oldName , newName);
			SplitterPanes.ReplaceNames (conv);
			RunningPanesByDataItem.Clear ();
			foreach (RunningPane rp in RunningPanes)
			{
				rp.ReplaceNames (conv);
				foreach (string id in rp.WindowList)
				{
					RunningPanesByDataItem.Add (id,rp);
				}
			}
			RefreshCaptions ();
		}


		/// <summary>
		/// The pane fills the client area inset by MarginSize on every side: a 478x276 client gives
		/// (5,5,468,266). Margins are then found again, sizes recorded and the previous tab
		/// reselected.
		/// </summary>
		public void DropRPAsSingle (RunningPane newRP)
		{
			// tell it to display itself
			string currItem = newRP.CurrDataItem;
			PaneMgr.ReInstatePane (newRP);
			newRP.SetRect (MarginSize,MarginSize,ClientRectangle.Width-MarginSize*2,ClientRectangle.Height-MarginSize*2);
			newRP.ActiveControl.Show ();
			MarginMgr.FindSplitters();
			CaptureSizes ();
			if (newRP.Multiple)
			{newRP.TabBar.SetTab (currItem);}
		}

		/// <summary>
		/// Returns the type name if no direct child uses it, otherwise the first free of type1 to
		/// type999, and a GUID when all are taken; with "Grid" and "Grid1" taken the result is
		/// "Grid2".
		/// </summary>
		public string FindNewName (string controlType)
		{
			Hashtable names = new Hashtable ();
			foreach (Control ctl in Controls)
			{
				if (!names.Contains (ctl.Name))
				{
					names.Add (ctl.Name , ctl.Name );
				}
			}
			if (!names.Contains (controlType)) {return controlType;} // no such existing names have been used yet!
			int n = 1;		// increment till we find something 
			while (n<1000)
			{
				if (!names.Contains (controlType+n)) {return controlType+n;}
				n++;
			}
			return Guid.NewGuid ().ToString ();
		}

		/// <summary>
		/// If another control is dropped on the Grid, it asks the Control to convert itself to a running pane 
		/// as well as to verify that it's an acceptable drop target.  Throws an ApplicationException
		/// if the drop was not handled.
		/// </summary>
		private RunningPane GetRPFromDragData (object origObj , ref object newObj , IHasIcon iconDetails)
		{
			// With no handler attached, newObj passes through unchanged.
			if (ForeignControlDragOver != null)
			{
				ForeignControlDragOverArgs args = new ForeignControlDragOverArgs (origObj);
				if (iconDetails != null )
				{
					args.Title = iconDetails.Title;
					args.SmallIcon = iconDetails.SmallIcon;
					args.Name = iconDetails.ObjectName;
				}

				ForeignControlDragOver (this , args);
				// A handler must both accept the data and supply the running pane; each failure
				// throws.
				if (!args.Added) {throw new ApplicationException ("Failed to drop control");}
				newObj = args.RunningPane;
				if (newObj == null) {throw new ApplicationException ("Internal error: drop was handled but not converted into splitter pane");}

			}
			return (RunningPane)newObj;
		}
		/// <summary>
		/// Plain controls are converted through the handlers only when foreign drops are allowed,
		/// and otherwise refused with null. A single-item pane owned by another splitter is also
		/// converted, passing its active control and the pane as icon source.
		/// </summary>
		private RunningPane GetRPFromDragData (DragEventArgs e)
		{
			RunningPane rp =  (RunningPane)e.Data.GetData (typeof(RunningPane));
			Control ctl =  (Control)e.Data.GetData (typeof(Control));
			IHasIcon icon = (IHasIcon)e.Data.GetData (typeof(IHasIcon));
			if (ctl != null)
			{
				if (AcceptDropOfForeignControls)
				{
					object obj = (object)rp;
					GetRPFromDragData (ctl , ref obj , icon);
					rp = (RunningPane)obj;
				}
				else
				{
					e.Effect = DragDropEffects.None;
					return null;
					
				}
			}
			else if ((rp != null) && (rp.Owner != this) && AcceptDropOfForeignControls && !rp.Multiple)
			{
				object o = (object)rp;
				GetRPFromDragData (rp.ActiveControl , ref o , rp);
				rp = (RunningPane)o;
			}
			return rp;
		}

		/// <summary>
		/// An empty splitter lets the dropped pane fill it. Otherwise a margin from DragOver is
		/// required: the hint is erased and the one on screen is committed.
		/// </summary>
		private void SplitterCtl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			RunningPane newRP = GetRPFromDragData (e);
			TakeOwnership (newRP);

			if (RunningPanes.Count == 0) 
			{
				DropRPAsSingle (newRP);
				return;
			}
			if ((DragInfo.DragHorizMargin == null) && (DragInfo.DragVertMargin == null)) {return;}
			DrawDropCycle (true);
			ProcessDragDrop (newRP);
		}

		/// <summary>
		/// Commits the hint on screen. A vertical-margin hint picks left or right from LeftRight, a
		/// horizontal one top or bottom, and the hint's panes become the neighbours ShowDataItem
		/// places against. An index past the list does nothing.
		/// </summary>
		public void ProcessDragDrop (RunningPane newRP)
		{
			if (DragInfo.DisplayedDragCycle >= DragInfo.DropCycle.Count) {return;}
			
			DropHint hint = (DropHint)DragInfo.DropCycle [DragInfo.DisplayedDragCycle];
			eControlPosition cp;
		
			if (!hint.HorizVert) {cp = (hint.LeftRight ? eControlPosition.cpLeft : eControlPosition.cpRight);}
			else { cp = (hint.LeftRight ? eControlPosition.cpTop : eControlPosition.cpBottom); }
		
			ControllingList rpl = new ControllingList ();
			foreach (RunningPane rp2 in hint.NameList)
			{
				rpl.Add (rp2);
			}
		
			PaneMgr.ReInstatePane (newRP);
			PaneMgr.ShowDataItem (/*vert*/!hint.HorizVert , newRP , cp , rpl, newRP.Key , hint.RP1 , hint.RP2);
		
			MarginMgr.FindSplitters();
			CaptureSizes ();
			ProcessNewSize ();
		}

		/// <summary>
		/// Only marks the template unavailable; it stays in SplitterPanes but drops out of
		/// show/hide menus and lists.
		/// </summary>
		public void RemoveControl (Control ctl)
		{
			SplitterPane sp = GetSplitterPane (ctl.Name);
			sp.Available = false;
		}

		/// <summary>
		/// Handles the rubber-band margin stretching during layout modes.
		/// 
		/// The method provides specialized functions 
		/// for where the mouse is moving during the layout (normal move,
		/// on a spot where the margin can be dragged to a new location, or
		/// on a spot where the margin cannot be clicked at all (i.e., outside
		/// the left or right sides for a horizontal edge).
		/// </summary>
		private void SplitterCtl_MouseMove (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point pt = new Point (e.X , e.Y);
			int NewX;
			int NewY;
			if (this.Capture)
			{
				// During a drag the pointer is clamped to the walls and the bar is moved by the
				// displacement: a margin at 100 pressed at 102, dragged to 150 with walls 40..120,
				// clamps to 120 and puts the bar at 100-(102-120)=118.
				if (e.Button != MouseButtons.Left) {return;}
				NewX = e.X;
				NewY = e.Y;
				if (ActiveHorizMargin != null)
				{
					if  ( NewY > DragInfo.DragBound2) { NewY = DragInfo.DragBound2; }
					if  ( NewY < DragInfo.DragBound1) { NewY = DragInfo.DragBound1; }
					
					if (ActiveDragBar != null)
					{
						ActiveDragBar.SetBounds (ActiveHorizMargin.ScreenX1 , ActiveHorizMargin.ScreenY1 - (InitialY - NewY) , ActiveHorizMargin.ScreenX2 - ActiveHorizMargin.ScreenX1 , ActiveHorizMargin.ScreenY2 - ActiveHorizMargin.ScreenY1);
						ActiveDragBar.Show ();
					}
				}
				
				if (ActiveVerticalMargin != null)
				{
					if  (NewX > DragInfo.DragBound2) { NewX = DragInfo.DragBound2;}
					if  (NewX < DragInfo.DragBound1) { NewX = DragInfo.DragBound1;}
					
					if (ActiveDragBar != null)
					{
						ActiveDragBar.SetBounds (ActiveVerticalMargin.ScreenX1 - (InitialX - NewX) , ActiveVerticalMargin.ScreenY1 , ActiveVerticalMargin.ScreenX2 - ActiveVerticalMargin.ScreenX1 ,  ActiveVerticalMargin.ScreenY2 - ActiveVerticalMargin.ScreenY1);
						ActiveDragBar.Show ();
					}
				}

				OldX = NewX;
				OldY = NewY;
			}	// end if in Capture mode
			else	// mouse moving with no drag in progress
			{
				// Without a drag, only the cursor changes: split cursors over a draggable margin,
				// default elsewhere.
				HorizMargin h = null;
				VerticalMargin v = null;
	
				MarginMgr.GetAtLocation (pt.X , pt.Y , ref h , ref v);
				if ((v == null) && (h == null))
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					return;
				}
				
				if (v != null)
				{
					// Margins with panes on one side only cannot be dragged, so the cursor stays
					// default.
					if (v.Controlling1.Count == 0 ||  v.Controlling2.Count == 0)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						return;
					}
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.VSplit;
				}
				if (h != null)
				{
					if (h.Controlling1.Count == 0 ||  h.Controlling2.Count == 0) 
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						return;
					}
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.HSplit;
				}
				// Where a horizontal and a vertical margin meet, neither split cursor is shown.
				if (v != null && h != null)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					return;
				}
			}
		}

		/// <summary>
		/// Last clamped pointer during a drag, reset to -1 when a drag starts and ends.
		/// </summary>
		int OldX = -1;
		int OldY = -1;

		/// <summary>
		/// Ends a margin drag: the grabbed margins move by the clamped displacement, dependent
		/// controls and connected margins are updated, and sizes are recorded as the new scaling
		/// base.
		/// </summary>
		private void SplitterCtl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!Capture) {return;}

			if (ActiveDragBar != null)
			{
				ActiveDragBar.Hide ();
				Capture = false;
			}
			if (e.Button != MouseButtons.Left) {return;}

			OldX = -1;
			OldY = -1;
			this.SplitterCtl_MouseMove (sender , e);		// redraw one last time to hide the old rectangle

			// The cursor is reset only while this control's form is the active one.
			if (Form.ActiveForm == TopLevelControl) {this.Cursor = Cursors.Default ;}

			int NewX = e.X;
			int NewY = e.Y;
			if (ActiveHorizMargin != null)
			{
				// Ensure the value lays within the minimum/maximum walls
				if  ( NewY > DragInfo.DragBound2) { NewY = DragInfo.DragBound2; }
				if  ( NewY < DragInfo.DragBound1) { NewY = DragInfo.DragBound1; }

				ActiveHorizMargin.ScreenY1 = ActiveHorizMargin.ScreenY1 - (InitialY - NewY);
				ActiveHorizMargin.ScreenY2 = ActiveHorizMargin.ScreenY2 - (InitialY - NewY);
				MarginMgr.UpdateAllControlPositions ();
				MarginMgr.UpdateConnectedMargins (ActiveHorizMargin);
			}
			
			if (ActiveVerticalMargin != null)
			{
				// Ensure the value lays within the minimum/maximum walls
				if  (NewX > DragInfo.DragBound2) { NewX = DragInfo.DragBound2;}
				if  (NewX < DragInfo.DragBound1) { NewX = DragInfo.DragBound1;}

				ActiveVerticalMargin.ScreenX1 = ActiveVerticalMargin.ScreenX1 - (InitialX - NewX);
				ActiveVerticalMargin.ScreenX2 = ActiveVerticalMargin.ScreenX2 - (InitialX - NewX);
				MarginMgr.UpdateAllControlPositions ();
				MarginMgr.UpdateConnectedMargins (ActiveVerticalMargin);
			}
			CaptureSizes ();
		}

		/// <summary>
		/// Accepts this splitter's own panes, and foreign panes or plain controls only when
		/// allowed. An empty splitter accepts anywhere; otherwise the pointer, converted to client
		/// coordinates, must be over exactly one margin before a hint cycle is built.
		/// </summary>
		private void SplitterCtl_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			System.Windows.Forms.IDataObject rpObj = e.Data;
			if (e.Data.GetDataPresent (typeof (DraggedControl)))
			{
				rpObj = (System.Windows.Forms.IDataObject)e.Data.GetData (typeof (DraggedControl));
			}
			object dragged =  rpObj.GetData(typeof(Control));
			if (dragged == null)
			{
				dragged = rpObj.GetData(typeof (RunningPane));
			}
			if (!(dragged is RunningPane))
			{
				if (!AcceptDropOfForeignControls || !(dragged is Control))
				{
					e.Effect = DragDropEffects.None;
					return;
				}
			}
			else
			{
				RunningPane runningPane = (RunningPane)dragged;
				if (runningPane.Owner != this)
				{
					if (AcceptDropOfForeignControls)
					{
						e.Effect= DragDropEffects.Copy | DragDropEffects.Move;
						return;
					}
					else
					{
						e.Effect = DragDropEffects.None;
						return;
					}
				}
			}

			if (RunningPanes.Count == 0)
			{
				e.Effect = DragDropEffects.Copy | DragDropEffects.Move ;
				return;
			}

			Point pt = new Point (e.X , e.Y);
			pt = this.PointToClient (pt);

			HorizMargin hm = null;
			VerticalMargin vm = null;

			MarginMgr.GetAtLocation (pt.X , pt.Y , ref hm , ref vm);

			if ((hm == null) && (vm == null))
			{
				e.Effect = DragDropEffects.None;
				DrawDropCycle (true);
				return;
			}
			if ((hm != null) && (vm != null))
			{
				e.Effect = DragDropEffects.None;
				DrawDropCycle (true);
				return;
			}

			if (hm != null)
			{CreateDropMarginCycle (hm , pt , true);}
			else
			{CreateDropMarginCycle (vm , pt , true);}

			e.Effect = DragDropEffects.Move;
		}
		
		/// <summary>
		/// Erases the previous margin with the background color, then draws the current hint as two
		/// adjacent 2-pixel bars. A vertical hint at X=100 fills 100-101 and 102-103, and LeftRight
		/// swaps which bar gets which color. justRemove instead clears the drag state and stops the
		/// timer.
		/// </summary>
		private void DrawDropCycle (bool justRemove)
		{
			try
			{
				Graphics g = this.CreateGraphics ();
				// First, erase the current margin
				Margin margin  = (DragInfo.DragHorizMargin != null ? (Margin)DragInfo.DragHorizMargin : (Margin)DragInfo.DragVertMargin);
				if (margin != null)
				{
					SolidBrush sb = new SolidBrush (DefaultBackColor);
					g.FillRectangle (sb,margin.ScreenX1,margin.ScreenY1,margin.Width , margin.Height);
					sb.Dispose ();
				}
				// Draw margin in cycle position
				if ( (DragInfo.DropCycleCurrent < DragInfo.DropCycle.Count) && (!justRemove))
				{
					// Index -1 is drawn as the first hint.
					DropHint hint = (DropHint)DragInfo.DropCycle [(DragInfo.DropCycleCurrent == -1  ? 0 : DragInfo.DropCycleCurrent)];
					Rectangle rcMinus = hint.Bounds;
					Rectangle rcFill = hint.Bounds;

					if (!hint.HorizVert)
					{
						rcMinus.X+=2;
						rcMinus.Width=2;
						rcFill.Width = 2;
					}
					else
					{
						rcMinus.Y+=2;
						rcMinus.Height=2;
						rcFill.Height = 2;
					}

					if (hint.LeftRight)
					{
						Rectangle temp = rcFill;
						rcFill = rcMinus;
						rcMinus = temp;
					}
					g.FillRectangle (SystemBrushes.HotTrack , rcMinus);
					g.FillRectangle (SystemBrushes.Highlight , rcFill);
				}
				g.Dispose();
				if (justRemove)
				{
					DragInfo.DragHorizMargin = null;
					DragInfo.DragVertMargin = null;
					DragInfo.DragOverLastX = -1;		// cancel this so the cycle can start again on reentry.
					DragInfo.DragOverLastY = -1;
					DragCycleTimer.Enabled = false;
				}
					
			} catch {DragCycleTimer.Enabled = false;}	// to hide race conditions mostly
		}

		/// <summary>
		/// A drop candidate: a run of neighbouring panes along one side of a margin, and the strip
		/// where a dropped pane would go. Valid stays false when the indexes fall outside the list.
		/// </summary>
		public class DropHint  :IComparable
		{		
			/// <summary>
			/// Orders panes, or ids looked up in the owner's mapping, by Left or by Top; a pair
			/// with an unresolved side compares as -1.
			/// </summary>
			public class RPComparer :IComparer 
			{
				SplitterCtl Owner;
				bool LeftRight = true;
				public RPComparer (SplitterCtl owner , bool leftRight)
				{
					this.Owner = owner;
					this.LeftRight = leftRight;
				}
				public int Compare (object obj1 , object obj2)
				{
					if (obj1 is string)
					{
						obj1 = Owner.RunningPanesByDataItem [(string)obj1];
					}
					if (obj2 is string)
					{
						obj2 = Owner.RunningPanesByDataItem [(string)obj2];
					}
			
					RunningPane rp1 = (RunningPane)obj1;
					RunningPane rp2 = (RunningPane)obj2;
					if ((rp1 != null) && (rp2 != null))
					{
						int val1 = 0;
						val1 = (LeftRight ? rp1.Left : rp1.Top);
						int val2 = 0;
						val2 = (LeftRight ? rp2.Left : rp2.Top);
						return val1.CompareTo (val2);
					}
					return -1;
				}
			}
			public DropHint (ControllingList allControlling , int start , int finish , /*vert when false*/ bool horizVert , bool leftRight)
			{
				
				LeftRight = leftRight;
				HorizVert = horizVert;
				// Out-of-range indexes leave Valid false, and CreateDropMarginCycle skips the
				// hint.
				if ((start >= allControlling.Count) || (finish >= allControlling.Count)) {return;}
				RunningPane newLeft = (RunningPane)allControlling[start];
				RunningPane newRight = (RunningPane)allControlling[finish];

				Item1 = newLeft.Key;
				Item2 = newRight.Key;

				for (int run = start ; run <= finish ; run++)
				{
					NameList.Add ((RunningPane)allControlling[run]);
				}
				this.RP1 = newLeft;
				this.RP2 = newRight;
				
				// For a horizontal margin the strip spans from the leftmost pane's Left to the
				// rightmost pane's Right, MarginSize tall, above the run when LeftRight is set and
				// below it otherwise; a run at 0..300 with Top 50 gives (0,45,300,5).
				if (horizVert)
				{
					if (newLeft.Left > newRight.Left) 
					{
						RunningPane temp = newLeft;
						newLeft = newRight;
						newRight = temp;
					}
					if (LeftRight) 
					{this.Bounds = new Rectangle (newLeft.Left,newLeft.Top-SplitterCtl.MarginSize,newRight.Right-newLeft.Left,SplitterCtl.MarginSize);}
					else
					{this.Bounds = new Rectangle (newLeft.Left,newLeft.Bottom,newRight.Right-newLeft.Left,SplitterCtl.MarginSize);}
				}
				else 
				{
					if (newLeft.Top > newRight.Top) 
					{
						RunningPane temp = newLeft;
						newLeft = newRight;
						newRight = temp;
					}
					if (LeftRight) {this.Bounds = new Rectangle (newLeft.Left-SplitterCtl.MarginSize,newLeft.Top,SplitterCtl.MarginSize,newRight.Bottom-newLeft.Top);}
					else{this.Bounds = new Rectangle (newLeft.Right,newLeft.Top,SplitterCtl.MarginSize,newRight.Bottom-newLeft.Top);}
				}
				Valid = true;
			}
			/// <summary>
			/// Strip drawn as feedback and used to place the drop.
			/// </summary>
			public Rectangle Bounds;				// output parameter
			public bool LeftRight = true;
			
			public bool HorizVert;					// vert if false
			public ControllingList NameList = new ControllingList ();		// output parameter
			
			/// <summary>
			/// First and last panes of the run in list order, taken before any swap by position.
			/// </summary>
			public RunningPane RP1;
			public RunningPane RP2;
			
			public bool Valid = false;

			public string Item1 = "";
			public string Item2 = "";
			
			/// <summary>
			/// Implements IComparable so this can use .Sort on ArrayLists
			/// </summary>
			public int CompareTo (object obj)
			{
				// The other hint's coordinate is compared with this one's, so Sort orders hints by
				// descending Top or Left, choosing the axis from the other hint.
				DropHint hint = (DropHint)obj;
				if (hint.HorizVert == true)
				{
					return hint.Bounds.Top.CompareTo (Bounds.Top);
				}
				else
				{
					return hint.Bounds.Left.CompareTo (Bounds.Left);
				}
			}

		} // class DropHint

		/// <summary>
		/// Draws the current hint, records it as the one on screen and advances modulo the count.
		/// Starting at -1 with three hints, the draws go 0, 0, 1, 2, 0.
		/// </summary>
		private void DragCycleTimer_Elapsed(object sender , System.Timers.ElapsedEventArgs e)
		{
			if (DragInfo.DropCycle.Count == 0) {return;}
			
			DrawDropCycle(false);
			DragInfo.DisplayedDragCycle = DragInfo.DropCycleCurrent;
			if (DragInfo.DisplayedDragCycle == -1) {DragInfo.DisplayedDragCycle=0;}
			DragInfo.DropCycleCurrent++;
			DragInfo.DropCycleCurrent = (DragInfo.DropCycleCurrent % DragInfo.DropCycle.Count);
		}

		/// <summary>
		/// Leaving the control erases the feedback and resets the drag state so re-entry starts a
		/// new cycle.
		/// </summary>
		private void SplitterCtl_DragLeave(object sender, System.EventArgs e)
		{
			DrawDropCycle(true);		
		}

		/// <summary>
		/// Records the current size and every margin's geometry as the base that ProcessNewSize
		/// scales from.
		/// </summary>
		public void CaptureSizes ()
		{
			this.OldWidth = this.Width;
			this.OldHeight = this.Height;
			foreach (ArrayList al in new ArrayList[]{MarginMgr.HorizMargins,MarginMgr.VerticalMargins})
			{
				foreach (Margin margin in al)
				{
					margin.OrigLeft = margin.Left;
					margin.OrigTop = margin.Top;
					margin.OrigWidth = margin.Width;
					margin.OrigHeight = margin.Height;
				}
			}
		}

		/// <summary>
		/// Rescales at once rather than waiting for the timer.
		/// </summary>
		private void SplitterCtl_Resize(object sender, System.EventArgs e)
		{
			timerResize_Tick (null , null);
		}

		/// <summary>
		/// Flattened list that includes nested splitters and their controls; Button instances, such
		/// as FindControl's placeholders, are left out.
		/// </summary>
		public ArrayList GetControlList ()
		{
			ArrayList ctls = new ArrayList ();
			AddControlsForSplitter (ctls);
			return ctls;
		}
		public void AddControlsForSplitter (ArrayList al)
		{
			foreach (Control ctl in ControlList.Values)
			{
				if (!(ctl is Button)) {al.Add (ctl);}
				if (ctl is SplitterCtl)
				{
					SplitterCtl sc = ctl as SplitterCtl;
					sc.AddControlsForSplitter (al);
				}
			}
		}

		/// <summary>
		/// Scales every margin by new size over the size at the last CaptureSizes. For example 400
		/// to 600 wide gives a ratio of 1.5, so a vertical margin saved at 200 moves to 300 and is
		/// then clamped into its FindBounds range. The saved values are never updated here, so
		/// repeated resizes do not build up rounding error; a zero current or saved size skips the
		/// work.
		/// </summary>
		private void ProcessNewSize ()
		{
			if ((Width == 0) || (Height == 0)) {return;}
			if ((OldWidth == 0 ) || (OldHeight == 0)) {return;}

			SuspendLayout ();
			double newx = (double)Width / (double)OldWidth;
			double newy = (double)Height / (double)OldHeight;
			foreach (ArrayList al in new ArrayList[]{MarginMgr.HorizMargins,MarginMgr.VerticalMargins})
			{
				foreach (Margin margin in al)
				{
					int range1 = 0;
					int range2 = 0;
					FindBounds ((margin as HorizMargin) , (margin as VerticalMargin) , ref range1 , ref range2);
					margin.Left = (int)((double)margin.OrigLeft * newx);
					margin.Top = (int)((double)margin.OrigTop * newy);

					if (margin is HorizMargin)
					{
						margin.Width = (int)((double)margin.OrigWidth* newx);
						margin.Height = MarginSize;

						if (margin.Top < range1) {margin.Top = range1;}
						if (margin.Top > range2) {margin.Top = range2;}
					}
					else
					{
						margin.Height = (int)((double)margin.OrigHeight * newy);
						margin.Width = MarginSize;

						if (margin.Left < range1) {margin.Left = range1;}
						if (margin.Left > range2) {margin.Left = range2;}
					}
				}
			}

			if (MarginMgr.Owner != null)	// initialized?
			{
				MarginMgr.CorrectMargins ();
				MarginMgr.UpdateAllControlPositions ();
			}
			ResumeLayout ();

		}

		/// <summary>
		/// Reads SplitterPanes, the same lookup GetSplitterPane uses.
		/// </summary>
		public SplitterPane GetTemplateSplitterPane (string id)
		{
			return GetSplitterPane (id);
		}

		/// <summary>
		/// Referenced by local and our embedded RunningPaneMs
		/// </summary>
		public SplitterPane GetSplitterPane (string item)
		{
			SplitterPane sp = (SplitterPane)SplitterPanes.PanesByDataItem [item];
			return sp;
		}

		/// <summary>
		/// Finds the template by the control's Name, and if there is none creates one keyed by
		/// item.
		/// </summary>
		private SplitterPane AddNewControl (string item , Control ctl)
		{
			SplitterPane sp = GetTemplateSplitterPane (ctl.Name);
			if (sp == null)
			{
				sp = SplitterPanes.Add (item);
			}
			return sp;
		}

		/// <summary>
		/// Turns each child other than a caption or tab strip into its own running pane at its
		/// current bounds. The Tag gives the caption: an optional leading '!' for a fixed frame,
		/// the title, then an optional ':group*item' icon, so "!Orders:icons*list" gives a fixed
		/// frame titled Orders. An empty Tag leaves the pane without a caption.
		/// </summary>
		public void InitializeFromContent (bool findSplitters)
		{
			foreach (Control ctl in Controls)
			{

				if ((ctl is TabsCtl) || (ctl is CaptionBarCtl)) {continue;}
				AddControl (ctl);
				RunningPane rp = PaneMgr.CreateRunningPane (ctl.Name);
				string attribs = (ctl.Tag == null ? "" : ctl.Tag.ToString ());
				string group = "";
				string item = "";
				bool fixedFrame = false;
				if (attribs.StartsWith ("!"))
				{
					fixedFrame = true;
					attribs = attribs.Substring (1);
				}
				if (attribs.IndexOf (":") != -1)
				{
					string[] parts = attribs.Split (':');
					string[] more = parts [1].Split ('*');
					attribs = parts [0];
					group = more [0];
					item = more [1];
				}
				rp.ShowCaption = (attribs != "");

				SetPaneProperties (ctl.Name , group , item , attribs , (fixedFrame ? SplitterPane.eFrameType.ftStaticCaption : SplitterPane.eFrameType.ftNormalCaption));
				rp.SetRect (ctl.Left , ctl.Top , ctl.Width , ctl.Height);
			}
			if (findSplitters)
			{
				MarginMgr.FindSplitters();
				CaptureSizes ();
			}
		}

		/// <summary>
		/// Forwards focus entry with the hosted control as sender.
		/// </summary>
		private void FocusChangeHandler (object sender , EventArgs args)
		{
			if (FocusChange != null)
				FocusChange (sender , args);
		}

		/// <summary>
		/// Every hosted control reports focus entry and size changes through the cached delegates.
		/// </summary>
		private void SetUpControl (Control obj)
		{
			obj.Enter += this.FocusChangeEventHandler;
			obj.Resize += ResizeEventHandler;
		}

		/// <summary>
		/// A name already in ControlList makes the call return without doing anything, so the first
		/// control registered under a name wins.
		/// </summary>
		public void AddControl (Control obj)
		{
			// Ensure the control isn't already in the object list.
			if (ControlList.Contains (obj.Name)) {return;}

			Debug.Assert (obj != null);
			this.SetUpControl (obj);
			AddNewControl (obj.Name , obj);
			ControlList.Add (obj.Name , obj);
		}

		/// <summary>
		/// Unlike the single-argument overload, this replaces any control already registered under
		/// the same name; the icon string is split into group and item by ImageLookup.
		/// </summary>
		public void AddControl (Control obj , string name , string smallIcon , string title)
		{
			
			SetUpControl (obj);
			SplitterPane sp = AddNewControl (obj.Name,obj);
			sp.DataItem = name;
			sp.ImageGroup = ImageLookup.GetGroup (smallIcon);
			sp.ImageItem = ImageLookup.GetItem (smallIcon);
			sp.Title = title;

			// Ensure the control isn't already in the object list.
			if (ControlList.Contains (obj.Name)) 
			{
				ControlList.Remove (obj.Name);
			}
			ControlList.Add (obj.Name , obj);
		}

		public void DeleteControl (Control ctl)
		{
			DeleteControl (ctl , true);
		}

		/// <summary>
		/// Hides the pane first so the layout forgets it, removes the template, raises
		/// VisibilityChange and ControlRemoved, and disposes the control unless asked not to.
		/// </summary>
		public void DeleteControl (Control ctl , bool andDispose)
		{
			ShowHidePane (ctl.Name , false);
			SplitterPanes.Remove (GetTemplateSplitterPane(ctl.Name));

			if (SplitterPanes.PanesByDataItem.Contains (ctl.Name))
			{
				SplitterPanes.Remove ((SplitterPane)SplitterPanes.PanesByDataItem[ctl.Name]);
				ControlList.Remove (ctl.Name);
				this.Controls.Remove (ctl);
			}


			if (VisibilityChange != null)
			{
				VisibilityChange (this , new PaneEventArgs (ctl.Name));
			}
			if (ControlRemoved != null)
			{
				ControlRemoved (this , new PaneEventArgs (ctl.Name));
			}
			if (andDispose) {ctl.Dispose ();}
		}

		/// <summary>
		/// Rescales immediately and cancels any pending resize tick.
		/// </summary>
		public void ForceResize ()
		{
			ProcessNewSize ();
			timerResize.Enabled = false;
		}

		private void timerResize_Tick(object sender, System.EventArgs e)
		{
			ForceResize ();
		}

		public int GetTabHeight ()
		{
			return TabsCY;
		}

		public int GetMarginSize ()
		{
			return MarginSize;
		}

		/// <summary>
		/// Returns the first pane's active control and sets count to the number of panes; with no
		/// panes count is left unchanged and null is returned.
		/// </summary>
		public object GetFirstObject (ref int count)
		{
			if (RunningPanes.Count > 0)
			{
				RunningPane rp = (RunningPane)RunningPanes [0];
				count = RunningPanes.Count;
				return rp.ActiveControl;
			}
			return null;
		}
		
		/// <summary>
		/// Children are copied to a list first because DeleteControl changes Controls during the
		/// loop. Excluded children are neither deleted nor disposed, but Controls.Clear still
		/// detaches them, and floating windows are closed by force.
		/// </summary>
		public void Clear (params Control[] excludeControls)
		{
			ArrayList noRemove = (new ArrayList (excludeControls));
			ArrayList toRemove = new ArrayList ();
			foreach (Control ctl in Controls)
			{
				toRemove.Add (ctl);
			}
			foreach (Control ctl in toRemove)
			{
				if (!noRemove.Contains (ctl))
				{
					DeleteControl (ctl);
				}
			}
			Controls.Clear ();
			ControlList.Clear ();
			if (ActiveDragBar != null)
			{
				ActiveDragBar.Dispose ();
				ActiveDragBar=null;
			}
			CloseFloatingPanes (FloatingPanes , true);
			FloatingPanes = new Hashtable ();
		}

		/// <summary>
		/// true closes each window with ForcedClose set; false moves its controls back into this
		/// splitter and only hides the window.
		/// </summary>
		public void CloseFloatingPanes (Hashtable floatingPanes , bool closeOrHide)
		{
			foreach (FloatingPaneMemento fpm in floatingPanes.Values) 
			{
				if (closeOrHide)
				{
					fpm.Form.ForcedClose = true;
					fpm.Form.Close ();
				}
				else
				{
					fpm.Form.MoveAllControls (this);
					fpm.Form.Hide ();
				}
			}
		}

		/// <summary>
		/// The container builds panes over the whole client area, then margins are found and sizes
		/// recorded.
		/// </summary>
		public void InitializeFromContainer (SplitterContainer container)
		{
			Rectangle span = new Rectangle (0,0,Width , Height);
			container.CreateSplitters (this , span);
			MarginMgr.FindSplitters ();
			CaptureSizes ();
		}

		/// <summary>
		/// If something currently has focus, given that object, find all (up to two) parents of the object
		/// that implement IExtendedProperties.  Return
		/// the first 0-2 results with prop1=nearest;prop2=other.
		/// </summary>
		public void GetActiveExtendedPropertiesContainer (object topLevelContainer , ref IExtendedProperties prop1 , ref IExtendedProperties prop2)
		{
			// The walk from the focused control upwards checks each control, including an
			// IObjectContainer itself, before it stops there; values the caller set already in
			// prop1 or prop2 are kept.
			int activeControl = GetFocus ();
			Control tactiveWindow = Control.FromHandle ((IntPtr)activeControl);
			if (tactiveWindow != null)
			{
				while (tactiveWindow != null) 
				{
					if (tactiveWindow is IExtendedProperties)
					{
						if (prop1 == null) { prop1 = (IExtendedProperties)tactiveWindow;}
						else if (prop2 == null) { prop2 = (IExtendedProperties)tactiveWindow; return;}
					}
					if (tactiveWindow is IObjectContainer) {return;}
					tactiveWindow = tactiveWindow.Parent;
				}
			}
		}

		public void FinishedSetup (IServiceProvider host)
		{
		}

		/// <summary>
		/// A hidden pane is made visible; a tabbed pane showing a different tab switches to this
		/// one. Any failure shows a message instead of throwing.
		/// </summary>
		public void EnsureVisible (string pane)
		{
			try
			{
				RunningPane rp = (RunningPane)this.RunningPanesByDataItem [pane];

				if (rp == null) 
				{
					SplitterPane sp = GetSplitterPane (pane);
					PaneMgr.MakePaneVisible (sp);
				}
				else if (rp.Multiple && rp.ActiveControl.Name != pane)
				{
					rp.TabBar.SetTab (pane);
				}
			} catch (Exception /*E*/)
			{
				MessageBox.Show (this as IWin32Window , "Unable to show window "+pane);
			}
		}

		/// <summary>
		/// Reveals the control here, then asks a parent that can show windows to reveal this
		/// splitter, so nested splitters open up the whole chain; always returns true.
		/// </summary>
		public bool CascadeShowWindow (Control ctl)
		{
			EnsureVisible (ctl.Name);
			if (this.Parent is ICanShowWindows)
			{
				((ICanShowWindows)this.Parent).CascadeShowWindow (this);
			}
			return true;
		}

	} // class SplitterCtl
} // namespace
