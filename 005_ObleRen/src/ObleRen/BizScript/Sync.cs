/*
 * Compiles "sync path1 with path2 linking field1 and field2 (new as #a, updated as #b, deleted as
 * #c)" into an instruction that compares two query results by a key field. Path1 is the source and
 * Path2 the target, and both are run as snapshot queries against the workspace's default database.
 * Each source row whose key has no target match becomes a new record, and each matched target row
 * is marked updated and linked to its source row. Each target row with no source match is marked
 * deleted. The three result sequences are stored in the named variables.
 */
using System;
using System.Collections.Generic;
using GenParser;
using GenParser.ExpressionEngine;
using System.Collections;
using System.Windows.Forms;
using ZenriNex;
namespace ObleRen.BizScript
{
    public class Sync:ICanCompile
    {
        [Order(1),OneOf("sync","synchronize")]
        public string SyncStatement = "sync";
        [Order(2)]
        public Expression Path1;
        [Order(3)]
        public string With = "with";
        [Order(4)]
        public Expression Path2;
        [Order(5)]
        public string Linking = "linking";
        [Order(6),Literal(true)]
        public string Field1;
        [Order(7)]
        public string And = "and";
        [Order(8), Literal(true)]
        public string Field2;
        [Order(9)]
        public string Open = "(";
        [Order(10), ListSeparator(",")]
        public SyncSpecifier[] RecTargets;
        [Order(11)]
        public string Close = ")";

        public void Compile(CodeStream context)
        {
            Path1.Compile(context);
            Path2.Compile(context);
            // Field1 is the source key and Field2 the target key.
            context.AddPostFix(Field1);
            context.AddPostFix(Field2);
            foreach (SyncSpecifier ss in RecTargets)
            {
                // Each specifier pushes its kind and then its variable name, so SyncCommand pops
                // the name first.
                context.AddPostFix(ss.RecSpec);
                context.AddPostFix(ss.Var);
            }
            // The count goes on top so SyncCommand knows how many pairs to pop before it reaches
            // the fields and paths.
            context.AddPostFix(RecTargets.Length);
            context.AddPostFix(new SyncCommand());
        }

