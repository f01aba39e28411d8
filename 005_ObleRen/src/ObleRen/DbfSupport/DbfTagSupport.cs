/*
 * Maintains tag relationships when a document's tag row changes. ProcessDocumentTagUpdate reads
 * the tag link from the node's "newData" child. It cross-links that tag with every tag row stored
 * at the same path through AddAssociatedTag in both directions. It then inserts a back-link to the
 * document under the tag's child lists whose element links to the document type. AddAssociatedTag
 * keeps a per-pair Count, inserting at 1, adding or subtracting 1, and deleting when the count
 * reaches 0. CutDownTagPath collapses a repeated final path item.
 */
using System;
using System.Collections.Generic;
using ZenriNex;
using static ZenriNex.Schema;
using ObleRen.BizScript;

namespace ObleRen.DbfSupport
{
    public class DbfTagSupport
    {
        public void ProcessDocumentTagUpdate(Workspace wspace, IDataSourceNode node, string path, string databaseRef, bool delete)
        {
            // process the tagging
            IQueryEngineHost ih  = (IQueryEngineHost)wspace;
            IQuerySourceSession iqss   =  wspace.Resolve(databaseRef) as IQuerySourceSession;
                
            QuerySource qs =  iqss.StartSession();
            // Get tags
            node = node.GetChildData("newData") as IDataSourceNode;
            if (node.GetChildData("Tag") == null) 
                return;

            // The tag value is a foreign-link field, and only its path part is used as the tag's
            // address.
            string tg = Schema.GetForeignLinkFieldPath(node.GetChildData("Tag").ToString());
            
            CPathExpression xc = CPathExpression.Compile(path);
            xc.GetLastPathItem().ClearPredicates();
            // Clearing predicates on the last item turns the document's tag path into a query over
            // all tag rows stored alongside it.
            IDataSourceSequence dss = wspace.RunSnapshotQuerySequence(qs, xc, new FieldReference[] { new FieldReference("ID"), new FieldReference("Tag") });
            if (dss != null && dss.Count > 0)
            {
                // Each stored tag and the new tag are linked in both directions, so both sides'
                // AssociatedTags counts change together.
                foreach (IDataSourceNode idsi in dss)
                {
                    AddAssociatedTag(ih, node.Schema, 
                        qs, Schema.GetForeignLinkFieldPath(idsi.GetChildData("Tag").ToString()), tg, delete);
                    AddAssociatedTag(ih, node.Schema, qs, tg,
                        Schema.GetForeignLinkFieldPath(idsi.GetChildData("Tag").ToString()),  delete);
                }
            }
            // Increase count... or decrease
            CPathExpression tgCp = CPathExpression.Compile(tg);
            IDataSourceSequence dss2 = ih.RunSnapshotQuery(qs, tgCp , new FieldReference[] { }) as IDataSourceSequence;
            int tgCount = 0;
            if (!delete && dss2 != null && dss2.Count > 0)
            {
                this.ProcessDocumentTagUpdate(wspace, node, path, databaseRef, true);
            }
                        
            // Shortens the tag path before its type is looked up.
            CutDownTagPath(tgCp);
			// Add tag to list on hierarchal fields
			string tgSearch = node.SchemaElementName;
			// The list element name minus a trailing "Tags" is the document type to look for, so
			// "DocumentTags" becomes "Document".
			if (tgSearch.EndsWith("Tags")) 
				tgSearch = tgSearch.Substring(0, tgSearch.Length - "Tags".Length);

			ComplexType tgCt = tgCp.GetCType(node.Schema);

			// For each complex child of the tag type, a child element field whose foreign link
			// starts with that document type marks where the document back-link is inserted.
			foreach (ElementField ef in tgCt)
			{
				if (!ef.IsTypePrimitive)
				{
					ComplexType tgCtElf = node.Schema.FindElement(ef.ComplexType);
					foreach (ElementField ef2 in tgCtElf)
					{
						if (!string.IsNullOrEmpty(ef2.ForeignLink))
						{
							CPathExpression cpx = CPathExpression.Compile(ef2.ForeignLink);
							if (cpx.Path[0].Name == tgSearch)
							{
								// Add tag...
								CPathExpression cpy = tgCp.Clone();
								cpy.AddPath(ef.Name);

								XmlInfoSet xisTg = new XmlInfoSet(node.Schema, ef.ComplexType);
                                // The document's own path is the tag path with its last item
                                // removed; its title becomes the link text.
                                CPathExpression sst = CPathExpression.Compile(path);
                                sst.RemoveLastPathItem();

                                string docTitle = XmlInfoSet.GetTitle(ih.RunSnapshotQuery(qs, sst, (FieldReference[])null) as IDataSourceNode);

                                xisTg[ef2 .Name] = Schema.MakeForeignLinkField(docTitle, sst.ToString());
								try
								{
									qs.InsertAction.ExecuteInsert(cpy.ToString(), xisTg, new string[] { }, false, null);
								}
								catch (Exception ex)
								{
									ih.DebugTrace("TagsSystem", "Unable to add document to tag: " + ex.ToString());
								}
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Adjusts the AssociatedTags entry under targetTagPath that refers to tagToAdd.
		/// </summary>
		private void AddAssociatedTag( IQueryEngineHost host, Schema schema, QuerySource src, string targetTagPath, string tagToAdd, bool delete)
		{
			// associated tags are per-database, but it will not be consistent across databases.
			// Find selected ct.
			
			CPathExpression cp = CPathExpression.Compile(targetTagPath);
			cp.AddPath("AssociatedTags");
			CPathExpression cp_insert = cp.Clone();

			ComplexType inpCt = cp_insert.GetCType(schema);

			// cp is narrowed to the entry with this TagRef, while cp_insert keeps the unfiltered
			// list path used for insert, update and delete.
			cp.AppendPredicate("TagRef", tagToAdd);

			IDataSource ids = host.RunSnapshotQuery(src, cp, new FieldReference[] { new FieldReference("ID"), new FieldReference("Count")});
			IDataSourceSequence iss = ids as IDataSourceSequence;
			
			// A single-node result is wrapped so the count check below works on a sequence.
			if (ids is IDataSourceNode)
			{
				XmlSequence x = new XmlSequence();
				x.Add(ids as IDataSourceNode);
				iss = x;
			}

			XmlInfoSet xis = new XmlInfoSet();
			xis.Schema = schema;
			xis.SchemaElementName = inpCt.Name;

			// With no entry yet, a new one is created with Count 1 and a foreign link titled
			// "Link".
			if (iss.Count == 0)
			{
				// insert
				xis["TagRef"] = Schema.MakeForeignLinkField("Link", tagToAdd);
				xis["Count"] = 1;
				try
				{
					src.InsertAction.ExecuteInsert(cp_insert.ToString(), xis, new string[] { }, false, null);
				}
				catch (Exception ex)
				{
					host.DebugTrace("TagsSystem", "Unable to add associated tag: " + ex.ToString());
				}
			}
			else
			{
				// update
				IDataSourceNode idsn = iss.ItemAt(1) as IDataSourceNode; // assume only one match..
				// Count is read as a double and moved by one: 3 becomes 2 on delete or 4
				// otherwise, and 1 on delete becomes 0.
				if (delete == true) xis["Count"] = (double)idsn.GetChildData("Count") - 1;
				else xis["Count"] = (double)idsn.GetChildData("Count") + 1;

				// A count of 0 removes the entry; any other count updates the entry selected by
				// its ID.
				if ((double)xis["Count"] == 0) src.DeleteAction.ExecuteDelete(inpCt.Name, cp_insert.ToString(), new string[] { }, false , null);
				else
				{
					cp_insert.AppendPredicate("ID", idsn.GetChildData("ID"));
					src.UpdateAction.ExecuteUpdate(cp_insert.ToString(), xis, new string[] { }, false, null);
				}
			}
		}

        /// <summary>
        /// When the last two path items share a name, the second-to-last is removed, so A/B/B
        /// becomes A/B and the last item keeps its predicates.
        /// </summary>
        private static void CutDownTagPath(CPathExpression cpath)
        {
            if (cpath.Path.Length > 1 && cpath.Path[cpath.Path.Length - 2].Name == cpath.Path[cpath.Path.Length - 1].Name)
            {
                CPathItem[] nPath = cpath.Path;
                List<CPathItem> lst2 = new List<CPathItem>(cpath.Path);
                lst2.RemoveAt(lst2.Count - 2);
                cpath.Path = lst2.ToArray();
            }
        }
    }
}
