/*
 * Implements "save [all|ifexists|noevents] <record> [at <path>]". Compile emits the path or null,
 * then the record, then a change-mode marker (CHANGES when no option is given), followed by a
 * SaveCommand. SaveCommand pops these in reverse, reduces the record to its changes except in ALL
 * mode, and picks the save location. The private Save helper then checks the record against its
 * schema and path before running an update on the default database.
 */
namespace ObleRen.BizScript
{
    using System;
    using System.Collections;
    using GenParser;
    using GenParser.ExpressionEngine;
    using ZenriNex;
    using Radeo.Utilities;
    using AppSharp.XAML;

    public class Save : ICanCompile
    {
		[Order(1)]
		public string SaveS = "save";

        [Order(2)]
        [Optional]
        [OneOf(new object[] {"all", "ifexists", "noevents"})]
        public string Changes;

        [Order(3)]
        public ExprRef Expression;

        [Order(4)]
        [Optional]
        public string At = "at";

        [Order(5)]
        [Optional]
        public RealExprPathPath Path;

		public void Compile(CodeStream context)
		{
            // A null marks the absence of an "at" clause, and SaveCommand then falls back to the
            // record's own Path.
            if (Path == null)
                context.AddPostFix((object[])null);
			else Path.Compile(context);

            Expression.Compile(context);

            if (Changes == "all")
                context.AddPostFix("ALL");

            else if (Changes == "ifexists")
                context.AddPostFix("IFEXISTS");

            else if (Changes == "noevents")
                context.AddPostFix("NOEVENTS");

            else context.AddPostFix("CHANGES");

			context.AddPostFix(new SaveCommand());
		}

		public class SaveCommand : QueryCodeInstructionBase
		{
			public override void Execute(Stack stack, OperatingContext context)
			{
				// Pops in reverse of compile order: the marker first, then the record, then the
				// location.
				string changeType = stack.Pop().ToString();
                UpdateDetails uc = null;

				IDataSource val = stack.Pop() as IDataSource;
				if (val == null)
				{
					throw new ApplicationException("No data to save");
				}
                // The record's Path is read now, before val may be replaced by its change set.
                string currentpath = val.Path;

				if (val is IDataSourceSequence)
				{
					throw new ApplicationException("You cannot save lists, only individual records");
				}
                // CHANGES and NOEVENTS send only what GetChanges returns. ALL sends the whole
                // record and leaves uc null.
                if (changeType == "CHANGES")
                {
                    IChanges c = (IChanges)val;
                    val = c.GetChanges(true);
                }
                // NOEVENTS also turns off events, deep update, merging, validation and ID
                // recreation.
                if (changeType == "NOEVENTS")
                {
                    uc = new UpdateDetails();
                    uc.FireEvents = false;
                    uc.IsDeep = false;
                    uc.Merge = false;
                    uc.PerformValidation = false;
                    uc.RecreateIDs = false;
                    IChanges c = (IChanges)val;
                    val = c.GetChanges(true);
                }

				CPathExpression location = stack.Pop() as CPathExpression;
				// Without an "at" path the record's own Path is compiled. A record that has none
				// cannot be saved.
				if (location == null)
				{
                    if (currentpath == null)
                    {
                        throw new ApplicationException("Record cannot be saved, it was not located in the database");
                    }
                    location  = CPathExpression.Compile(currentpath);
				}
                // IFEXISTS first runs a snapshot query for the location. When the query yields
                // null, the statement returns quietly and saves nothing.
                if (changeType == "IFEXISTS")
                {
                    IChanges c = (IChanges)val;
                    val = c.GetChanges(true);

                    // verify that the location exists
                    QueryExpressions context2 = context.Application as QueryExpressions;
                    IQuerySourceSession s = context2.Host.Resolve(((Workspace)context2.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;

                    location = location.Clone();
                    location.EnsurePathHasKeys(context2.Host, s, false, true);

                    object nodes = context2.Host.RunSnapshotQueryNode(s.StartSession(), location, null);
                    if (nodes == null) return;
                }

				Save(context, val, location, uc);
			}

            /// <summary>
            /// Works on a keyed clone of location. Field names starting with "_" are exempt from
            /// the schema check. The complex type name of the path must equal the record's element
            /// name, so saving an Order record at a Customer path throws.
            /// </summary>
            private static void Save(OperatingContext context, IDataSource val, CPathExpression location, UpdateDetails uc)
            {
                QueryExpressions context2 = context.Application as QueryExpressions;
                IQuerySourceSession s = context2.Host.Resolve(((Workspace)context2.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;

                location = location.Clone();
                location.EnsurePathHasKeys(context2.Host, s, false, true);

                // ensure the structure of val matches the schema
                if (val.Schema != null && val is XmlInfoSet)
                {
                    Schema.ComplexType ct = val.Schema.FindElement(val.SchemaElementName);
                    foreach (DictionaryEntry kvp in ((XmlInfoSet)val).GetDictionaryEnumerable())
                    {
                        if (!kvp.Key.ToString().StartsWith("_") && ct.FindField(kvp.Key.ToString()) == null)
                        {
                            throw new ApplicationException("The field '" + kvp.Key.ToString() + "' in type '" + ct.Name + "' was not recognized");
                        }
                    }
                }

                // ensure the structure of val matches the path
                if (val.Schema != null)
                {
                    Schema schema = val.Schema.FindElement(val.SchemaElementName).OwnerSchema;
                    if (location.GetCType(schema).Name != val.Schema.FindElement(val.SchemaElementName).Name)
                    {
                        throw new ApplicationException("Update on record failed because the specified path does not match the record type");
                    }
                }
                // The update runs in a new session of the default database, using the program's
                // ignored warnings.
                s.StartSession().UpdateAction.ExecuteUpdate(location.ToString(),
                    val,
                    (string[])context2.Warnings.IgnoredWarnings.ToArray(typeof(string)),
                    false,
                    uc);
            }

            public override int ParamCount { get { return 2; } }
        }
    }
}