        public class SyncCommand:QueryCodeInstructionBase
        {
            public override void Execute(Stack stack, OperatingContext context)
            {
                string newVar=null, deletedVar=null, updatedVar=null;
                // Values come off in reverse of Compile's order: the count, the name/kind pairs,
                // the target field, the source field, the target path, then the source path.
                int varCount = (int)stack.Pop();
                for (int i = 0; i < varCount; i++)
                {
                    string varName = (stack.Pop() as string);
                    string recSpec = (stack.Pop() as string);
                    // Pairs come off in reverse of the written order, so if a kind is given twice,
                    // the first one written is kept.
                    if (recSpec == "new")
                    {
                        newVar = varName;
                    }
                    if (recSpec == "deleted")
                    {
                        deletedVar = varName;
                    }
                    if (recSpec == "updated")
                    {
                        updatedVar = varName;
                    }
                    if (recSpec != "new" && recSpec != "deleted" && recSpec != "updated")
                    {
                        throw new ApplicationException("Unrecognized id '" + recSpec + "' in synchronization statement");
                    }
                }

                string targetField = stack.Pop() as string;
                string sourceField = stack.Pop() as string;
                CPathExpression targetPath = stack.Pop() as CPathExpression;
                CPathExpression sourcePath = stack.Pop() as CPathExpression;

                QueryExpressions app = (context.Application as QueryExpressions);
                // The target schema comes from the default database of the workspace host, and the
                // target path is resolved against it to find its record type.
                string dbName = ((Workspace)app.Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession targetDB = app.Host.Resolve(dbName) as IQuerySourceSession;
                Schema sc;
                string scName;
                targetDB.GetQueryResultSchema(out sc, out scName);
                Schema.ComplexType targetType = targetPath.GetCType(sc);

                // The target key must be a field of that type, and this is checked before any
                // query runs.
                if (targetType.FindField(targetField) == null)
                {
                    throw new ApplicationException("The target type '" + targetType.Name + "' does not contain the field '" + targetField + "'");
                }

                IDataSourceSequence sourceSeq = app.Host.RunSnapshotQuery(
                    targetDB.StartSession(), sourcePath, (QuerySource.QueryRequestDetails)null) as IDataSourceSequence;
                IDataSourceSequence targetSeq = app.Host.RunSnapshotQuery(
                    targetDB.StartSession(), targetPath, (QuerySource.QueryRequestDetails)null) as IDataSourceSequence;

                XmlSequence.SetPaths(sourcePath, sourceSeq);
                XmlSequence.SetPaths(targetPath, targetSeq);
                // Copies of both sequences serve as lookup sets for Find while the originals are
                // enumerated.
                XmlSequence targetSecOrig = new XmlSequence(targetSeq);
                XmlSequence sourceSeqOrig = new XmlSequence(sourceSeq);

                XmlSequence NewXSeq = new XmlSequence();
                XmlSequence DeletedXSeq = new XmlSequence();
                XmlSequence UpdatedXSeq = new XmlSequence();

                if (sourceSeq != null)
                {
                    foreach(IDataSourceNode node in sourceSeq)
                    {
                        // A source row without the key value aborts the whole sync.
                        object value = node.GetChildData(sourceField);
                        if (value == null)
                        {
                            throw new ApplicationException("No value found for '" + sourceField + "' "
                                + "in source of synchronization");
                        }
                        // Example: with source keys 1 and 2 and target keys 2 and 3, key 1 goes to
                        // new, target row 2 goes to updated, and target row 3 goes to deleted.
                        IDataSourceNode targetNode = targetSecOrig.Find(targetField, node.GetChildData(sourceField)) as IDataSourceNode;
                        if (targetNode == null)
                        {
                            // A new record is built in the target type with only the key set, and
                            // "_Related" points at the source row.
                            XmlInfoSet xis = new XmlInfoSet(node.Schema, targetType.Name);
                            xis.InternalSet(targetField, node.GetChildData(sourceField));
                            xis.InternalSet("_Related", node);
                            NewXSeq.Add(xis);
                        }
                        else
                        {
                            targetNode.InternalSet("_Related", node);
                            UpdatedXSeq.Add(targetNode);
                        }
                    }
                }
                if (targetSeq != null)
                {
                    foreach (IDataSourceNode target in targetSeq)
                    {
                        IDataSourceNode sourceNode = sourceSeqOrig.Find(sourceField, target.GetChildData(targetField)) as IDataSourceNode;
                        if (sourceNode == null)
                        {
                            DeletedXSeq.Add(target);
                        }
                    }
                }

                // Any existing variable with the same name is removed so that Add can store the
                // new sequence.
                if (app.CurrentProgramState.Vars.ContainsKey(newVar))
                {
                    app.CurrentProgramState.Vars.Remove(newVar);
                }
                if (app.CurrentProgramState.Vars.ContainsKey(updatedVar))
                {
                    app.CurrentProgramState.Vars.Remove(updatedVar);
                }
                if (app.CurrentProgramState.Vars.ContainsKey(deletedVar))
                {
                    app.CurrentProgramState.Vars.Remove(deletedVar);
                }
                app.CurrentProgramState.Vars.Add(newVar, NewXSeq);
                app.CurrentProgramState.Vars.Add(updatedVar, UpdatedXSeq);
                app.CurrentProgramState.Vars.Add(deletedVar, DeletedXSeq);
            }

            public override int ParamCount
            {
                get
                {
                    return 5;
                }
            }
        }
    }

    public class SyncSpecifier
    {
        [OneOf("new", "deleted", "updated"), Order(1)]
        public string RecSpec;
        [Order(2)]
        public string As = "as";
        [Order(3)]
        public string Pound1 = "#";
        [Order(4), Literal(true)]
        public string Var;
    }
}
