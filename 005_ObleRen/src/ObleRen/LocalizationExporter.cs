/*
 * Exports a workspace's localizable text as an XML task file. Start serializes the worksheet
 * snapshot to XML through a temp file and loads it back. It then builds a tree of
 * CountedHashtables in which nested tables are elements and string values are attributes. Next it
 * drops branches with no fields and merges single-child chains into dotted names. Finally WriteOut
 * emits Container and Field entries, each with a fresh GUID and Complete set to False.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using static calrora.Splitter.SplitterCtl;
using AppSharp.XAML;
using System.Xml;

namespace ObleRen
{
	public class LocalizationExporter
	{
		public string OutputFile;

		public LocalizationExporter(string outputFile)
		{
			this.OutputFile = outputFile;
		}
		/// <summary>
		/// A Hashtable whose FieldCount is filled in by CountFields with the number of leaf values
		/// beneath it.
		/// </summary>
		public class CountedHashtable : Hashtable
		{
			public int FieldCount;
		}
		public void Start ( Workspace wspace )
		{
            // The snapshot is given the project config and business rules before serializing, so
            // their localizable text is exported too.
            Worksheet root = wspace.GetWorksheetMemento();
            root.ApplicationData = wspace.ProjConfig;
            root.BusinessRules = wspace.BizRules;
            wspace.SaveView();

			CountedHashtable colBlocks = new CountedHashtable();
			// Maps System.Type to its serializer surrogate so Type-valued members can be written
			// out.
			colBlocks.Add ( typeof(Type), typeof(TypeSerializerSurrogate) );
            StringBuilder str = new StringBuilder(64000);
            SaveHelper save = new SaveHelper();
            save.OptimalOutput = false;
            save.Surrogates = colBlocks;
            save.LocalizableSaveAction = SaveHelper.LocalizableSaveActionType.FullWithNamedLocalizables;
            save.OutputToXml(null, root.GetType(), null, null, typeof ( Worksheet ).Name, 0, root, str, root, null, false);


            // The serialized text is written to a temp file only so that XmlDocument can load it.
            // The file is deleted at the end of Start.
            string outputFile = wspace.GetTempFileName();
            System.IO.StreamWriter writer = new StreamWriter(outputFile);
            writer.Write(str.ToString());
            writer.Close();

			XmlDocument doc = new XmlDocument();
			doc.Load ( outputFile );

            string rootName;
            CountedHashtable xmlRoot = CreateContainer(doc, out rootName);

            CountFields(xmlRoot);
            // Pruning runs before merging, so empty branches do not count as the single child that
            // Collapse2 folds.
            Collapse(xmlRoot);

            bool changed = false;
            int tries = 0;
            // Each Collapse2 pass can expose new single-child chains one level down, so passes
            // repeat until none changes anything. After 1000 passes it throws instead.
            do
            {
                changed = false;
                Collapse2(xmlRoot, ref changed);
                tries++;
                if (tries > 1000)
                    throw new ApplicationException("Infinite loop or too complex");
            }
            while (changed);

            WriteOut(xmlRoot);

            File.Delete(outputFile);
		}

        private int CountHash(CountedHashtable hash)
        {
            int count = 0;
            foreach (object hs in hash.Values)
            {
                if (hs is CountedHashtable)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Returns the first entry whose value is a table, or an entry with a null key and value if
        /// there is none. Collapse2 calls it only after CountHash has found exactly one.
        /// </summary>
        private DictionaryEntry GetFirstHash(CountedHashtable hash)
        {
            foreach (DictionaryEntry de in hash)
            {
                if (de.Value is CountedHashtable)
                    return de;
            }

            return new DictionaryEntry ( null, null);
        }
        /// <summary>
        /// Replaces a child table that holds nothing but one table with that grandchild, under the
        /// key "child.grandchild". Over repeated passes, A -&gt; {B -&gt; {C -&gt; {x:"1"}}}
        /// becomes "A.B.C" -&gt; {x:"1"}. Entries are copied to a list first because the table is
        /// changed during the loop.
        /// </summary>
        private void Collapse2(CountedHashtable struc, ref bool changed)
        {
            ArrayList removeList = new ArrayList();
            foreach (DictionaryEntry de in struc)
            {
                removeList.Add(de);
            }

            foreach (DictionaryEntry de2 in removeList)
            {
                if (de2.Value is CountedHashtable)
                {
                    CountedHashtable hash = (CountedHashtable)de2.Value;

                    // Both counts must be 1, so a table holding one table plus any leaf value is
                    // kept as it is.
                    if (CountHash(hash) == 1 && hash.Count == 1)
                    {
                        CountedHashtable hash2 = (CountedHashtable)GetFirstHash(hash).Value;
                        string name2 = (string)GetFirstHash(hash).Key;
                        struc.Remove(de2.Key);
                        DictionaryEntry newDE = new DictionaryEntry(de2.Key + "." + name2, hash2);
                        struc.Add(newDE.Key, newDE.Value);

                        changed = true;
                    }

                    Collapse2(hash, ref changed);
                }
            }
        }

		/// <summary>
		/// Removes child tables whose subtree has no leaf values, after recursing into them. Keys
		/// are gathered first because a Hashtable cannot be changed while it is enumerated.
		/// </summary>
		private void Collapse(CountedHashtable struc)
		{
			ArrayList removable = new ArrayList();
			foreach (DictionaryEntry de in struc)
			{
				if(de.Value is CountedHashtable)
				{
					CountedHashtable hash = (CountedHashtable) de.Value;
					if ( hash.FieldCount == 0 )
                        removable.Add(de.Key);
                    Collapse(hash);
				}
			}

			foreach ( string key in removable )
                struc.Remove(key);
		}

		/// <summary>
		/// Sums the leaves beneath each table. For {a:"x", b:{c:"y", d:"z"}}, b gets 2 and the root
		/// gets 3. FieldCount is added onto, so it is meant to run once per tree.
		/// </summary>
		private int CountFields(CountedHashtable struc)
		{
			foreach (DictionaryEntry de in struc)
			{
				if(de.Value is CountedHashtable)
					struc.FieldCount += CountFields((CountedHashtable)de.Value);
				else
					struc.FieldCount++;
			}
			return struc.FieldCount;
		}

		private void WriteOut(CountedHashtable struc)
		{
			StreamWriter writer = new StreamWriter ( this.OutputFile );
			writer.WriteLine ( "<Worksheet>" );
			WriteOut ( 0, writer, struc );
			writer.WriteLine ( "</Worksheet>" );
			writer.Close();
		}

		/// <summary>
		/// Tables become nested Container elements, indented one tab per level. Leaf values become
		/// Field elements.
		/// </summary>
		private void WriteOut(int indent, StreamWriter writer, CountedHashtable struc)
		{
			string prefix = "".PadLeft ( indent, '\t' );
			foreach (DictionaryEntry de in struc)
			{
				if(de.Value is CountedHashtable)
				{
					writer.WriteLine ( prefix + "<Container><Name>" + de.Key.ToString () + "</Name><ID>" + Guid.NewGuid ().ToString () + "</ID><Complete>False</Complete>" );
					WriteOut ( indent + 1, writer, de.Value as CountedHashtable );
					writer.WriteLine ( prefix + "</Container>" );
				}
				else
				{
					string val = de.Value.ToString();
                    string orig = val;
                    string delim = "(*@*)";

                    // A value such as "Save(*@*)Guardar" is split so that OriginalValue gets
                    // "Save" and Value gets "Guardar". Without the delimiter, both get the whole
                    // value.
                    if (val.IndexOf(delim) > -1)
                    {
                        string part1 = val.Substring(0, val.IndexOf(delim));
                        string part2 = val.Substring(val.IndexOf(delim) + delim.Length);
                        val = part1;
                        orig = part2;
                    }

					writer.WriteLine (prefix + "<Field><Name>" + de.Key.ToString () + "</Name><OriginalValue>" + val + "</OriginalValue><Value>" + orig + "</Value><Complete>False</Complete><ID>" + Guid.NewGuid ().ToString () + "</ID></Field>");
				}
			}
		}

		/// <summary>
		/// Turns an XML node into a table. Name, ID and _Key attributes, and Value on a String
		/// element, become the table's name, with the last one read winning. Other attributes
		/// become leaf entries. Each child node becomes a nested table under its name, and a later
		/// sibling with the same name replaces an earlier one. Nodes without such a name use the
		/// XML node name. Text nodes have no attributes or children, so they yield empty tables
		/// that Collapse later drops.
		/// </summary>
		private CountedHashtable CreateContainer(XmlNode node, out string name)
		{
			CountedHashtable hash = new CountedHashtable();
			name = null;
			if (node.Attributes != null)
			{
				foreach ( XmlAttribute att in node.Attributes )
				{
					if (att.Name != "Name" && att.Name != "ID" && att.Name != "_Key" )
					{
						if (att.Name == "Value" && node.Name == "String" )
						{
							name = att.Value;
						}
						else
							hash[att.Name] = att.Value;
					}
					else
						name = att.Value;
				}
			}
			if (name == null)
				name = node.Name;
			if (node.ChildNodes != null)
			{
				foreach ( XmlNode child in node.ChildNodes )
				{
					string cname = null;
					CountedHashtable ch = this.CreateContainer ( child, out cname );
					hash[cname] = ch;
				}
			}
			return hash;
		}
	}
}
