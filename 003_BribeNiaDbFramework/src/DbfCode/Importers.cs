/*
 * Builds a stored data model from two sources: the column layout of pasted spreadsheet text, and
 * an XML model file. For spreadsheet text, the first row supplies the field names and the later
 * rows are used to infer a data type for each column. For the XML file, the import runs in three
 * passes: enumerations become dropdown lists, types and their nested fields become field
 * definitions, and the ComplexType and DerivesFrom references are linked afterwards. That last
 * pass exists because a reference may name a type that has not been inserted yet. The passes share
 * name-to-path Hashtables held on the instance, and nothing clears them between imports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZenriNex;
using System.Xml;
using BribeNia.DbFramework;
using static BribeNia.DbFramework.Queries;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
using System.IO;



namespace DbfCode
{
    public class Importers
    {
        /// <summary>
        /// Supplies the database queries and the host used for logging and reporting; every insert,
        /// select and update below goes through it.
        /// </summary>
        public AppObjects App;

        /// <summary>
        /// Maps an enumeration's EnumID to the path of the dropdown list created for it.
        /// ProcessRestrictions fills it and ProcessSubType reads it.
        /// </summary>
        private Hashtable dropdownLookup = new Hashtable();
        /// <summary>
        /// Maps a type name, or a nested key made of the parent prefix and field name joined with
        /// no separator (type "Order" with field "Lines" gives "OrderLines"), to the stored path of
        /// its field definition.
        /// </summary>
        private Hashtable typeLookup = new Hashtable();
        /// <summary>
        /// Maps the path of a field with a ComplexType to the type name it refers to. ProcessFixUps
        /// resolves it after all types exist.
        /// </summary>
        private Hashtable typeFixUps = new Hashtable();
        /// <summary>
        /// Maps the path of a DerivesFrom record to the name of the type it inherits. It is
        /// resolved in the second fix-up pass.
        /// </summary>
        private Hashtable inheritFixUps = new Hashtable();
        /// <summary>
        /// Names of the fields of the type called "Database", in Position order, as recorded by
        /// ProcessTypes.
        /// </summary>
        private List<string> rootTypes = new List<string>();
        private FieldDefinitionSequence rootTypeList;

        /// <summary>
        /// Returns the inner text of the first child matching the XPath id, or null when there is
        /// none. Callers rely on null to mean "absent".
        /// </summary>
        private string GetString(XmlNode node, string id)
        {
            if (node.SelectSingleNode(id) == null) return null;
            return node.SelectSingleNode(id).InnerText;
        }

        /// <summary>
        /// An absent node gives 0.0. Text that is present but not numeric makes Double.Parse throw.
        /// </summary>
        private double GetDouble(XmlNode node, string id)
        {
            if (GetString(node, id) == null) return 0.0;
            return Double.Parse(GetString(node, id));
        }

        /// <summary>
        /// An absent node gives false. Boolean.Parse accepts only "True" or "False" in any case,
        /// and throws on anything else.
        /// </summary>
        private bool GetBool(XmlNode node, string id)
        {
            if (GetString(node, id) == null) return false;
            return Boolean.Parse(GetString(node, id));
        }

        /// <summary>
        /// Each restriction becomes a dropdown list with a fresh GUID ID and one member per Entries
        /// child. This must run before ProcessSubType, which looks up lists by name.
        /// </summary>
        private void ProcessRestrictions(ModelPath modelPath, XmlNodeList restrictions)
        {
            foreach (XmlNode restriction in restrictions)
            {
                DropdownList list = new DropdownList(this.App);

                list.Name = GetString(restriction, "EnumID");
                list.ID = Guid.NewGuid().ToString();
                this.App.Queries.SqlDatabase.Insert(modelPath.DropdownList(), list);

                // The list is addressed by its new ID, so its members are inserted under the row
                // that was just created.
                DropdownListPath listPath = modelPath.DropdownList(DropdownList.Fields.ID, list.ID);

                // A later restriction with the same EnumID overwrites the earlier entry, so fields
                // link to the last list created under that name.
                this.dropdownLookup[list.Name] = listPath;

                foreach (XmlNode entry in restriction.SelectNodes("Entries"))
                {
                    DropdownListMembers member = new DropdownListMembers(this.App);

                    member.Position = GetDouble(entry, "Position");
                    member.Title = GetString(entry, "Title");
                    member.Name = GetString(entry, "EntryID");

                    this.App.Queries.SqlDatabase.Insert(listPath.Members(), member);
                }
            }
        }

        /// <summary>
        /// Action-bar entry point. It resolves the optional target field and the model, then hands
        /// the pasted text to ImportFromSpreadsheet.
        /// </summary>
        [DbfMethod(DbfMethodTypes.ActionBar)]
        public void  ImportFromSpreadsheetDataTopLevel(ApplicationPath appPath, ActionInputTypesImportSpreadsheetStructure inp)
        {
            FieldDefinitionPath path = null;
            FieldDefinition field = null;

            // An empty Location leaves path and field null, and ImportFromSpreadsheet then creates
            // a new top-level field named after the title.
            if (!String.IsNullOrEmpty(inp.Location))
            {
                path = Schema.GetForeignLinkFieldPath<FieldDefinitionPath>(inp.Location);
                field = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(path);
            }

            // Only one model per application is read, and an import cannot proceed without it.
            Model model = this.App.Queries.SqlDatabase.SelectSingleModel(appPath.Model());

            if (model == null)
            {
                throw new ApplicationException("No model defined");
            }

            // The model is re-addressed by its ID so that inserts land under that specific row.
            ImportFromSpreadsheet(appPath.Model(Model.Fields.ID, model.ID), path, field, inp.Title, inp.SpreadsheetData);
        }
        
        /// <summary>
        /// Creates one sub-field under path for each header column of the text. Each field's data
        /// type is inferred from the values in that column across all later rows.
        /// </summary>
        private void ImportFromSpreadsheet(ModelPath modelPath, FieldDefinitionPath path, FieldDefinition field, string title, string text)
        {
            // An existing target must be a nested record, because the columns become its
            // sub-types.
            if (field != null && field.DataType != DataTypes.NestedRecord) throw new ApplicationException("This can only be run from a field that is set to be a nested record");
            if (path == null)
            {
                FieldDefinition fld = new FieldDefinition(this.App);
                fld.Name = title;
                fld.ID = Guid.NewGuid().ToString();

                this.App.Queries.SqlDatabase.Insert(modelPath.Field(), fld);
                path = modelPath.Field(FieldDefinition.Fields.ID, fld.ID);
            }

            // Ensures that the last row also ends with the row separator used by the split below.
            text += "\r\n";

            // Text without tabs is treated as comma-separated and rewritten to tab-separated form,
            // so the rest of the method only handles tabs.
            if (text.Contains("\t") == false)
            {
                if (text.Contains(",") == false)
                {
                    throw new ApplicationException("The input data must be comma or tab separated data");
                }
                // Splitting on double quotes makes even-indexed pieces lie outside quotes and
                // odd-indexed pieces lie inside them. For example, a,"b,c"\r\n splits into "a,",
                // "b,c" and "\r\n", which rebuild as a\tb,c\r\n.
                string[] en = text.Split(new char[]{'"'});
                bool isComma = true;
                StringBuilder res = new StringBuilder();
                bool isEnd = false;

                foreach (string ent in en)
                {
                    string text2 = ent;
                    // Commas become tabs only outside quotes. Inside quotes, line breaks become
                    // spaces, so a quoted value stays on one row.
                    if (isComma) text2 = ent.Replace(",", "\t");
                    else
                    {
                        text2 = ent.Replace("\r\n", " ").Replace("\n", " ");
                    }
                    isComma = !isComma;
                    res.Append((isEnd ? "\"" : "") + text2);
                    isEnd = false;
                }
                text = res.ToString();
            }

            if (text.Contains("\n") == false)
            {
                throw new ApplicationException("The input data must contain at least one line of data, so the type of data in each column can be determined");
            }

            try
            {
                // Rows are split on CRLF only, and blank lines are dropped. Within a row, empty
                // cells between tabs are also dropped by RemoveEmptyEntries.
                string[] rows = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                List<string> titles = new List<string>();
                List<object> firstRow = new List<object>();
                List<bool> trunc = new List<bool>();

                foreach (string row in rows)
                {
                    int n = 0;
                    string[] els = row.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                    // The first non-empty row gives the column titles and sets the column count.
                    // Each column starts with no type (null) and no truncation flag.
                    if (titles.Count == 0)
                    {
                        foreach (string el in els)
                        {
                            titles.Add(el);
                            firstRow.Add(null);
                            trunc.Add(false);
                        }
                        continue;
                    }

                    foreach (string el in els)
                    {
                        // Cells beyond the title count are still classified, but the bounds checks
                        // below ignore them.
                        Type found = DetermineType(els[n]);

                        // Type widening works cell by cell. An int column that meets a double
                        // becomes double, so 1 then 2.5 gives double. Any other disagreement makes
                        // the column a string and sets its flag, so bool then 5 gives string, and
                        // so does 2.5 then 1.
                        if (n < firstRow.Count && firstRow[n] != null)
                        {
                            if (firstRow[n] == typeof(int) && found == typeof(double))
                            {
                                firstRow[n] = typeof(double);
                            }
                            else if (firstRow[n] != found)
                            {
                                firstRow[n] = typeof(string);
                                trunc[n] = true;
                            }
                        }
                        else if (n < firstRow.Count)
                        {
                            firstRow[n] = found;
                            trunc[n] = false;
                        }
                        n++;
                    }
                }

                // One field definition is created per title. A column that received no data values
                // keeps null and gets no DataType assigned here.
                for (int n = 0; n < titles.Count; n++)
                {
                    FieldDefinition newField = new FieldDefinition(this.App);

                    newField.Name = titles[n];

                    if (firstRow[n] == typeof(string))
                    {
                        newField.DataType = DataTypes.ShortString;
                    }
                    else if (firstRow[n] == typeof(DateTime))
                    {
                        newField.DataType = DataTypes.DateTime;
                    }
                    if (firstRow[n] == typeof(bool))
                    {
                        newField.DataType = DataTypes.Boolean;
                    }
                    if (firstRow[n] == typeof(double))
                    {
                        newField.DataType = DataTypes.FloatingNumber;
                    }
                    if (firstRow[n] == typeof(int))
                    {
                        newField.DataType = DataTypes.IntegerNumber;
                    }

                    // Fields are inserted as sub-types of the target or newly created field, in
                    // column order.
                    this.App.Queries.SqlDatabase.Insert(path.SubType(), newField);
                }
            }

            catch (Exception ex)
            {
                App.Host.DebugTrace("Importing", ex.ToString());
                throw new ApplicationException("There was a problem with importing that data. Please see the system log for information.");
            }

            // The outcome is reported through ReportError with a message saying the import
            // succeeded.
            App.Host.ReportError(this, "Import", "Imported", "The spreadsheet structure was successfully imported. Please review the column names and data types as they may need correcting. Once the application is published, use the 'Import Spreadsheet' option (in the published application) to import the actual spreadsheet data.", false, null);
        }

        /// <summary>
        /// Classifies one cell, testing in the order DateTime, boolean word, int and double, and
        /// falling back to string. Because the date test comes first, any text the current culture
        /// reads as a date counts as DateTime.
        /// </summary>
        private Type DetermineType(string text)
        {
            DateTime d;

            if (DateTime.TryParse(text, out d))
            {
                return typeof(DateTime);
            }
            // Upper-casing makes the check for the words TRUE, YES, NO and FALSE case-insensitive.
            text = text.ToUpper();
            if (text == "TRUE" || text == "YES" || text == "NO" || text == "FALSE")
            {
                return typeof(bool);
            }
            // Leading and trailing percent signs are removed, so "50%" is classified as int and
            // "12.5%" as double.
            text = text.Trim(new char[] { '%' });
            int i;

            if (Int32.TryParse(text, out i))
            {
                return typeof(int);
            }
            double c;

            if (Double.TryParse(text, out c))
            {
                return typeof(double);
            }
            return typeof(string);
        }

        /// <summary>
        /// Action-bar entry point that replaces the application's model with one read from an XML
        /// model file.
        /// </summary>
        [DbfMethod(DbfMethodTypes.ActionBar)]
        public void ImportSkeemaFile(ApplicationPath appPath, TasksImportSkeema fileInfo)
        {
            SqlDatabaseClass db = this.App.Queries.SqlDatabase;
        
            // The existing model is deleted first, so the import rebuilds from scratch under a new
            // model with a fresh ID.
            db.DeleteModel(appPath.Model());
            Model model = new Model(this.App);
            model.ID = Guid.NewGuid().ToString();
            this.App.Queries.SqlDatabase.Insert(appPath.Model(), model);


            XmlDocument doc = new XmlDocument();

            // With no resolver set, external DTDs and entities referenced by the file are not
            // fetched while it loads.
            doc.XmlResolver = null;
            doc.Load(fileInfo.Filename);

            // Restrictions are collected from any depth under the root Model element whose Name is
            // DbFrameworkModel. Types are taken only as direct children of that element.
            XmlNodeList restrictions = doc.SelectNodes("/Model[Name=\"DbFrameworkModel\"]//Restrictions");
            ModelPath modelPath = appPath.Model(Model.Fields.ID, model.ID);
            int count;

            // Restrictions must be processed before types, because field processing throws when a
            // named enumeration is missing from dropdownLookup.
            ProcessRestrictions(modelPath, restrictions);

            count = restrictions.Count;

            count++;

            XmlNodeList types = doc.SelectNodes("/Model[Name=\"DbFrameworkModel\"]/Types");

            
            ProcessTypes(modelPath, types);

            count = types.Count;

            // Links run only after every type is inserted and recorded in typeLookup, so forward
            // references can resolve.
            ProcessFixUps(modelPath);
        }

        /// <summary>
        /// Complex-type links are resolved first and inheritance links second. Both read the
        /// Hashtables filled during ProcessTypes.
        /// </summary>
        private void ProcessFixUps(ModelPath modelPath)
        {
            ProcessFixUps(typeFixUps, true);
            ProcessFixUps(inheritFixUps, false);
        }

        /// <summary>
        /// For each source-path-to-type-name entry, finds the target type's path in typeLookup,
        /// stores a foreign-link value built from that type's name and path on the source record,
        /// then writes back only the changed values.
        /// </summary>
        private void ProcessFixUps(Hashtable lookup, bool isCT)
        {
            foreach (DictionaryEntry de in lookup)
            {
                string src = de.Key.ToString();
                string target = de.Value.ToString();


                if (isCT)
                {
                    FieldDefinition field = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(src);
                    string path = (string)typeLookup[target];

                    // An unresolved name stops the import at that entry. Updates already made by
                    // earlier entries stay in place.
                    if (path == null) throw new ApplicationException("The complex type of " + field.Name + " cannot be resolved");

                    FieldDefinition cp = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(path);

                    field.ComplexType = Schema.MakeForeignLinkField(cp.Name, path);

                    FieldDefinitionPath fldPath = new FieldDefinitionPath();
                    fldPath.SetPath(src);

                    this.App.Queries.SqlDatabase.Update(fldPath, field.GetChanges());
                }
                else
                {
                    FieldDefinitionDerivesFrom field = this.App.Queries.SqlDatabase.SelectSingleFieldDefinitionDerivesFrom(src);
                    string path = (string)typeLookup[target];

                    if (path == null) throw new ApplicationException("The derived type of " + target + " cannot be resolved");

                    FieldDefinition cp = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(path);

                    field.Inherits = Schema.MakeForeignLinkField(cp.Name, path);

                    FieldDefinitionDerivesFromPath fldPath = new FieldDefinitionDerivesFromPath();
                    fldPath.SetPath(src);

                    this.App.Queries.SqlDatabase.Update(fldPath, field.GetChanges());
                }
            }
        }

        /// <summary>
        /// Each top-level type becomes a hidden nested-record field under the model, and its Fields
        /// children become its sub-types.
        /// </summary>
        private void ProcessTypes(ModelPath modelPath, XmlNodeList typeList)
        {
            foreach (XmlNode type in typeList)
            {
                FieldDefinition field = new FieldDefinition(this.App);
                string name = GetString(type, "Name");

                field.Name = name;
                field.Title = GetString(type, "Title");
                field.Description = GetString(type, "Description");
                field.DataType = DataTypes.NestedRecord;
                field.ID = Guid.NewGuid().ToString();
                field.IsHidden = true;

                string fldName = field.Name;
                FieldDefinitionPath path = modelPath.Field(FieldDefinition.Fields.ID, field.ID);

                // The path is registered under the bare type name, which is the key that
                // ComplexType and DerivesFrom values are resolved against.
                typeLookup[fldName] = path.GetPath();

                this.App.Queries.SqlDatabase.Insert(modelPath.Field(), field);
                FieldDefinitionSequence fields = ProcessSubType(false, field.Name, modelPath.Field(FieldDefinition.Fields.ID, field.ID), type.SelectNodes("Fields"));

                // The fields of the type named "Database" are recorded, sorted by Position, as the
                // root list.
                if (GetString(type, "Name") == "Database")
                {
                    fields.Sort(true, FieldDefinition.Fields.Position);

                    foreach (FieldDefinition newField in fields)
                    {
                        this.rootTypes.Add(newField.Name);
                    }
                    this.rootTypeList = fields;
                }

                // DisplayField names a sub-field by Name. That sub-field is reloaded and marked as
                // the title field.
                string displayField = GetString(type, "DisplayField");

                if (!String.IsNullOrEmpty(displayField))
                {
                    FieldDefinition df = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(modelPath.Field(FieldDefinition.Fields.ID, field.ID).SubType(FieldDefinition.Fields.Name, displayField));

                    df.IsTitle = true;
                    this.App.Queries.SqlDatabase.Update(modelPath.Field(FieldDefinition.Fields.ID, field.ID).SubType(FieldDefinition.Fields.ID, df.ID), df.GetChanges());
                }
            }
        }

        /// <summary>
        /// Walks the recorded root names. For each, it follows the root field's ComplexType link to
        /// the type it names, makes that type visible and gives it a position of 1, 1001, 2001 and
        /// so on, in root order.
        /// </summary>
        private void ReworkRootFields(ModelPath modelPath)
        {
            int x = 1;
            foreach (string fldName in this.rootTypes)
            {
                FieldDefinition root = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(modelPath.Field(FieldDefinition.Fields.Name, fldName));
                FieldDefinitionPath path = Schema.GetForeignLinkFieldPath<FieldDefinitionPath>(root.ComplexType);
                FieldDefinition type = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(path);

                type.IsHidden = false;
                type.Position = x;

                this.App.Queries.SqlDatabase.Update(path, type);

                x += 1000;
            }
        }

        /// <summary>
        /// Recursively turns each Fields node into a field under parentType and returns the fields
        /// created at this level. Nested fields are inserted but are not included in the returned
        /// list.
        /// </summary>
        private FieldDefinitionSequence ProcessSubType(bool isRoot, string prefix, FieldDefinitionPath parentType, XmlNodeList subTypes)
        {
            FieldDefinitionSequence list = new FieldDefinitionSequence(this.App);

            foreach (XmlNode subType in subTypes)
            {
                FieldDefinition field = new FieldDefinition(this.App);
                string name = GetString(subType, "Name");

                // Fields named ID are skipped entirely and are never inserted.
                if (name == "ID") continue;

                field.Name = name;
                field.Title = GetString(subType, "Title");
                field.Description = GetString(subType, "Description");
                field.ForeignLink = GetString(subType, "ForeignLink");
                field.IsMandatory = GetBool(subType, "Mandatory");
                field.Position = GetDouble(subType, "Position");
                field.IsUnique = GetBool(subType, "IsUnique");
                field.IsQuickEntry = GetBool(subType, "IsQuickEntry");

                field.ListType = SequenceTypes.SingleItem;
                if (GetBool(subType, "Sequence"))
                {
                    field.ListType = SequenceTypes.ShortList;
                }
                field.IsTitle = GetBool(subType, "IsDisplayField");
                field.GroupTitle = GetString(subType, "GroupTitle");
                field.IsCalculated = GetBool(subType, "IsCalculated");
                // A Restriction must name an enumeration already in dropdownLookup; otherwise the
                // import throws, giving the field and prefix in the message.
                if (!String.IsNullOrEmpty(GetString(subType, "Restriction")))
                {
                    string restrictionText = GetString(subType, "Restriction");
                    DropdownListPath ddPath = this.dropdownLookup[restrictionText] as DropdownListPath;

                    if (ddPath == null)
                    {
                        throw new ApplicationException("The enumerator " + restrictionText + " in " + field.Name + " in " + prefix + " is not defined");
                    }

                    field.DropdownList = Schema.MakeForeignLinkField(GetString(subType, "Restriction"), ddPath.GetPath());
                }

                field.DefaultValue = GetString(subType, "DefaultValue");

                string fieldType = GetString(subType,"FieldType");
                // A field is a nested record when marked Complex or when it has child Fields.
                // Otherwise PrimitiveType chooses its type, and an unrecognised value leaves
                // DataType unset.
                if (fieldType == "Complex" || subType.SelectNodes("Fields").Count > 0)
                {
                    field.DataType = DataTypes.NestedRecord;
                }
                else
                {
                    fieldType = GetString(subType, "PrimitiveType");
                    if (fieldType == "String") field.DataType = DataTypes.ShortString;
                    else if (fieldType == "Number") field.DataType = DataTypes.FloatingNumber;
                    else if (fieldType == "Boolean") field.DataType = DataTypes.Boolean;
                    else if (fieldType == "Date") field.DataType = DataTypes.DateTime;
                    else if (fieldType == "Integer") field.DataType = DataTypes.IntegerNumber;
                }

                string specialField = GetString(subType, "SpecialFieldType");
                bool islongList = false;
                bool isAttachment = false;

                // SpecialFieldType adjusts the type after it is chosen. "Preview" matches this
                // first test and becomes a memo string. LongList and FileAttachment are only noted
                // here and applied further down.
                if (specialField == "IsFreeFormText" || specialField == "Preview")
                {
                    field.DataType = DataTypes.MemoString;
                }
                else if (specialField == "Internal")
                {
                    field.IsHidden = true;
                }
                else if (specialField == "LongList")
                {
                    islongList = true;
                }
                else if (specialField == "FileAttachment")
                {
                    isAttachment = true;
                }
                else if (specialField == "Preview")
                {
                    FieldDefinitionFlags flag = new FieldDefinitionFlags(this.App);
                    flag.FlagType = FlagTypes.PreviewField;
                    if (field.Flags == null) field.Flags = new FieldDefinitionFlagsSequence(this.App);
                    field.Flags.Add(flag);
                }
                else if (specialField == "Counter")
                {
                    field.DataType = DataTypes.Counter;
                }
                // When isRoot is true, the field is hidden whatever its special type.
                if (isRoot) field.IsHidden = true;

                bool isDefaultSortKey = GetBool(subType, "IsDefaultSortKey");
            
                // A default sort key sorts dates newest first (descending) and every other type
                // ascending.
                if (isDefaultSortKey)
                {
                    if (field.DataType == DataTypes.DateTime)
                    {
                        field.DefaultSortKey = SortType.Descending;
                    }
                    else
                    {
                        field.DefaultSortKey = SortType.Ascending;
                    }
                }

                // The GUID is assigned before the path is built, because the path, the fix-up keys
                // and the verification read all use this ID.
                field.ID = Guid.NewGuid().ToString();
                string nextPrefix = prefix + field.Name;
                FieldDefinitionPath path = parentType.SubType(FieldDefinition.Fields.ID, field.ID);

                field.VisibleCondition = GetString(subType, "VisibleIf");

                // Inheritance is stored as a DerivesFrom record with an empty Inherits value. Its
                // path is queued in inheritFixUps so that the named type can be linked later.
                if (!String.IsNullOrEmpty(GetString(subType, "DerivesFrom")))
                {
                    string derivedFrom = GetString(subType, "DerivesFrom");

                    field.DerivesFrom = new FieldDefinitionDerivesFromSequence(this.App);
                    FieldDefinitionDerivesFrom df = new FieldDefinitionDerivesFrom(this.App);
                    df.ID=  Guid.NewGuid().ToString();
                    df.Inherits = "";
                    this.inheritFixUps[path.DerivesFrom(FieldDefinitionDerivesFrom.Fields.ID, df.ID).GetPath()] = derivedFrom;
                    field.DerivesFrom.Add(df);
                }

                if (GetBool(subType, "TriggersInLineChange"))
                {
                    FieldDefinitionFlags flag = new FieldDefinitionFlags(this.App); 
                    flag.FlagType = FlagTypes.TriggersInLineChange;
                    if (field.Flags == null) field.Flags = new FieldDefinitionFlagsSequence(this.App);
                    field.Flags.Add(flag);
                }

                // These are applied last, so they override the list type and data type set
                // earlier.
                if (islongList)
                {
                    field.ListType = SequenceTypes.LongList;
                }
                if (isAttachment)
                {
                    field.DataType = DataTypes.File;
                }

                // A deep insert also stores the field's child records, such as flags and
                // DerivesFrom entries.
                UpdateDetails deep = new UpdateDetails();

                deep.IsDeep = true;

                this.App.Queries.SqlDatabase.Insert(parentType.SubType(), field, deep);

                // The field is read back by its path, and a missing row aborts the import.
                FieldDefinition check = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(path);

                if (check == null)
                {
                    throw new ApplicationException("Insert failed");
                }

                // The key is prefix plus name, so nested types can be found by their concatenated
                // name.
                this.typeLookup[nextPrefix] = path.GetPath();

                if (!String.IsNullOrEmpty(GetString(subType, "ComplexType")))
                {
                    this.typeFixUps[path.GetPath()] = GetString(subType, "ComplexType");
                }
                // Children are processed after the parent is inserted, so their paths point under
                // an existing parent row.
                if (subType.SelectNodes("Fields").Count > 0)
                {
                    ProcessSubType(false, nextPrefix, path, subType.SelectNodes("Fields"));
                }
                list.Add(field);
            }
            return list;
        }
    }
}
