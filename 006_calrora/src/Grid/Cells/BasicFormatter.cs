/*
 * Per-cell formatters turn a DataRow field into display settings on a BasicLook, such as text,
 * value, brush, font, icon or tree expansion state, for a renderer to use later. Each formatter
 * overrides SetData and most read their field through CheckNulls, which maps database nulls to
 * empty or default values. UserSettings and UpgradeSettings let a formatter hand out and take back
 * an optional settings object. MultiFormatter runs several formatters on the same look in array
 * order and groups their settings by class name. BrushCache and FontCache share GDI+ objects
 * across rows and free them on Dispose.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Drawing;
using AppSharp.XAML;
using Radeo.Utilities;

namespace calrora.Grid.Cells
{
	[Serializable]
	public class BasicFormatter : IHasMandatory
	{
		private string pvFieldName;
		public BasicFormatter()
		{ }
		public BasicFormatter(string fieldName)
		{
			FieldName = fieldName;
		}
		[PropertyNonSerialized]
		public virtual string FieldName { get { return pvFieldName; } set { pvFieldName = value; } }
		/// <summary>
		/// Returns null when field is null, throws when the table has no such column, and maps a
		/// null cell to "" for string columns or to a new default instance of the column type
		/// otherwise (0 for int, DateTime with year 1 for DateTime), so callers rarely see DBNull.
		/// </summary>
		protected object CheckNulls(DataRow dr, string field)
		{
			if (field == null) return null;
			DataColumn col = dr.Table.Columns[field];
			if (col == null) throw new ApplicationException("The column " + field + " was not found in this table");
			if (dr.IsNull(field)) {
				if (col.DataType == typeof(string)) return "";
				return Activator.CreateInstance(col.DataType);
			}
			return dr[field];
		}

		/// <summary>
		/// Base version returns the stored settings unchanged; MultiFormatter overrides it to fill
		/// in entries for missing child formatters.
		/// </summary>
		public virtual object UpgradeSettings(object settings) { return settings; }
		/// <summary>
		/// Sets both the display text (ToString of the value) and the raw value; nothing is set
		/// when FieldName is null.
		/// </summary>
		public virtual void SetData(DataRow row, BasicLook look)
		{
			object o = CheckNulls(row, FieldName);
			if (o != null) {
				look.SetSetting(eBasicLookSettings.blsText, o.ToString());
				look.SetSetting(eBasicLookSettings.blsValue, o);
			}
		}
		/// <summary>
		/// The base formatter has no settings: the getter gives null and the setter discards the
		/// value.
		/// </summary>
		[PropertyNonSerialized]
		public virtual object UserSettings
		{
			get { return null; }
			set {}
		}
	}

	#region Multiple in one

	[Serializable]
	public class MultiFormatterSettingsItem
	{
		public string ClassName;
		public object FormatterSettings;
	}

	[Serializable]
	public class MultiFormatterSettings
	{
		public MultiFormatterSettingsItem[] Formatters;
	}	
	
	// --------------------------------------------------------------------- //
	public class PreviewFormatter : BasicFormatter
	{
		public PreviewFormatter(string field) : base( field ) {}
		public override void SetData(System.Data.DataRow row, BasicLook look)
		{
			base.SetData (row, look);
		}
	}
	
	[Serializable]
	public class MultiFormatter : BasicFormatter
	{
		/// <summary>
		/// Child formatters run in array order on the same look, so a later one overwrites any
		/// setting an earlier one wrote.
		/// </summary>
		public BasicFormatter[] Formatters;

		public override void SetData(DataRow row, BasicLook look)
		{
			if (Formatters != null) foreach(BasicFormatter form in Formatters) form.SetData(row, look);
		}
		//--
		public override object UpgradeSettings(object settings)
		{
			MultiFormatterSettings set = (MultiFormatterSettings)settings;
			Hashtable table = new Hashtable();
			foreach(MultiFormatterSettingsItem item in set.Formatters) table[item.ClassName] = item;
			foreach(BasicFormatter form in Formatters) {
				if (table.Contains(form.GetType().Name) == false) {
					MultiFormatterSettingsItem mfsi = new MultiFormatterSettingsItem();
					mfsi.ClassName = form.GetType().Name;
					mfsi.FormatterSettings = form.UserSettings;
					table[form.GetType().Name] = mfsi;
				}
			}
			MultiFormatterSettings mfs = new MultiFormatterSettings();
			mfs.Formatters = (MultiFormatterSettingsItem[])(new ArrayList(table.Values)).ToArray(typeof(MultiFormatterSettingsItem));
			return mfs;
		}
		//--
		[PropertyNonSerialized]
		public override string FieldName { 
			get { return base.FieldName; }
			// Passes the name to children that have none, so Formatters must be assigned before
			// FieldName for them to pick it up.
			set { 
				base.FieldName = value;
				if (Formatters != null)
				foreach(BasicFormatter f in Formatters)
					if (f.FieldName == null) f.FieldName = value;
			}
		}
        [PropertyNonSerialized]
        public override object UserSettings
		{
			get {
				MultiFormatterSettings mfs = new MultiFormatterSettings();
				ArrayList list = new ArrayList();
				if (Formatters != null) foreach(BasicFormatter form in Formatters) {
					MultiFormatterSettingsItem mfsi = new MultiFormatterSettingsItem();
					mfsi.ClassName = form.GetType().Name;
					mfsi.FormatterSettings = form.UserSettings;
					list.Add(mfsi);
				}
				mfs.Formatters = (MultiFormatterSettingsItem[])list.ToArray(typeof(MultiFormatterSettingsItem));
				return mfs;
			}
			// Each child gets the settings stored under its class name, or null when none were
			// saved.
			set { 
				MultiFormatterSettings mfs = (MultiFormatterSettings)value;
				Hashtable table = new Hashtable();
				foreach(MultiFormatterSettingsItem item in mfs.Formatters) table[item.ClassName] = item.FormatterSettings;
				if (Formatters != null) foreach(BasicFormatter form in Formatters) {
					object o = table[form.GetType().Name];
					form.UserSettings = o;
				}
			}
		}
	}

	#endregion
	#region Percent
	// --------------------------------------------------------------------- //
	[Serializable]
	public class PercentFormatter : BasicFormatter
	{
		public PercentFormatter() : base (null) {}
		public PercentFormatter(string field) : base( field ) {}
		/// <summary>
		/// The column must hold double; after CheckNulls a null cell becomes 0.0. A stored 12.5 is
		/// divided by 100 and shown as "12.5%".
		/// </summary>
		public override void SetData(System.Data.DataRow row, BasicLook look)
		{
			object o = CheckNulls(row, FieldName);
			double v =((double)o) / 100.0;
			look.SetSetting(eBasicLookSettings.blsText, v.ToString("0.0%"));
		}
	}
	#endregion
	#region Long Number Formatter
	[Serializable]
	public class LongNumberFormatterSettings
	{
		public bool OverrideDefaultFormat;
		public string Format;
	}

	[Serializable]
	public class StaticIconFormatter : BasicFormatter, IGraphicsInit, IXAMLItem
	{
		public ImageReference Image;
		ImageLookup pics;
		/// <summary>
		/// Shows the image's ComID as the cell text and ignores the row.
		/// </summary>
		public override void SetData(System.Data.DataRow row, BasicLook look)
		{
			look.SetSetting(eBasicLookSettings.blsText, Image.ComID);
		}
		public void InitializeGraphics(ImageLookup images, Font font) { pics = images; }
		/// <summary>
		/// Takes the image lookup from the host's services, replacing any set through
		/// InitializeGraphics.
		/// </summary>
		public void FinishedSetup(IServiceProvider host)
		{
			pics = (ImageLookup)host.GetService(typeof(ImageLookup));
		}
	}

	[Serializable]
	public class LongNumberFormatter : BasicFormatter
	{
		private LongNumberFormatterSettings settings = new LongNumberFormatterSettings();
		public string Format = "###,###,###,###";
		public LongNumberFormatter() : base (null) {}
		public LongNumberFormatter(string field) : base( field ) {}

		/// <summary>
		/// String values, including "" from a null string cell, show "#Invalid Data#". With the
		/// default pattern 1234567 shows as "1,234,567", while 0 shows as "" because '#' prints no
		/// digit for zero.
		/// </summary>
		public override void SetData(System.Data.DataRow row, BasicLook look)
		{
			object o = CheckNulls(row, FieldName);
			if (o is string) { look.SetSetting(eBasicLookSettings.blsText, "#Invalid Data#"); return; }
			string formatting = String.Format("{0:" + this.Format + "}", o);
			look.SetSetting(eBasicLookSettings.blsText, formatting);
		}

		[PropertyNonSerialized]
		public override object UserSettings {
			get {
				if (settings == null) settings = new LongNumberFormatterSettings();
				return settings;
			}
			// The saved Format replaces the current one only when OverrideDefaultFormat is set;
			// otherwise the settings object is only kept for later reads.
			set {
				settings = (LongNumberFormatterSettings)value;
				if (settings != null && settings.OverrideDefaultFormat) Format = settings.Format;
			}
		}
	}
	#endregion
	#region Conditional Color



	// --------------------------------------------------------------------- //
	public class BrushCache : IDisposable
	{
		private Hashtable colors = new Hashtable();
		public SolidBrush Add(Color col)
		{
			if (colors.Contains(col)) return(SolidBrush)colors[col];
			SolidBrush sb = new SolidBrush(col); colors[col] = sb;
			return sb;
		}
		public void Dispose()
		{
			foreach(Brush sb in colors.Values) sb.Dispose();
		}
	}
	// --------------------------------------------------------------------- //
	public class FontCache : IDisposable
	{
		private Hashtable fonts = new Hashtable();
		public Font Add(Font existingFont, bool bold, bool strike, bool italics)
		{
			string key = existingFont.FontFamily.Name +  "|" + existingFont.Size.ToString() + "|" + bold.ToString() + strike.ToString() + italics.ToString();
			if (fonts.Contains(key)) return (Font)fonts[key];
			Font font = new Font(existingFont.FontFamily.Name, existingFont.Size, (bold?FontStyle.Bold:FontStyle.Regular) | (strike?FontStyle.Strikeout:FontStyle.Regular) | (italics?FontStyle.Italic:FontStyle.Regular));
			fonts[key] = font;
			return font;
		}
		public void Dispose()
		{
			foreach(Font font in fonts.Values) font.Dispose();
		}
	}
	[Serializable]
	public class ConditionalColorFormatter : BasicFormatter, IGraphicsInit
	{
		private BrushCache brushes = new BrushCache();
		private FontCache fonts = new FontCache();
		Font font;
		public ConditionalColorFormatter() : base(null) {}
		public ConditionalColorFormatter(string field) : base( field ) {}

		public string CompareTo;
		public Color UpperColor;
		public bool UpperColorEnabled;
		public Color LowerColor;
		public bool LowerColorEnabled;
		public Color EqualsColor;
		public bool EqualsColorEnabled;
		public bool EqualsStrikeOut;
		public bool EqualsBold;
		public bool EqualsItalics;

		/// <summary>
		/// The base call writes text and value first. CompareTo is then converted to the cell's
		/// runtime type and compared, e.g. an int cell 5 against "3" gives a positive result and
		/// picks UpperColor. Equality may set both a brush and a cached styled font, built from the
		/// look's font or, when it has none, the font given to InitializeGraphics.
		/// </summary>
		public override void SetData(System.Data.DataRow row, BasicLook look)
		{
			base.SetData (row, look);
			object field = CheckNulls(row, FieldName);
			object comparator = System.Convert.ChangeType(CompareTo, field.GetType());
			int compare = Comparer.Default.Compare(field, comparator);
			if (compare == 0) { 
				if (EqualsColorEnabled) look.SetSetting(eBasicLookSettings.blsTextBrush, brushes.Add(EqualsColor));
				bool bold = false;
				bool strike = false;
				bool italics = false;
				if (EqualsBold) bold = true;
				if (EqualsStrikeOut) strike = true;
				if (EqualsItalics) italics = true;
				if (bold || strike || italics) {
					Font font = look.GetSetting(eBasicLookSettings.blsFont) as Font;
					if (font == null) font = this.font;
					look.SetSetting(eBasicLookSettings.blsFont, fonts.Add(font, bold, strike, italics));
				}
			}
			if (compare < 0 && LowerColorEnabled) look.SetSetting(eBasicLookSettings.blsTextBrush, brushes.Add(LowerColor));
			if (compare > 0 && UpperColorEnabled) look.SetSetting(eBasicLookSettings.blsTextBrush, brushes.Add(UpperColor));
		}

		public void InitializeGraphics(ImageLookup images, Font font)
		{
			this.font = font;
		}
	}
	#endregion
	#region Positive Negative Formatter
	[Serializable]
	public class PositiveNegativeFormatterSettings
	{
		public bool OverrideDefaultFormat;
		public Color PositiveColor = Color.Black;
		public Color NegativeColor = Color.DarkRed;
	}

	[Serializable]
	public class PositiveNegativeFormatter : BasicFormatter ,IDisposable
	{
		private PositiveNegativeFormatterSettings settings = new PositiveNegativeFormatterSettings();
		public Color PositiveColor = Color.Black;
		public Color NegativeColor = Color.DarkRed;
		BrushCache brushCache = new BrushCache();
		public PositiveNegativeFormatter() : base (null) {}
		public PositiveNegativeFormatter(string field) : base( field ) {}

		/// <summary>
		/// Boolean cells are left alone; "" becomes 0, other values are parsed with double.Parse,
		/// and 0 counts as positive.
		/// </summary>
		public override void SetData(System.Data.DataRow row, BasicLook look)
		{
			object o = CheckNulls(row, FieldName);
			if (o is bool) return;
			double d = (o == null || o.ToString() == string.Empty)?0.0d:double.Parse(o.ToString());
			if (d < 0.0) {
				look.SetSetting(eBasicLookSettings.blsTextBrush, brushCache.Add(NegativeColor));
			}
			else
				look.SetSetting(eBasicLookSettings.blsTextBrush, brushCache.Add(PositiveColor));
		}

		[PropertyNonSerialized]
		public override object UserSettings {
			get {
				if (settings == null) settings = new PositiveNegativeFormatterSettings();
				return settings;
			}
			// Colors are copied from the settings only when OverrideDefaultFormat is set.
			set {
				settings = (PositiveNegativeFormatterSettings)value;
				if (settings != null && settings.OverrideDefaultFormat) {
					 NegativeColor = settings.NegativeColor;
					 PositiveColor = settings.PositiveColor;
				}
			}
		}
		// --------------------------------------------------------------------- //
		public void Dispose() 
		{
			this.brushCache.Dispose();
		}
	}
	#endregion
	#region Treeview Expansion Arrow
	[Serializable]
	public class TreeViewFormatter : BasicFormatter
	{
		public const string IndentField = "_Indent";
		public const string ChildrenField = "_Children";
		public const string ExpansionField = "_Expanded";

		public TreeViewFormatter(string indicatorField) : base (indicatorField) {}
	
		/// <summary>
		/// The row must carry _Indent as int, _Children as ArrayList and _Expanded as bool. Text
		/// comes straight from row[FieldName], not through CheckNulls. An expanded row shows Minus
		/// whether or not it has children; otherwise children give Plus and none give Leaf.
		/// </summary>
		public override void SetData(DataRow row, BasicLook look)
		{
			long indent = (int)CheckNulls(row, IndentField);
			bool hasChildren = ((ArrayList)CheckNulls(row, ChildrenField)).Count > 0;
			bool expanded = (bool)CheckNulls(row, ExpansionField);

			TreeLineRenderer.ExpansionType Expand;

			if (FieldName != null) {
				Object o = row[FieldName];
				look.SetSetting(eBasicLookSettings.blsText, o);
			}

			if (expanded) Expand = TreeLineRenderer.ExpansionType.Minus;
			else if (hasChildren) Expand = TreeLineRenderer.ExpansionType.Plus;
			else Expand = TreeLineRenderer.ExpansionType.Leaf;
			look.SetSetting("Expand", Expand);
			look.SetSetting("Indent", indent);
		}
	}
	#endregion
	#region DateFormatter
	[Serializable]
	public class DateFormatter : BasicFormatter
	{
		public bool IncludeDate = false;
		public bool IncludeTime = false;

		public DateFormatter() : base(null) {}
		public DateFormatter(string field, bool includeDate, bool includeTime) : base(field) {
			IncludeDate = includeDate;
			IncludeTime = includeTime;
		}

		/// <summary>
		/// Non-DateTime values leave the look untouched. With both flags on the text is the short
		/// date, a space, then the short time, in the current culture. A null cell becomes a year-1
		/// DateTime through CheckNulls and is shown blank, as is Utility.NullDate.
		/// </summary>
		public override void SetData(System.Data.DataRow row, BasicLook look)
		{
			object o = CheckNulls(row, FieldName);
			if (o is DateTime == false) return;

			DateTime dt = (DateTime)o;
			
			string sDate = "";
			if (IncludeDate) sDate = dt.ToShortDateString().ToString();
			if (IncludeDate && IncludeTime) sDate += " ";
			if (IncludeTime) sDate += dt.ToShortTimeString().ToString();
			if (dt.Year == 1 || dt.Equals(Utility.NullDate)) sDate = "";

			look.SetSetting(eBasicLookSettings.blsText, sDate);
		}
	}
	#endregion
	#region Static Icon/String 
	[Serializable]
	public class StaticFormatter : BasicFormatter
	{
		public string Text;
		public ImageReference Icon;

		public StaticFormatter() : base("") {}
		public StaticFormatter(string text, ImageReference icon) : base("") { Text = text; Icon = icon;}

		/// <summary>
		/// Ignores the row; a set Icon takes precedence and Text is then not written.
		/// </summary>
		public override void SetData(System.Data.DataRow row, BasicLook look)
		{
			if( Icon != null) {
				look.SetSetting(eBasicLookSettings.blsIcon, Icon);
				return;
			}
			look.SetSetting(eBasicLookSettings.blsText, Text);
		}
		
	}
	#endregion
	#region Colors
	[Serializable]
	public class ColorFormatter : BasicFormatter
	{
		public bool BackFore; // true = back

		public ColorFormatter() : base(null) {}
		public ColorFormatter(bool backFore, string fieldName) : base(fieldName) { BackFore = backFore; }

		/// <summary>
		/// Treats the cell text as a property name on Brushes, so "Red" gives Brushes.Red; an
		/// unknown name sets a null brush on the back brush (BackFore true) or the text brush.
		/// </summary>
		public override void SetData(System.Data.DataRow row, BasicLook look)
		{
			object o = CheckNulls(row, FieldName).ToString();
			SolidBrush TheBrush = null;
			Type t = typeof(Brushes);
			PropertyInfo brush = t.GetProperty((string)o);
			if (brush != null) TheBrush = brush.GetValue(null, null) as SolidBrush;
			look.SetSetting(BackFore ? eBasicLookSettings.blsBackBrush : eBasicLookSettings.blsTextBrush, TheBrush);
		}
	}
	#endregion
	#region Enumerations

	[Serializable]
	public class EnumerationFormatter : BasicFormatter
	{
		public class Entry
		{
			public ImageReference Icon;
			public string Caption = "";
		}

		[ContainsType(typeof(EnumerationFormatter.Entry))]
		public Hashtable Lookup = new Hashtable();

		public EnumerationFormatter() : base(null) {}

		/// <summary>
		/// Expects an entry for the key, which must match the stored key's type.
		/// </summary>
		public ImageReference GetIconForEntry(object entry)
		{
			Entry en = (Entry)Lookup[entry];
			return en.Icon;
		}

		/// <summary>
		/// The cell value is used as the Hashtable key as is, so a long 1 will not find an int 1
		/// key; an unknown value shows no icon and "(value)" as text.
		/// </summary>
		public override void SetData(DataRow row, BasicLook look)
		{
			object o = CheckNulls(row, FieldName);
			Entry e = (Entry)Lookup[o];
			look.SetSetting("SmallIcon", e == null ?  null: e.Icon);
			look.SetSetting(eBasicLookSettings.blsText, e == null ? "(" + o.ToString() + ")" : e.Caption);
		}
	}

	[Serializable]
	[Obsolete("This class is for use only by Priorganizer", false)]
	public class EnumFormatter : BasicFormatter
	{
		public class Entry
		{
			public string Caption = "";
			public string Icon = "";
		}

		[ContainsType(typeof(EnumFormatter.Entry))]
		public Hashtable Lookup = new Hashtable();

		public EnumFormatter() : base(null) {}
		/// <summary>
		/// Values alternate caption then icon, so ("High","h","Low","l") gives byte key 0 for
		/// High/h and 1 for Low/l; a trailing caption with no icon is dropped.
		/// </summary>
		public EnumFormatter(string fieldName, params string[] vals) : base(fieldName) {
			bool caption = true;
			string lastCaption = "";
			byte i = 0;
			foreach (string s in vals) {
				caption = !caption;
				if (!caption) lastCaption = s;
				else {
					Entry c = new Entry();
					c.Caption = lastCaption;
					c.Icon = s;
					Lookup.Add(i, c);
					i++;
				}
			}
		}

		public string GetIconForEntry(int entry)
		{
			byte id = (byte)entry;
			Entry e = (Entry)Lookup[id];
			return e.Icon;
		}

		/// <summary>
		/// A boxed long cannot be unboxed straight to int, so it is unboxed as long first; the int
		/// is then narrowed to byte to match the constructor's byte keys.
		/// </summary>
		public override void SetData(DataRow row, BasicLook look)
		{
			object o = CheckNulls(row, FieldName);
			if (o is Int64) o = (int)(Int64)o; // wierd conversion problem
			int i = (int)o;
			byte id = (byte)i;
			Entry e = (Entry)Lookup[id];
			look.SetSetting("SmallIcon", e.Icon);
			look.SetSetting(eBasicLookSettings.blsText, e.Caption);
		}
	}
	#endregion
}
