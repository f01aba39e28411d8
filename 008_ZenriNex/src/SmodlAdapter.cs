/*
 * Reads a line-based schema text and loads it into a Schema object. ProcessInput first rewrites
 * the indented lines into ';'-terminated statements. Compile then tokenizes the result and has the
 * GenParser Parser fill the nested grammar classes, whose fields, in Order sequence, spell out
 * each statement. Init walks the parsed header and blocks, clearing the schema and then adding a
 * RestrictionDef for each enum block and a ComplexType with ElementFields for each type block. The
 * enum names seen so far are shared with the type handling, so an enum counts as a field type only
 * if its block comes earlier in the text.
 */
using System;
using System.IO;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using calrora;
using GenParser;
using Radeo.Utilities;

namespace ZenriNex
{
	/// <summary>
	/// Holds the grammar classes, the static steps Compile and ProcessInput, and Init, which maps a
	/// parse result onto a Schema.
	/// </summary>
	public class SmodlAdapter
	{
		//tear smodl file apart

		public class VersionHeader
		{
			/// <summary>
			/// Matches the word 'version' followed by one literal token, which Init copies into
			/// Schema.Version.
			/// </summary>
			[Order(1)]
			public string Ver = "version";

			[Order(2),Literal]
			public string VerNum;
		}

		public class UriHeader
		{
			/// <summary>
			/// Matches 'uri' followed by one literal token, which Init copies into Schema.Uri.
			/// </summary>
			[Order(1)]
			public string UriLit = "uri";

			[Order(2),Literal]
			public string Uri;
		}

		public class Comment
		{
			/// <summary>
			/// A comment is two '/' tokens, which the tokenizer splits off separately, followed by
			/// the text that TextStream collects up to ';'.
			/// </summary>
			[Order(1)]
			public string Slash = "/";

			[Order(2)]
			public string Slash2 = "/";

			[Order(3),TextStream(";")]
			public string Text;

			public string GetText()
			{
				// Strips outer whitespace and then surrounding double quotes, so '  "Customer
				// list" ' becomes Customer list; Text is overwritten, so later calls return the
				// same string.
				Text = Text.Trim();

				while (Text.StartsWith("\"") || Text.EndsWith("\""))
				{
					Text = Text.Trim(new char[]{'\"'});
				}
				
				return Text;
			}
		}

		public class HeaderItem
		{
			[Order(1),OneOf(
			typeof(VersionHeader),
			typeof(UriHeader),
			typeof(Comment)
			)]
			public object Item;
		}

		public class Header
		{
			/// <summary>
			/// The header reads 'schema', then optionally version, uri and comment in exactly that
			/// order, and ends at the ';' that ProcessInput adds to a line starting with 'schema'.
			/// </summary>
			[Order(1)]
			public string Schema = "schema";

			[Order(2),Optional]
			public VersionHeader Version;

			[Order(3),Optional]
			public UriHeader Uri;

			[Order(4),Optional]
			public Comment Comment;

			[Order(5)]
			public string End = ";";
		}

		public class TypeDef
		{
			/// <summary>
			/// A field type is ':' plus a name, e.g. ':int' or ':Address'.
			/// </summary>
			[Order(1)]
			public string Colon = ":";

			[Order(2),Literal]
			public string Name;
		}

		public class KeyDef
		{
			/// <summary>
			/// The word 'key' makes Init use this field as the type's primary key.
			/// </summary>
			[Order(1)]
			public string Key = "key";
		}

		public class DefaultDef
		{
			/// <summary>
			/// The word 'default' followed by one literal token holding the default value.
			/// </summary>
			[Order(1)]
			public string Key = "default";

			[Order(2),Literal]
			public string DefaultValue;

			public string GetDefaultValue()
			{
				// Only a value that begins with a quote is trimmed, and then every quote at either
				// end goes: '""x"' gives x, while 'x"' is returned unchanged.
				if (DefaultValue.StartsWith("\""))
				{
					return DefaultValue.Trim(new char[]{'"'});
				}
				else return DefaultValue;
			}
		}

		public class SequenceDef
		{
			/// <summary>
			/// '[' and ']' as two tokens mark a repeating field, which Init turns into MaxOccurs
			/// -1.
			/// </summary>
			[Order(1)]
			public string Sequence1 = "[";

			[Order(2)]
			public string Sequence2 = "]";
		}

		public class OptionalDef
		{
			/// <summary>
			/// '?' makes Init set MinOccurs to 0.
			/// </summary>
			[Order(1)]
			public string Opt = "?";
		}

