/*
 * Loads an XML catalogue of icon groups and images, then turns each referenced PNG sheet of square
 * tiles into a WinForms ImageList, preferring an embedded resource and falling back to a file on
 * disk. Each list is stored both by list name and by tile size, and the original sheet is kept so
 * that drawing can read tiles from it directly. Callers pass ids of the form "group:item", which
 * FindImage resolves to cached ImageReference objects, falling back to a "Help" image when a group
 * or item is unknown. Load, or a constructor that calls it, must run first, because every lookup
 * and draw reads the tables it fills.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

namespace calrora{
	public class ImageLookup{
		
		/// <summary>
		/// ImageLists holds lists keyed by list name, ImageListsBySize holds the same lists keyed
		/// by tile side (at most one per size), and SourceImages holds the uncut sheets that the
		/// drawing methods read from.
		/// </summary>
		public Hashtable ImageLists = new Hashtable();
		Hashtable ImageListsBySize = new Hashtable();
		public Hashtable SourceImages = new Hashtable();
		public Hashtable GroupLookup = new Hashtable();
		/// <summary>
		/// LastGroup, LastItem and LastImageReference remember the most recent successful FindImage
		/// result, and imageCache keys references by "group.item.size".
		/// </summary>
		public GroupEntry LastGroup = null;
		public ImageEntry LastItem;
		public ImageReference LastImageReference;
		Hashtable imageCache = new Hashtable();
		/// <summary>
		/// These two stay null unless the four-argument constructor sets them, and in that case
		/// image sheets are read from disk only.
		/// </summary>
		Assembly ResourceAssembly;
		string ResourceNamespace;

		public ImageLookup(){

		}

		public ImageLookup(string filename,string searchPath){
			FileStream fs = File.OpenRead(filename);
			Load(fs,searchPath);
			fs.Close();
		}


		public ImageLookup(Stream stream, string searchPath){
			this.Load(stream,searchPath);
		}

		public ImageLookup(Stream stream,Assembly resources,string nspace, string searchPath){
			ResourceAssembly = resources;
			ResourceNamespace = nspace;
			this.Load(stream,searchPath);
		}

		/// <summary>
		/// Opens one image list for each distinct ImageListName, in the order the groups are
		/// enumerated, and takes the tile size from the first group seen with that name. The path
		/// is a plain concatenation, so searchPath must end with its own separator.
		/// </summary>
		public void Load(Stream stream, string searchPath){
			ImageLists = new Hashtable();
			this.LoadFile(stream);
			Hashtable virt = new Hashtable();

			foreach(DictionaryEntry de in this.GroupLookup){
				GroupEntry g = (GroupEntry)de.Value;
				if (!virt.Contains(g.ImageListName)){
					virt.Add(g.ImageListName,g);
					this.AddImageList(g.ImageListName,searchPath + g.ImageListName + ".png",(int)g.Width);
				} //group
			}//for each group

		}//Load
		
		/// <summary>
		/// Registers only the ImageLists entry, not SourceImages or the size table, so the drawing
		/// methods cannot use a list added this way.
		/// </summary>
		public bool AddImageList(string id, System.Windows.Forms.ImageList il){
			this.ImageLists.Add(id,il);
			return true;
		}

		/// <summary>
		/// The embedded resource is tried first under ResourceNamespace + "." + fileName, and
		/// fileName already includes any search path. A missing file returns false, and any other
		/// load error propagates.
		/// </summary>
		public bool AddImageList(string id, string fileName, int size){
			Image ImageList = null;
			if (ResourceAssembly != null){
				Stream s = ResourceAssembly.GetManifestResourceStream(ResourceNamespace + "." + fileName);
				if (s != null){
					ImageList = Image.FromStream(s);
				}
			}

			if (ImageList == null){
				try{
					ImageList = Image.FromFile(fileName);
				}
				catch(FileNotFoundException){
					if (ImageList == null){
						return false;
					}
				}//catch
			}//if we had a filename

			bool bRet = AddImageList(id,ImageList,size);
			return bRet;
		}//addimagelist

		/// <summary>
		/// true selects the system large icon width and false the small icon height from
		/// GxUtils.Instance. The result is null when no list was built for that size.
		/// </summary>
		public ImageList GetImageListForSize(bool largeSmall){
			return GetImageListForSize(
				largeSmall ? SystemInformation.IconSize.Width
					: GxUtils.Instance.SmallIconSize.Height
				);
		}//getimagelistforsize
		public ImageList GetImageListForSize(int size){
			if (!ImageListsBySize.Contains(size)){
				return null;
			}
			return (ImageList)ImageListsBySize[size];
		}
		/// <summary>
		/// Matches on Height, and the keys cannot collide because GroupLookup is itself keyed by
		/// group ID.
		/// </summary>
		public Hashtable GetGroupsForSize(int size){
			Hashtable groups = new Hashtable();
			foreach(GroupEntry g in this.GroupLookup.Values){
				if (g.Height == size){
					groups.Add(g.ID,g);
				} //if g.Height
			}//each group
			return groups;
		}
		/// <summary>
		/// Cuts the sheet row by row into square tiles, in row-major order. For example, a 160x48
		/// sheet at size 16 gives nRows 3 and nCols 10, so 30 images with indices 0 to 29, and
		/// index 23 is row 2, column 3. Any pixels left over past a whole tile are dropped. A
		/// second sheet of the same size throws before anything is stored.
		/// </summary>
		public bool AddImageList(string id, Image image, int size){
			ImageList il = new ImageList();
			if (ImageListsBySize.Contains(size)){
				throw new System.ApplicationException("Only one imagelist filename per size is allowed");
			}
			ImageListsBySize.Add(size,il);
			il.ImageSize = new Size(size,size);
			il.ColorDepth = ColorDepth.Depth24Bit;
			il.TransparentColor = Color.White;
			int nRows = image.Height / size;
			int nCols = image.Width / size;
			int width1 = nCols * size;
			int height1 = size;
			for(int i = 0; i < nRows; i++){
				Size size1 = new Size(nCols * size,size);
				Bitmap b = new Bitmap(size1.Width,size1.Height);
				Graphics gx = Graphics.FromImage(b);
				// Filling first means transparent areas of the sheet come out as this solid
				// colour. The pixel at (0,0) then becomes the transparent colour, and the last
				// row's value is the one that stays.
				gx.FillRectangle(Brushes.LightGoldenrodYellow,0,0,b.Width,b.Height);
				gx.DrawImage(image,
					new Rectangle(0,0,b.Width,b.Height),
					0,i * size,nCols * size,size,GraphicsUnit.Pixel);
				il.TransparentColor = b.GetPixel(0,0);
				il.Images.AddStrip(b);
				b.LockBits(new Rectangle(0,0,10,10),ImageLockMode.ReadWrite,b.PixelFormat);
				gx.Dispose();
			}//for each row
			this.ImageLists.Add(id,il);
			this.SourceImages.Add(id,image);
			return true;
		}//AddImageList

		/// <summary>
		/// This is the inverse of GetGroup and GetItem: Combine("Standard","Help") gives
		/// "Standard:Help". For "a:b:c", GetGroup gives "a" and GetItem gives "b". For "a", GetItem
		/// gives "".
		/// </summary>
		public static string Combine(string group, string item){
			return group + ":" + item;
		}//combine

		public static string GetGroup(string id){
			if (id == null){
				return "";
			}
			string[] array = id.Split(new char[]{':'});
			return array[0];
		}//getgroup

		public static string GetItem(string id){
			if (id == null){
				return "";
			}
			string[] array = id.Split(new char[]{':'});
			if (array.Length == 1){
				return "";
			}
			return array[1];
		}//getitem

		public void ExportImage(string image, string file, bool largeSmall){
			this.ExportImage(image,file,largeSmall,SystemColors.Window);
		}
		public void ExportImage(string image, string file, bool largeSmall,Color backColor){
			this.ExportImage(image,file,largeSmall,backColor,ImageFormat.Jpeg);
		}
		/// <summary>
		/// The target size comes from largeSmall in the same way as GetImageListForSize. No file is
		/// written when the id does not resolve.
		/// </summary>
		public void ExportImage(string image, string file, bool largeSmall,Color backColor, ImageFormat format){
			int size = largeSmall ? SystemInformation.IconSize.Width
				: GxUtils.Instance.SmallIconSize.Height;
			Bitmap bitmap = new Bitmap(size,size);
			Graphics gx = Graphics.FromImage(bitmap);
			string group = "", item="";
			group = GetGroup(image);
			item = GetItem(image);
			
			ImageReference iref = FindImage(group,item,largeSmall);
			System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(backColor);
			gx.Clear(backColor);
			b.Dispose();
			if (iref != null){
				if (largeSmall){
					this.DrawWithAlphaTransparency(gx,0,0,iref.Group,iref.Item,size,null);
				}
				else{
					this.DrawWithAlphaTransparency(gx,0,0,iref.Group,iref.Item,size,null);
				}
				bitmap.Save(file,format);
			}
			bitmap.Dispose();
			gx.Dispose();
		}//ExportImage

		//text must be single-line ! Alignment must be set in sf.
		public void DrawDropShadowText(string text, Graphics gx, Brush brush, Font font, int x, int y, int width, int height,Color shadowColor,StringFormat sf){
			if (sf == null){
				sf = System.Drawing.StringFormat.GenericTypographic;
			}
			Rectangle destRect = new Rectangle(x,y,width,height);
			Rectangle rectText = new Rectangle(0,0,width,height);
			Bitmap b = new Bitmap(width / 3,height /3);
			Graphics g = Graphics.FromImage(b);
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			System.Drawing.Drawing2D.Matrix m =
				new System.Drawing.Drawing2D.Matrix((float)0.33,0,0,(float)0.33,0,0);
			g.Transform = m;
			g.DrawString(text,font,
				new System.Drawing.SolidBrush(Color.FromArgb(150,shadowColor)),
				rectText,sf
				);
			g.Dispose();
			gx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			gx.DrawImage(b,new Rectangle(x + 3,y+3,width,height),0,0,b.Width,b.Height,GraphicsUnit.Pixel);
			gx.DrawString(text,font,brush,destRect,sf);
			b.Dispose();
		}
		/// <summary>
		/// Fills and strokes the text outline at quarter scale, then stretches it over destRect
		/// with no offset so the blur surrounds the glyphs. Afterwards gx keeps antialiasing and
		/// bicubic interpolation, and its transform is reset.
		/// </summary>
		public void DrawHaloText(string text, Graphics gx, Brush brush, Font font, int x, int y, int width, int height,Color shadowColor,StringFormat sf){
			Rectangle destRect = new Rectangle(x,y,width,height);
			Rectangle rectText = new Rectangle(0,0,width,height);
			Bitmap b = new Bitmap(width / 4,height/4);
			System.Drawing.Drawing2D.GraphicsPath p = new GraphicsPath();
			p.AddString(text,font.FontFamily,(int)font.Style,font.Size,rectText,sf);
			Graphics g = Graphics.FromImage(b);
			System.Drawing.Drawing2D.Matrix m =
				new System.Drawing.Drawing2D.Matrix((float)0.25,0,0,(float)0.25,-(float)0.25,-(float)0.25);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			g.Transform = m;
			Pen pn = new Pen(shadowColor,3);
			g.DrawPath(pn,p);
			System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(shadowColor);
			g.FillPath(sb,p);
			sb.Dispose();
			g.Dispose();
			gx.SmoothingMode = SmoothingMode.AntiAlias;
			gx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			gx.DrawImage(b,destRect,0,0,b.Width,b.Height,GraphicsUnit.Pixel);
			gx.DrawString(text,font,brush,destRect,sf);
			gx.ResetTransform();
			p.Dispose();
		}

		public void Draw(Graphics gx, int destX, int destY, ImageReference iref, int size){
			DrawWithAlphaTransparency(gx,destX,destY,iref.Group,iref.Item,size,null);
		}

		/// <summary>
		/// Reads the tile straight from the sheet. The source tile side equals size, except that it
		/// is forced to 32 when size equals the system icon width. Example: a 320-pixel-wide sheet
		/// with holder 32 has 10 columns, so Index 23 reads (96,64,32,32). An unknown group falls
		/// back to "Standard" at small icon width and to "View Icons" otherwise, and an unknown
		/// item falls back to "Help". If there is still no match, it throws.
		/// </summary>
		public void DrawWithAlphaTransparency(Graphics gx, int destX, int destY, string group, string item, int size, System.Drawing.Imaging.ImageAttributes attr){
			if (group == "" || item == ""){
				return;
			}
			GroupEntry ge = (GroupEntry)this.GroupLookup[group];
			int holder = size;
			if (size == SystemInformation.IconSize.Width){
				holder = 32;
			}
			if (ge  == null){
				ge = (GroupEntry)GroupLookup[(size == GxUtils.Instance.SmallIconSize.Width) ? "Standard" : "View Icons"];
			}
			ImageEntry ie = (ImageEntry)ge.Images[item];
			if (ie == null){
				ie = (ImageEntry)ge.Images["Help"];
			}
			Image image =  (Image)SourceImages[ge.ImageListName];
			if (ie == null){
				throw new System.ApplicationException("Image not found: " + group + ":" + item);
			}
			int columns = image.Width / holder;
			int dx = (ie.Index % columns);
			int dy = ie.Index / columns;
			if (attr == null){	
				gx.DrawImage(image,new Rectangle(destX,destY,size,size),dx * holder,dy * holder,holder,holder,GraphicsUnit.Pixel);
			}
			else{
				gx.DrawImage(image,new Rectangle(destX,destY,size,size),dx * holder,dy * holder,holder,holder,GraphicsUnit.Pixel,attr);
			}
		}//draw

		/// <summary>
		/// This overload turns largeSmall into a pixel size the same way GetImageListForSize does.
		/// </summary>
		public ImageReference FindImage(string group, string item, bool largeSmall){
			return FindImage(group,item,largeSmall ? SystemInformation.IconSize.Width: GxUtils.Instance.SmallIconSize.Height);
		}
		public ImageReference FindImage(string groupItem,bool largeSmall){
			string group = GetGroup(groupItem);
			string item = GetItem(groupItem);
			return FindImage(group,item,largeSmall);
		}
		public ImageReference FindImage(string group, string item, int size){
			// Example key: "Standard.Help.16". Results that are null or throw are never cached, so
			// those lookups repeat their work on every call.
			string key = group + "." + item + "." + size.ToString();
			if (imageCache.Contains(key) == false){
				ImageReference iref = new ImageReference();
				iref.Size = size;
				iref.Group = group;
				// These fields hold the requested names even when a fallback below swaps in a
				// different group or the "Help" item.
				iref.Item = item;
				iref.PicLookup = this;
				GroupEntry ge = null;
				if (group == "" || item == ""){
					return null;
				}
				// A repeat of the last resolved group, item and size returns the last reference
				// before any cache entry is stored.
				if ((this.LastGroup != null) && (this.LastGroup.ID == group)){
					ge = this.LastGroup;
					if (this.LastItem.ID == item && this.LastImageReference.Size == size){
						return this.LastImageReference;
					}
				}
				if (ge == null){
					ge = (GroupEntry)this.GroupLookup[group];
				}
				if (ge == null){
					if (size == GxUtils.Instance.SmallIconSize.Width){
						ge = (GroupEntry)GroupLookup["Standard"];
						item = "Help";
					}
					else{
						ge = (GroupEntry)GroupLookup["View Icons"];
						item = "Help";
					}
				}
				ImageEntry ie = (ImageEntry)ge.Images[item];
				
				// fallback to standard help icon if the individual one does not exist.
				if (ie == null){
					ge = (GroupEntry)GroupLookup["Standard"];
					ie = (ImageEntry)ge.Images["Help"];
				}
				
				iref.ImageIndex = ie.Index;
				string il = ge.ImageListName;
				if (il == ""){
					return null;
				}
				iref.ImageList = (ImageList)this.ImageLists[il];
				if (iref.ImageList == null){
					throw new System.ApplicationException("ImageList '" + il + "' not found");
				}
				// LastGroup may be a fallback group, so its ID can differ from the group that was
				// asked for.
				this.LastGroup = ge;
				this.LastItem = ie;
				this.LastImageReference = iref;
				imageCache[key] = iref;
				return iref;
			}
			return (ImageReference)imageCache[key];
		}//findimage
		/// <summary>
		/// An unknown group makes ge null, so this throws.
		/// </summary>
		public int SizeOfGroup(string group){
			GroupEntry ge = (GroupEntry)GroupLookup[group];
			return (int)ge.Width;
		}//sizeofgroup
		/// <summary>
		/// Builds new references on every call, without using the cache or setting PicLookup. The
		/// order follows the Hashtable and is not guaranteed. An unknown group gives an empty list.
		/// </summary>
		public ArrayList ItemsForGroup(string group){
			GroupEntry ge = (GroupEntry)GroupLookup[group];
			if (ge == null){
				return new ArrayList();
			}
			ArrayList items = new ArrayList();
			foreach (ImageEntry item in ge.Images.Values){
				ImageReference iref = new ImageReference();
				iref.Size = (int)ge.Width;
				iref.Group = ge.ID;
				iref.Item = item.ID;
				iref.ImageIndex = item.Index;
				iref.ImageList = (ImageList)this.ImageLists[ge.ImageListName];
				items.Add(iref);
			}
			return items;
		}//imagesforgroup

		/// <summary>
		/// The expected shape is GROUPS, containing GROUP elements (ID, ImageList, Size), each
		/// containing IMAGE elements (ID, Index). Whitespace is skipped, so each Read moves to the
		/// next node, and external resources are not resolved. A duplicate group or image ID makes
		/// Hashtable.Add throw.
		/// </summary>
		void LoadFile(Stream stream){
			XmlTextReader reader = new XmlTextReader(stream);
			reader.XmlResolver = null;
			reader.WhitespaceHandling = WhitespaceHandling.None;
			reader.Read();
			if (reader.NodeType == XmlNodeType.XmlDeclaration){
				reader.Read();
			}
			if (reader.NodeType != XmlNodeType.Element){
				throw new System.ApplicationException("Bad XML file format");
			}
			if (reader.Name != "GROUPS"){
				throw new System.ApplicationException("Bad XML file format, expected GROUPs");
			}
			reader.Read();
			while (reader.NodeType == XmlNodeType.Element && reader.Name == "GROUP"){
				GroupEntry ge = new GroupEntry();
				ge.ID=reader.GetAttribute("ID");
				ge.ImageListName=reader.GetAttribute("ImageList");
				// A missing Size means 16, "large" in any case means 32, and anything else is
				// parsed as an integer. Width is always set equal to Height.
				string sSize = reader.GetAttribute("Size");
				if (sSize == null){
					ge.Height = 16;
				}
				else if (sSize.ToUpper() == "LARGE"){
					ge.Height = 32;
				}
				else{
					ge.Height = Int64.Parse(sSize);
				}
				ge.Width = ge.Height;
				if (ge.ID == ""){
					throw new System.ApplicationException("Group attribute ID expected");
				}
				GroupLookup.Add(ge.ID,ge);
				if (reader.Name != "GROUP"){
					throw new System.ApplicationException("Expected GROUP");
				}
				reader.Read();
				while (reader.NodeType == XmlNodeType.Element && reader.Name == "IMAGE"){
					ImageEntry ie = new ImageEntry();
					ie.Group = ge.ID;
					ie.ID = reader.GetAttribute("ID");
					// A missing Index converts to 0.
					ie.Index = Convert.ToInt16(reader.GetAttribute("Index"));
					if (ie.ID == ""){
						throw new System.ApplicationException("IMAGE attribute ID expected");
					}
					ge.Images.Add(ie.ID,ie);
					reader.Read();
				}
				if ((reader.Name != "GROUP") && (reader.NodeType != XmlNodeType.EndElement)){
					throw new System.ApplicationException("Expected /GROUP");
				}
				reader.Read();
			}//while
			if ((reader.NodeType != XmlNodeType.EndElement) || (reader.Name != "GROUPS")){
				throw new System.ApplicationException("Expected </GROUPS>");
			}
			reader.Close();
		}
		/// <summary>
		/// Index is the position within the group's ImageList, and -1 means it has not been loaded.
		/// </summary>
		public class ImageEntry{
			public string ID="";
			public int Index=-1;
			public string Group="";
		}
		public class GroupEntry{
			public string ID="";
			public string ImageListName="";
			public long Width=-1;
			public long Height=-1;
			public Hashtable Images = new Hashtable();
		}
	}
}
