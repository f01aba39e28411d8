/*
 * Turns spreadsheet text into an XmlSequence of records shaped by a schema complex type.
 * SpreadsheetImport gets the schema from the default database session and turns comma-separated
 * text into tab-separated text. It then reads the header rows into Header objects and passes the
 * reader, along with the first unread data line, to GetSequence. A header is either one plain row
 * or a block of rows whose first cell is a path starting with '/'. GetSequence recurses for rows
 * with deeper paths. It shares the current line and line counter by ref, so each caller resumes at
 * the row where the nested call stopped. Conversion errors from GetNodeFromLine are collected and
 * thrown together.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using System.IO;

namespace ObleRen.DbfSupport
{
    /// <summary>
    /// Uploads a spreadsheet encoded in TAB delimited format. 
    /// </summary>
	public class SpreadSheetImport
	{
		/// <summary>
		/// One parsed header row: its path when hierarchical, the complex type it resolves to, and
		/// its recognised columns in order.
		/// </summary>
		private class Header
		{
			/// <summary>
			/// Data rows are matched to this value by exact string comparison on their first cell;
			/// it stays null for a plain header.
			/// </summary>
			public string AbsPath;

			public string RelPath;

			private Schema.ComplexType ctype;

			/// <summary>
			/// Empty heading cells add no entry here.
			/// </summary>
			public List<Field> Fields = new List<Field>();

			/// <summary>
			/// A heading matches by field name first, and failing that by title with all spaces
			/// removed on both sides. For example, the title "Due Date" matches the heading
			/// "DueDate". Any heading that fails both throws.
			/// </summary>
			public Header(string str, bool hasHier, Schema.ComplexType baseType, CPathExpression basePath)
			{
				ctype = baseType;

				string[] cells = str.Split('\t');

				int start = 0;

				if (hasHier)
				{
					AbsPath = cells[0];
					// The row's path is resolved relative to the import's base path, so each
					// hierarchical header has its own nested type.
					CPathExpression path = CPathExpression.Compile(CPathExpression.Combine(basePath.ToString(), AbsPath));
					ctype = path.GetCType(ctype.OwnerSchema);
					if (ctype == null)
						throw new ApplicationException("The path '" + AbsPath + "' was not recognized");

					// Skips the path cell so that only the column headings become fields.
					start = 1;
				}
				else
				{
					ctype = baseType;
				}

				for (int i = start; i < cells.Length; i++)
					
				{
					Field f = new Field();
					if (cells[i] != null && cells[i] != "")
					{

						if (ctype.FindField(cells[i]) == null)
						{
							foreach (Schema.ElementField p in ctype.Fields.Values)
							{
								if (p.GetTitle().Replace(" ", "") == cells[i].Replace(" ", ""))
								{
									f.FieldDef = p;
									break;
								}
							}
						}
						else
						{
							f.FieldDef = ctype.FindField(cells[i]);
						}
						if (f.FieldDef == null)
							throw new ApplicationException("The column heading '" + cells[i] + "' is unrecognized in the type '" + ctype.GetTitle() + "' (" + ctype.Name + ")");

						// Name is always the schema field name, even when the heading matched by
						// title, so values are stored under the real field name.
						f.Name = f.FieldDef.Name;

						Fields.Add(f);
					}
				}

			}
		}

		private class Field
		{
			public string Name;

			public Schema.ElementField FieldDef;
		}

        /// <summary>
        /// file holds the spreadsheet text itself, not a file name. path selects the target type; a
        /// non-null path that resolves to no type throws.
        /// </summary>
        public static IDataSourceSequence SpreadsheetImport(IQueryEngineHost host, CPathExpression path, string file, bool strictConversion)
        {
            // Every failure, including the errors thrown inside this block, is rethrown as an
            // ApplicationException that keeps only the message and adds a fixed prefix.
            try
            {
                IQuerySourceSession session = (IQuerySourceSession)host.Resolve(((Workspace)host).ProjConfig.DefaultDatabase);


                Schema schema;
                string txt;
                session.GetQueryResultSchema(out schema, out txt);

                Schema.ComplexType ctype = path == null ? null : path.GetCType(schema);
                if (path != null && ctype == null)
                    throw new ApplicationException("The type could not be found");



                // this is a hack, sorry
                // if it's not tab delimited then we'll transform it to be tab deliemited.
                // warning: Excel doesn't 'escape' any quotes (convert " for double " and then enclose in "), so unless they're legit we don't handle it.

                
                string input = file;

                // Text containing any tab is taken as already tab-delimited. Otherwise the text is
                // split on '"': even-indexed parts lie outside quotes and get their commas turned
                // into tabs, while odd-indexed parts lie inside quotes and get their newlines
                // turned into spaces so a cell stays on one row. The quote characters are not
                // written back, because quoting stays false. For example, a,"b,c" becomes a, TAB,
                // b,c.
                if (!input.Contains("\t"))
                {
                    string[] parts = input.Split('"');
                    bool first = true;
                    StringBuilder sb = new StringBuilder();
                    bool quoting = false;
                    foreach (string f in parts)
                    {
                        string p = f;
                        if (first)
                        {
                            p = f.Replace(",", "\t"); // transform ',' to '\t'
                        }
                        else
                        {
                            p = f.Replace("\r\n", " ").Replace("\n", " "); // remove newlines
                        }
                        first = !first;
                        sb.Append((quoting ? "\"" : "") + p);
                        quoting = false;
                    }
                    input = sb.ToString();
                }
                




                // first, read the complete spreadsheet from the file
                List<Header> hdrs = new List<Header>();
                StringReader reader = new StringReader(input);
                // True only when the header is a single plain row; GetSequence then treats every
                // cell as data.
                bool regular = false;
                string line = null;
                // Rows that start with '/' keep adding hierarchical headers. Data rows in that
                // mode also start with a path, so a blank line must end the header block.
                do
                {
                    line = reader.ReadLine();
                    if (line != null)
                    {
                        // what if the line is empty? the header is finished
                        if (line.Trim() == "" && hdrs.Count > 0)
                        {
                            // Reads the first data row so that line holds it when the loop ends.
                            line = reader.ReadLine();
                            break;
                        }

                        string[] cells = line.Split('\t');
                        if (cells.Length == 0)
                            throw new ApplicationException("Input cannot contain empty lines");

                        // hierarchical header

                        if (cells[0].StartsWith("/"))
                        {
                            regular = false;
                            hdrs.Add(new Header(line, true, ctype, path));
                        }
                        else
                        {
                            // A plain row after hierarchical headers ends the header block and is
                            // itself handed to GetSequence as the first data line.
                            if (hdrs.Count != 0)
                                break;
                            else
                            {
                                hdrs.Add(new Header(line, false, ctype, path));
                                regular = true;
                                // After a plain header, the next line is data, whether or not a
                                // blank line follows.
                                line = reader.ReadLine();
                                break;
                            }
                        }
                    }
                } while (line != null);

                ArrayList errors = new ArrayList();
                // Counts data rows starting at 0, so error messages number data rows, not file
                // lines.
                int lnNum = 0;


                if (hdrs.Count == 0)
                    throw new ApplicationException("The file did not contain a suitable header");

                // finally! start reading the data
                XmlSequence s = GetSequence(schema, ctype, hdrs, reader, regular, ref line, errors, ref lnNum, hdrs[0], strictConversion);

                if (errors.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string e in errors)
                        sb.Append(e + "\r\n");

                    throw new ApplicationException(sb.ToString());
                }

                return s;
            }
            catch (Exception e)
            {
                throw new ApplicationException("There was a problem importing that spreadsheet: " + e.Message);
            }

        }

		/// <summary>
		/// Builds the records for currHeader's level. A row at the same path makes a new record. A
		/// deeper path recurses, and the result is stored on the latest record under the path's
		/// last segment. A shallower path or a different path at the same depth ends this level,
		/// leaving that row in line for the caller. For example, with /Order and /Order/Item: the
		/// /Order row makes a record, two /Order/Item rows recurse, and the next /Order row returns
		/// to the outer loop, which makes a new record.
		/// </summary>
		private static XmlSequence GetSequence(Schema schema, Schema.ComplexType ctype, List<Header> headers, StringReader reader, bool regular, ref string line, ArrayList errors, ref int lineNum, Header currHeader, bool strictConversion)
		{


			XmlSequence seq = new XmlSequence();
			seq.Schema = schema;
			seq.SchemaElementName = ctype.Name;
            

			XmlInfoSet currRecord = null;
			do
			{
				if (line != null)
				{

					string[] cells = line.Split('\t');
					int start = 0;
					Header h = null;

					if (!regular)
					{
						string path = cells[0];

						// find the matching header this line belongs to
						foreach (Header hh in headers)
							if (hh.AbsPath == path)
							{
								h = hh;
								break;
							}

						// the header must appear
						if (h == null)
							throw new ApplicationException("The path of line " + lineNum + " (" + path + ") is invalid");

						// if this header is deeper than the one we're processing, add it as a subsequence
						if (h.AbsPath.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length > currHeader.AbsPath.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length)
						{
							// allow skipping levels

							string fieldName = h.AbsPath.Split(new Char[] { '/' })[h.AbsPath.Split(new Char[] { '/' }).Length - 1];

							if (currRecord == null)
								throw new ApplicationException("The path of line " + lineNum + " (" + path + ") is invalid, there is no record to add this node to");

							// The nested type is found through the current type's field of that
							// name and its ComplexType in the owner schema.
							currRecord[fieldName] = GetSequence(schema, ctype.OwnerSchema.FindElement(ctype.FindField(fieldName).ComplexType), headers, reader, regular, ref line, errors, ref lineNum, h, strictConversion);
							// continue jumps to the loop test without reading. line already holds
							// the row that ended the nested sequence, so that row is handled at
							// this level next.
							continue;
						}

						// if this header just finished processing, finish calculations
						if (h.AbsPath.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length < currHeader.AbsPath.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Length)
						{

							// Returns without consuming the row, so an enclosing call handles it.
							break;
						}

						if (h.AbsPath != currHeader.AbsPath)
							// this is another sequence - break parsing
							break;

						start = 1;
					}
					else
					{
						h = headers[0];
						start = 0;
					}

					// parse the data in the row bases on the given header
					if (cells != null)
					{
						// Keeps the latest record so that deeper rows that follow are attached to
						// it.
						currRecord = GetNodeFromLine(schema, ctype, h, seq, errors, lineNum, cells, start, strictConversion);
					}

					line = reader.ReadLine();
					lineNum++;

					// Stops reading at this level once more than ten errors have gathered;
					// SpreadsheetImport then throws them.
					if (errors.Count > 10)
						break;

				}
			} while (line != null);

			return seq;
		}
        /// <summary>
        /// Maps cells from start onward to header.Fields by position. Cells beyond the field count
        /// are ignored, and fields without a cell stay unset. The node is added to seq whether or
        /// not any cell failed.
        /// </summary>
        private static XmlInfoSet GetNodeFromLine(Schema schema, Schema.ComplexType ctype, Header header, XmlSequence seq, ArrayList errors, int lineNum, string[] cells, int start, bool strictConvert)
        {
            XmlInfoSet node = new XmlInfoSet(schema, ctype.Name);

            for (int i = start; i < cells.Length; i++)
            {
                int j = i - start;
                if (j < header.Fields.Count)
                {
                    try
                    {
                        // handle some things weird that people do in excel:
                        if (cells[i] != null && header.Fields[i - start].FieldDef.PrimitiveDataType == typeof(bool))
                        {
                            // "Y", "N", "1" and "0" are compared with case. TRUE, YES, FALSE and
                            // NO are compared without case, so "yes" matches but "y" does not.
                            if (cells[i] == "Y" || cells[i] == "1" || cells[i].ToUpper() == "TRUE" || cells[i].ToUpper() == "YES")
                                cells[i] = "True";
                            if (cells[i] == "N" || cells[i] == "0" || cells[i].ToUpper() == "FALSE" || cells[i].ToUpper() == "NO")
                                cells[i] = "False";
                        }
                        else if (cells[i] != null && header.Fields[i - start].FieldDef.PrimitiveDataType == typeof(double) && cells[i].EndsWith("%"))
                        {
                            // Strips '%' from both ends without scaling, so "12.5%" is stored as
                            // 12.5, not 0.125.
                            cells[i] = cells[i].Trim('%');
                        }

                        node[header.Fields[i - start].Name] = cells[i];
                    }
                    catch (Exception )
                    {
                        // Without strict conversion, a cell that fails is dropped silently and the
                        // record keeps its other values.
                        if (strictConvert)
                            errors.Add("Error in line " + lineNum + ": Cannot convert '" + cells[i] + "' to a '" + header.Fields[i - start].FieldDef.PrimitiveDataType.ToString()+"'");
                    }
                }
            }

            seq.Add(node);
            return node;

        }

	}

}