		public class IsCalcDef
		{
			/// <summary>
			/// '=' right after '@' makes Init mark the field as calculated.
			/// </summary>
			[Order(1)]
			public string Opt = "=";
		}

		public class ForeignLinkDef
		{
			/// <summary>
			/// '*' followed by link text, which Init passes through RemoveQuotes into ForeignLink.
			/// </summary>
			[Order(1)]
			public string Pre = "*";

			[Order(2),Literal(false)]
			public string Link;
		}

		public class FieldSortDef
		{
			/// <summary>
			/// The word 'sort' adds the field to the type's default sort.
			/// </summary>
			[Order(1)]
			public string Sort = "sort";
		}

		public class SpecialDef
		{
			/// <summary>
			/// 'special' followed by one of the listed words; Init maps five of them, while
			/// 'Abstract' and 'None' leave SpecialField unset.
			/// </summary>
			[Order(1)]
			public string Special = "special";			

			[Order(2),OneOf(
			"FileAttachment",
			"MediaAttachment",
			"Abstract",
			"FreeText",
			"None",
			"InternalField",
			"PotentialLongList"
			)]
			public string SpecialType;
		}

		public class FieldGroupDef
		{
			/// <summary>
			/// The word 'group' followed by a name; Init keeps it as the group title and removes
			/// its spaces to form the group name.
			/// </summary>
			[Order(1)]
			public string Group = "group";

			[Order(2),Literal(false)]
			public string GroupName;
		}

		public class FieldViewerClassDef
		{
			/// <summary>
			/// The word 'class' followed by a class name, which Init uses as both the editor class
			/// and the viewer class.
			/// </summary>
			[Order(1)]
			public string Title = "class";

			[Order(2),Literal(true)]
			public string ClassName;
		}

		public class TypeEntry
		{
			[Order(1)]
			public string At = "@";

			[Order(2),Optional]
			public IsCalcDef IsCalc;

			[Order(3),Literal]
			public string Name;

			[Order(4),Optional]
			public TitleDef Title;

			[Order(5),Optional]
			public OptionalDef IsOptional;

			[Order(6),Optional]
			public TypeDef Type;

			[Order(7),Optional]
			public SequenceDef IsSequence;

			[Order(8),Optional]
			public KeyDef IsKey;

			[Order(9),Optional]
			public DefaultDef IsDefault;

			[Order(10),Optional]
			public FieldSortDef Sort;

			[Order(11),Optional]
			public SpecialDef Special;

			[Order(12),Optional]
			public ForeignLinkDef ForeignLink;

			[Order(13),Optional]
			public FieldGroupDef Group;

			[Order(14),Optional]
			public FieldViewerClassDef FieldViewerClass;

			[Order(15),Optional]
			public Comment Comment;
		}

		public class TitleDef
		{
			/// <summary>
			/// A title between '(' and ')', used by type blocks, fields and enum values.
			/// </summary>
			[Order(1)]
			public string Open = "(";

			[Order(2),Literal(false)]
			public string Title;

			[Order(3)]
			public string Close = ")";
		}

		public class ImageDef
		{
			/// <summary>
			/// An image id between '[' and ']' on an enum value; Init splits it into group and item
			/// with ImageLookup.
			/// </summary>
			[Order(1)]
			public string Open = "[";

			[Order(2),Literal]
			public string ImageID;

			[Order(3)]
			public string Close = "]";
		}

		public class SortDef
		{
			/// <summary>
			/// ':' followed by the enum value's sort number; Init reads it with int.Parse, so a
			/// non-numeric value throws FormatException.
			/// </summary>
			[Order(1)]
			public string Colon = ":";

			[Order(2),Literal()]
			public string SortVal;
		}

		public class EnumEntry
		{
			/// <summary>
			/// One enum value line: '@' and a name, then optionally a title, ':sort', '[image]' and
			/// a comment.
			/// </summary>
			[Order(1)]
			public string At = "@";

			[Order(2),Literal]
			public string Name;

			[Order(3),Optional]
			public TitleDef Title;

			[Order(4),Optional]
			public SortDef Sort;

			[Order(5),Optional]
			public ImageDef Image;

			[Order(6),Optional]
			public Comment Comment;
		}

		public class DisplayExprDef
		{
			/// <summary>
			/// The word 'display' followed by an expression, which Init stores as the type's
			/// DisplayExpression after RemoveQuotes.
			/// </summary>
			[Order(1)]
			public string DisplayID = "display";

			[Order(2),Literal(false)]
			public string Expr;
		}

