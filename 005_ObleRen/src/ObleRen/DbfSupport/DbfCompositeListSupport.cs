/*
 * Rebuilds the stored rows of a composite list field from its configured sources. Each source's
 * root field is queried under the parent path, optionally descending into a sub-type for every
 * node found. ApplyValue then maps each node's fields into a new row. The rows are sorted by the
 * type's default sort. Fields marked to continue are carried forward from the previous row, and
 * configured formulas are evaluated per row. The existing list is then deleted and the new rows
 * inserted while holding a lock on the interned path string.
 */
using System;
using System.Collections.Generic;

using ZenriNex;
using static ZenriNex.Schema;
using System.Collections;
using ObleRen.BizScript;

namespace ObleRen.DbfSupport
{
    public class DbfCompositeListSupport
    {
        public void RecreateCompositeList(IQueryEngineHost host, Schema schema, CPathExpression path, string compositeListField)
        {
            // The path is extended in place with the composite field, and every later step,
            // including the delete and insert targets, uses this extended form.
            path.AddPath(compositeListField);
            ComplexType ctype = path.GetCType(schema);

            if (ctype.CompositeListControl == null)
                throw new ApplicationException("Internal error: This type is not configured as a composite list");

            // Walk and query
            XmlSequence newData = new XmlSequence(false);
            newData.Schema = schema;
            newData.SchemaElementName = ctype.Name;

            DbfCompositeListSupport c = new DbfCompositeListSupport();

            Workspace workspace = (Workspace)host;
            IQuerySourceSession iq_source_session = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);

			ComplexType.CompositeListConfig compositeCfg = ctype.CompositeListControl;
			Hashtable continuations = new Hashtable();
			// Each source is queried at the parent path plus its RootField; a single-node result
			// is wrapped into a one-item sequence.
			foreach (ComplexType.CompositeListConfig.Source src in compositeCfg.Sources)
			{
				CPathExpression p = path.Clone();
				p.RemoveLastPathItem();
				p.AddPath(src.RootField);

                IDataSource iq = host.RunSnapshotQuery(iq_source_session.StartSession(), p, (FieldReference[])null);
				IDataSourceSequence iq_seq = iq as IDataSourceSequence;
				if (iq_seq == null)
				{
					iq_seq = new XmlSequence();
					iq_seq.Add(iq as IDataSourceNode);
				}

				// With a SubType, each root node is re-addressed by its ID, and its SubType
				// children become the rows instead of the root nodes.
				if (!string.IsNullOrEmpty(src.SubType))
				{
					foreach(IDataSourceNode nd in iq_seq)
					{
						CPathExpression q = p.Clone();
						q.AppendPredicate("ID", XmlInfoSet .GetNodeKey(nd));
						q.AddPath(src.SubType);

						ComplexType ct2 = q.GetCType(schema);

						IDataSource iq_2o = host.RunSnapshotQuery(iq_source_session.StartSession(), q, (FieldReference[])null);
						IDataSourceSequence iq_seq2 = iq_2o as IDataSourceSequence;
						if (iq_seq2 == null)
						{
						    iq_seq2 = new XmlSequence();
						    iq_seq2.Add(iq_2o as IDataSourceNode);
						}
						ApplyValue(ctype, newData, continuations, src, iq_seq2);
					}
				}
				else 
					ApplyValue(ctype, newData, continuations, src, iq_seq);
			}
            
            // Sort by the user's sort fields
            newData.Sort(ctype.DefaultSort);
			// Calculate columns that need calculating...
			IDataSourceNode prev = new XmlInfoSet(ctype.OwnerSchema, ctype.Name);
			// The first row's "previous" is an empty node of the list type, so carried fields and
			// formulas see no data for it.
			foreach (IDataSourceNode n in newData)
			{
				if (prev != null)
				{
					foreach (ElementField ef in ctype.Fields.Values)
					{
						IDictionary helpSplit = (IDictionary)((IDictionaryEnumerable)n).GetDictionaryEnumerable();
						// A field absent from this row but flagged as continuing takes the
						// previous row's value. If rows A, B and C are sorted with only A holding
						// 5, then B and C both receive 5, because B is filled before it becomes
						// C's previous.
						if (!helpSplit.Contains(ef.Name) && continuations .Contains (ef.Name))
						{
							n.InternalSet(ef.Name, prev.GetChildData(ef.Name));
						}
					}
				}
				QueryExpressions qe = workspace.DbfScriptEngine;
				qe.Host = host;
				string[] empty = new string[] {};
				if (compositeCfg .Calculations != null)
					
					foreach (ComplexType.CompositeListConfig.CalculatedField ccs in compositeCfg.Calculations)
					{
						// Each formula's result is stored in its target field, and later formulas
						// and rows can read it through "current" and "previous".
						n.InternalSet(ccs.TargetFieldID, qe.Evaluate(host, n, path, ccs.Formula, new object[] {"previous", prev, "current", n}));
					}
                prev = n;
            }
            // Delete, then insert
            // We do need to lock the user input on this element
            string oPath = path.ToString();
            // Interning makes equal path strings the same object, so concurrent rebuilds of the
            // same list in this process run one at a time.
            oPath = String.Intern(oPath);
			lock(oPath)
			{
				host.RunDataSourceDelete(this, "RecreateCompositeList", iq_source_session.StartSession().DeleteAction, ctype.Name, path.ToString());
				foreach (IDataSourceNode xisi in newData)
				{
					host.RunDataSourceInsert(this, "RecreateCompositeList", iq_source_session.StartSession().InsertAction, path.ToString(), xisi);
				}
			}
        }

		/// <summary>
		/// Creates one output row per source node, copying each SubField into its target field and
		/// recording continuing target fields in the shared table.
		/// </summary>
		private static void ApplyValue(ComplexType ctype, XmlSequence output, Hashtable continuations, ComplexType.CompositeListConfig.Source src, IDataSourceSequence seq)
		{
			foreach (IDataSourceNode nds in seq)
			{
				XmlInfoSet xis = new XmlInfoSet(ctype.OwnerSchema, ctype.Name);
				foreach (ComplexType.CompositeListConfig.Source.Field f in src.SubField)
				{
					xis[f.TargetFieldID] = nds.GetChildData(f.FieldID);
					if (f.Continue)
					{
						continuations[f.TargetFieldID] = true ; 
					}
				}
				output.Add(xis);
			}
		}

	}
}