		public class TypeBlock
		{
			/// <summary>
			/// A block opened by 'type' or 'root' and a name, with an optional title, display
			/// expression and comment, then ';' and the field entries.
			/// </summary>
			[Order(1),OneOf("type","root")]
			public string Type;

			[Order(2),Literal]
			public string Literal;

			[Order(3),Optional]
			public TitleDef Title;

			[Order(4),Optional]
			public DisplayExprDef DisplayExpr;

			[Order(5),Optional]
			public Comment Comment;

			[Order(6)]
			public string Line1 = ";";

			[Order(7),ListSeparator(";"),Optional]
			public TypeEntry[] Entries;
		}

		public class EnumBlock
		{
			/// <summary>
			/// 'enum', a name, an optional comment, ';', then the enum's value entries.
			/// </summary>
			[Order(1)]
			public string Enum = "enum";

			[Order(2),Literal]
			public string Literal;

			[Order(3),Optional]
			public Comment Comment;

			[Order(4)]
			public string Line1 = ";";

			[Order(5),ListSeparator(";"),Optional]
			public EnumEntry[] Entries;
		}

		public class Entry
		{
			/// <summary>
			/// Each top-level statement is either a type block or an enum block.
			/// </summary>
			[Order(1),OneOf(
			typeof(TypeBlock),
			typeof(EnumBlock))]
			public object Item;
		}

		public class SmodlGrammar
		{
			/// <summary>
			/// A whole file: an optional header followed by the blocks, separated by ';'.
			/// </summary>
			[Order(1),Optional]
			public Header Info;

			[Order(2),ListSeparator(";"),Optional]
			public Entry[] Entries;
		}

		public static SmodlGrammar Compile(string str)
		{
			// Rewriting comes first because the grammar expects the '@' before each field and the
			// ';' after headers and entries that ProcessInput inserts.
			str = ProcessInput(str);

			Parser parser = new Parser();			

			AppSharp.XAML.Tokenizer tok = new AppSharp.XAML.Tokenizer();
			tok.ProcessQuotes = true;
			// Splitting '/', ':', '[', ']' and '@' into separate tokens lets '@Name:int[]' read as
			// '@', 'Name', ':', 'int', '[', ']', the pieces the grammar matches one by one.
			tok.SetAlwaysSeparate(tok.constAlwaysSeparate + "/:[]@");
			tok.ProcessPoundComments = true;
			tok.Read(str);
			// Pound comments are dropped after reading and before parsing, so '#' lines never
			// reach the grammar.
			tok.RemovePoundComments();

			parser.Debug = false;	
			parser.EnableNamespacePrefixes = false;
			parser.Root = parser.ParseFrom(typeof(SmodlGrammar), tok);
			
			return (SmodlGrammar)parser.Root;
		}

		public static string ProcessInput(string str)
		{
			// Carriage returns are removed so that splitting on '\n' works for both line-ending
			// styles.
			string tmpString = str.Trim('\t');
			tmpString = tmpString.Replace("\r", "");

			string[] str2 = tmpString.Split('\n');
			string outString = "";
			string last = "";

			// Lines are joined with no separator, so each rewrite must supply its own ';'; a line
			// that matches no rule runs straight into the text of the next line.
			foreach (string s in str2)
			{
				string outKoble = s;

				// A tab-indented line is a field or enum value: the tab becomes '@' and '; ' ends
				// the line, so a tab plus 'Name :string key' gives '@Name :string key; '.
				if (s.StartsWith("\t")) outKoble = "@" + s.Substring(1) + "; ";
				if (s.StartsWith("enum ")) outKoble = s + "; ";
				if (s.StartsWith("type ")) outKoble = s + "; ";
				if (s.StartsWith("schema")) outKoble = s + "; ";
				if (s.StartsWith("root")) outKoble = s + "; ";
				// A '#' line keeps a line break after it; without one, the following statement
				// would run on in the comment's line.
				if (s.StartsWith("#")) outKoble = s + Environment.NewLine;
				// A blank line straight after an entry line becomes ' ;', an extra separator after
				// a block's last entry; last holds the rewritten previous line, which starts with
				// '@' only for entry lines.
				if (s.Trim() == "" && last.StartsWith("@")) outKoble = s + " ;";

				outString += outKoble;
				last = outKoble;
			}

			return outString;
		}

		//interpret object into system presentation

		private Type GetPrimitiveType(string tname)
		{
			// Maps the type names written in the file to CLR types; any other name returns null,
			// which Init then treats as an enum or complex type name.
			switch (tname)
			{
				case "int": return typeof(int);
				case "long": return typeof(int);
				case "ulong": return typeof(int);
				case "string": return typeof(string);
				case "byte[]": return typeof(byte[]);
				case "double": return typeof(double);
				case "byte": return typeof(byte);
				case "decimal": return typeof(decimal);
				case "date": return typeof(DateTime);
				case "bool": return typeof(bool);					
			}

			return null;
		}

		public void Init(string filename, Schema schema, calrora.ImageLookup pics, bool isData)
		{
			// When isData is true, the filename argument is itself the schema text; otherwise the
			// whole file is read.
			string sFile=null;

			if (!isData)
			{
				StreamReader rdr = new StreamReader(filename);
				sFile = rdr.ReadToEnd();
				rdr.Close();
			}
			else sFile = filename;

			SmodlGrammar sg;

			try
			{
				sg = Compile(sFile);
			}
			catch (Exception e)
			{
				throw e;
			}

			Hashtable structOrder = new Hashtable();

			Hashtable types = new Hashtable();

			// Clear runs only after Compile, so an exception from Compile leaves the schema as it
			// was.
			schema.Clear();

			if (sg.Info != null)
			{
				if (sg.Info.Comment != null)
					schema.Description = sg.Info.Comment.GetText();

				if (sg.Info.Uri != null) 
					schema.Uri = sg.Info.Uri.Uri;

				if (sg.Info.Version != null) 					
					schema.Version = sg.Info.Version.VerNum;				
			}
	
			// Blocks are handled in file order; types only holds enum names met so far, so a field
			// can use an enum as its type only when the enum block comes first.
			foreach (Entry ent in sg.Entries)
			{				
				if (ent.Item is EnumBlock)
				{
					//enum handling
					EnumBlock ebk = (EnumBlock) ent.Item;

					Schema.RestrictionDef ed = new Schema.RestrictionDef();

					ed.ID = ebk.Literal;
					if (ebk.Comment != null) ed.Description = ebk.Comment.GetText();

					// Recording the enum name lets later fields of this type become string fields
					// restricted to these values.
					types[ebk.Literal] = true;

					//process entry values
					ArrayList ents = new ArrayList();

					foreach (EnumEntry eent in ebk.Entries)
					{
						Schema.EnumeratorDef enume = new Schema.EnumeratorDef();
						if (eent.Comment != null) enume.Description = eent.Comment.GetText();
						
						enume.ID = eent.Name;

						// Images are looked up only when an ImageLookup was passed in.
						if (eent.Image != null && pics != null)
						{
							enume.Image = pics.FindImage(ImageLookup.GetGroup(eent.Image.ImageID),
								ImageLookup.GetItem(eent.Image.ImageID), false);
						}

						// Without a title, the value's name serves as its title.
						if (eent.Title != null)
							enume.Title = Radeo.Utilities.Utility.RemoveQuotes(eent.Title.Title);
						else enume.Title = eent.Name;

						// A missing sort gives 0, while '@High ("High") :1' gets SortValue 1.
						enume.SortValue = (eent.Sort == null) ? 0 : int.Parse(eent.Sort.SortVal);

						ents.Add(enume);
					}

					ed.Enumeration = (Schema.EnumeratorDef[]) ents.ToArray(typeof(Schema.EnumeratorDef));

					schema.RestrictionDefinitions.Add(ed.ID, ed);
				}

				if (ent.Item is TypeBlock)
				{
					//datatype handling
					TypeBlock tbk = (TypeBlock) ent.Item;

					Schema.ComplexType stype = new Schema.ComplexType();
					if (tbk.Title != null) stype.Title = tbk.Title.Title;
					if (tbk.DisplayExpr != null) stype.DisplayExpression = Radeo.Utilities.Utility.RemoveQuotes(tbk.DisplayExpr.Expr);

					// A 'root' block also becomes schema.Root; with several root blocks, the last
					// one wins.
					if (tbk.Type == "root") schema.Root = stype;

					stype.Name = tbk.Literal;

					structOrder[stype.Name] = true;
					
					if (tbk.Comment != null)
					{
						stype.Description = tbk.Comment.GetText();
					}

					// sortOrder gathers the sort columns in field order, and order numbers the
					// fields' positions from 0.
					ArrayList sortOrder = new ArrayList();
					int order = 0;

					Hashtable groupOrder = new Hashtable();

					//process entry values
					foreach (TypeEntry tent in tbk.Entries)
					{
						Schema.ElementField fid = new Schema.ElementField();
						fid.ID = tent.Name;

						if (tent.Comment != null) fid.Description = tent.Comment.GetText();

						// '@Tags ? :string []' gives MinOccurs 0 and MaxOccurs -1, while a plain
						// field gets 1 and 1.
						fid.MaxOccurs = (tent.IsSequence == null) ? 1 : -1;
						fid.MinOccurs = (tent.IsOptional == null) ? 1 : 0;
						fid.Position = order++;

						if (tent.Group != null)
						{
							Schema.ComplexType.FieldGroup fg = new Schema.ComplexType.FieldGroup();
							fg.GroupTitle = tent.Group.GroupName;
							// A group named "Contact Info" keeps that title and gets the name
							// ContactInfo; groupOrder is keyed by field name.
							fg.GroupName = tent.Group.GroupName.Replace(" ", "");
							groupOrder[tent.Name] = fg;
						}
						
						if (tent.Special != null)
						{
							// Each of these five words sets its matching option; any other special
							// word leaves SpecialField at its default.
							if (tent.Special.SpecialType == "FreeText") fid.SpecialField = Schema.ElementField.SpecialFieldOptions.FreeText;
							if (tent.Special.SpecialType == "InternalField") fid.SpecialField = Schema.ElementField.SpecialFieldOptions.InternalField;
							if (tent.Special.SpecialType == "PotentialLongList") fid.SpecialField = Schema.ElementField.SpecialFieldOptions.PotentialLongList;
							if (tent.Special.SpecialType == "MediaAttachment") fid.SpecialField = Schema.ElementField.SpecialFieldOptions.MediaAttachment;
							if (tent.Special.SpecialType == "FileAttachment") fid.SpecialField = Schema.ElementField.SpecialFieldOptions.FileAttachment;
						}

						if (tent.ForeignLink != null)
						{
							fid.ForeignLink = Radeo.Utilities.Utility.RemoveQuotes(tent.ForeignLink.Link);
						}

						fid.IsCalculated = (tent.IsCalc != null);

						if (tent.Title != null)
						{
							fid.Title = Radeo.Utilities.Utility.RemoveQuotes(tent.Title.Title);				
						}

						if (tent.FieldViewerClass != null)
						{
							fid.FieldEditorClass = tent.FieldViewerClass.ClassName;
							fid.FieldViewerClass = tent.FieldViewerClass.ClassName;
						}		

						// Only one key field is stored: if several entries say 'key', the last one
						// becomes Field1.
						if (tent.IsKey != null)
							stype.PrimaryKey.Field1 = tent.Name;

						if (tent.IsDefault != null)
							fid.DefaultValue = tent.IsDefault.GetDefaultValue();

						// A field without a ':type' part is a string.
						string tname = (tent.Type == null) ? "string" : tent.Type.Name;

						fid.FieldType = Schema.ElementField.ElementFieldType.Primitive;
						fid.PrimitiveDataType = GetPrimitiveType(tname);

						// For a non-primitive name, an enum defined earlier gives a string field
						// restricted to that enum's values. Any other name is taken as a complex
						// type name, which is not checked against the known types here.
						if (fid.PrimitiveDataType == null)
						{
							if (types.Contains(tname))
							{
								fid.PrimitiveDataType = typeof(string);
								fid.Restrictions = schema.RestrictionDefinitions[tname] as Schema.RestrictionDef;
							}
							else
							{
								fid.ComplexType = tname;
								fid.FieldType = Schema.ElementField.ElementFieldType.ComplexType;
								// A complex field keeps the default value type, as other fields do.
								fid.PrimitiveDataType = typeof(string);
							}
						}

						if (tent.Sort != null)
						{
							SortColumn sc = new SortColumn();
							sc.ColumnID = fid.ID;
							
							// Date fields sort newest first and all others ascending; an enum
							// field counts as a string here, because its type was set above.
							if (fid.PrimitiveDataType == typeof(DateTime)) sc.Direction = SortDirection.Descending;
							else sc.Direction = SortDirection.Ascending;

							sortOrder.Add(sc);
						}

						stype.Fields.Add(fid.Name, fid);
					}

					// FieldGroups is assigned only when at least one field declared a group.
					if (groupOrder.Count > 0)
						stype.FieldGroups = groupOrder;

					// The type is registered under its name and then linked back to the schema
					// that owns it.
					schema.ElementDefinitions.Add(stype.Name, stype);
					stype.OwnerSchema = schema;

					// DefaultSort is set only when some field says 'sort', and it lists those
					// fields in declaration order.
					if (sortOrder.Count > 0)
						stype.DefaultSort = (SortColumn[])sortOrder.ToArray(typeof(SortColumn));
				}
			}
		}
	}
}
