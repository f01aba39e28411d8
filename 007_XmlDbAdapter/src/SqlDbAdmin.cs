using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Data;
using System.Collections.Generic;
using ZenriNex;
using System.IO;
using Radeo.Utilities;
#if UNITTEST
#else
#endif
using MongoDB.Bson;
using System.Text;
using System.Data.SqlClient;
using System.Drawing;
using AppSharp.XAML;
using Utility = Radeo.Utilities.Utility;

namespace XmlDbAdapter
{
	[Serializable]
  public class SqlDbAdmin : UserControl, ICeliumClient, ISupportsUserSettings
	{
		public string DbName = "";
		public bool TrustedConnection = true;
		public string UserName = "";
		public BaseSqlAdapter Adapter;
		public string Server;
		public string Password;
		[ObjectSource(typeof(Schema), null)]
    public string SchemaReference;
    public string TablePrefix;
    public int MaxFieldTypeSize = 50;
    public const string ForeignTableLinkFieldSuffix = "__RecID";
    public const string BlobFieldSuffix = "__BLOB";
    public const int UpgradeCommandTimeout = 240;
    private const string sqlServerSets = "SET ARITHABORT ON\r\n";

    [PropertyNonSerialized]
    public object UserSettings
    {
      get
      {
        if (userSettings == null) userSettings = new SqlAdapterUserSettings();
        return userSettings;
      }
      set
      {
        userSettings = (SqlAdapterUserSettings)value;
      }
    }

    private SqlAdapterUserSettings userSettings = new SqlAdapterUserSettings();

    [PropertyNonSerialized]
    public Type UserSettingsType
    {
      get
      {
        return typeof(SqlAdapterUserSettings);
      }
    }



		private IContainer components;

    private Button CreateDbButton;
    private Button DownloadDbButton;
    private Button UploadDatabaseButton;
    private Button DeleteAllButton;
    private CheckBox createDbCheck;
    private CheckBox recreateDbCheck;
    private CheckBox deleteTablesCheck;
    private Button UpgradeDbButton;
    private TextBox SqlOutputTextBox;
    private CheckBox deleteAllTables;
    private IQueryEngineHost host;
    private bool doneUpgrade;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
      this.CreateDbButton = new System.Windows.Forms.Button();
      this.DownloadDbButton = new System.Windows.Forms.Button();
      this.UploadDatabaseButton = new System.Windows.Forms.Button();
      this.DeleteAllButton = new System.Windows.Forms.Button();
      this.createDbCheck = new System.Windows.Forms.CheckBox();
      this.recreateDbCheck = new System.Windows.Forms.CheckBox();
      this.deleteTablesCheck = new System.Windows.Forms.CheckBox();
      this.UpgradeDbButton = new System.Windows.Forms.Button();
      this.SqlOutputTextBox = new System.Windows.Forms.TextBox();
      this.deleteAllTables = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // CreateDbButton
      // 
      this.CreateDbButton.Location = new System.Drawing.Point(8, 8);
      this.CreateDbButton.Name = "CreateDbButton";
      this.CreateDbButton.Size = new System.Drawing.Size(128, 32);
      this.CreateDbButton.TabIndex = 0;
      this.CreateDbButton.Text = "Create Database";
      this.CreateDbButton.UseVisualStyleBackColor = true;
      this.CreateDbButton.Click += new System.EventHandler(this.CreateDbButton_Click);
      // 
      // DownloadDbButton
      // 
      this.DownloadDbButton.Location = new System.Drawing.Point(8, 56);
      this.DownloadDbButton.Name = "DownloadDbButton";
      this.DownloadDbButton.Size = new System.Drawing.Size(128, 32);
      this.DownloadDbButton.TabIndex = 0;
      this.DownloadDbButton.Text = "Download Database";
      this.DownloadDbButton.UseVisualStyleBackColor = true;
      this.DownloadDbButton.Click += new System.EventHandler(this.DownloadDbButton_Click);
      // 
      // UploadDatabaseButton
      // 
      this.UploadDatabaseButton.Location = new System.Drawing.Point(8, 104);
      this.UploadDatabaseButton.Name = "UploadDatabaseButton";
      this.UploadDatabaseButton.Size = new System.Drawing.Size(128, 32);
      this.UploadDatabaseButton.TabIndex = 0;
      this.UploadDatabaseButton.Text = "Upload Database";
      this.UploadDatabaseButton.UseVisualStyleBackColor = true;
      this.UploadDatabaseButton.Click += new System.EventHandler(this.UploadDatabaseButton_Click);
      // 
      // DeleteAllButton
      // 
      this.DeleteAllButton.Location = new System.Drawing.Point(8, 160);
      this.DeleteAllButton.Name = "DeleteAllButton";
      this.DeleteAllButton.Size = new System.Drawing.Size(128, 32);
      this.DeleteAllButton.TabIndex = 0;
      this.DeleteAllButton.Text = "Delete All";
      this.DeleteAllButton.UseVisualStyleBackColor = true;
      this.DeleteAllButton.Click += new System.EventHandler(this.DeleteAllButton_Click);
      // 
      // createDbCheck
      // 
      this.createDbCheck.AutoSize = true;
      this.createDbCheck.Location = new System.Drawing.Point(144, 8);
      this.createDbCheck.Name = "createDbCheck";
      this.createDbCheck.Size = new System.Drawing.Size(106, 17);
      this.createDbCheck.TabIndex = 1;
      this.createDbCheck.Text = "Create Database";
      this.createDbCheck.UseVisualStyleBackColor = true;
      // 
      // recreateDbCheck
      // 
      this.recreateDbCheck.AutoSize = true;
      this.recreateDbCheck.Location = new System.Drawing.Point(144, 32);
      this.recreateDbCheck.Name = "recreateDbCheck";
      this.recreateDbCheck.Size = new System.Drawing.Size(120, 17);
      this.recreateDbCheck.TabIndex = 1;
      this.recreateDbCheck.Text = "Drop Database First";
      this.recreateDbCheck.UseVisualStyleBackColor = true;
      // 
      // deleteTablesCheck
      // 
      this.deleteTablesCheck.AutoSize = true;
      this.deleteTablesCheck.Checked = true;
      this.deleteTablesCheck.CheckState = System.Windows.Forms.CheckState.Checked;
      this.deleteTablesCheck.Location = new System.Drawing.Point(144, 56);
      this.deleteTablesCheck.Name = "deleteTablesCheck";
      this.deleteTablesCheck.Size = new System.Drawing.Size(92, 17);
      this.deleteTablesCheck.TabIndex = 1;
      this.deleteTablesCheck.Text = "Delete Tables";
      this.deleteTablesCheck.UseVisualStyleBackColor = true;
      // 
      // UpgradeDbButton
      // 
      this.UpgradeDbButton.Location = new System.Drawing.Point(8, 216);
      this.UpgradeDbButton.Name = "UpgradeDbButton";
      this.UpgradeDbButton.Size = new System.Drawing.Size(128, 32);
      this.UpgradeDbButton.TabIndex = 0;
      this.UpgradeDbButton.Text = "Apply Upgrade";
      this.UpgradeDbButton.UseVisualStyleBackColor = true;
      this.UpgradeDbButton.Click += new System.EventHandler(this.UpgradeDbButton_Click);
      // 
      // SqlOutputTextBox
      // 
      this.SqlOutputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.SqlOutputTextBox.Location = new System.Drawing.Point(144, 80);
      this.SqlOutputTextBox.Multiline = true;
      this.SqlOutputTextBox.Name = "SqlOutputTextBox";
      this.SqlOutputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.SqlOutputTextBox.Size = new System.Drawing.Size(584, 336);
      this.SqlOutputTextBox.TabIndex = 2;
      // 
      // deleteAllTables
      // 
      this.deleteAllTables.AutoSize = true;
      this.deleteAllTables.Location = new System.Drawing.Point(272, 56);
      this.deleteAllTables.Name = "deleteAllTables";
      this.deleteAllTables.Size = new System.Drawing.Size(106, 17);
      this.deleteAllTables.TabIndex = 1;
      this.deleteAllTables.Text = "Delete All Tables";
      this.deleteAllTables.UseVisualStyleBackColor = true;
      // 
      // SqlDbAdmin
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.SqlOutputTextBox);
      this.Controls.Add(this.deleteAllTables);
      this.Controls.Add(this.deleteTablesCheck);
      this.Controls.Add(this.recreateDbCheck);
      this.Controls.Add(this.createDbCheck);
      this.Controls.Add(this.UploadDatabaseButton);
      this.Controls.Add(this.DownloadDbButton);
      this.Controls.Add(this.UpgradeDbButton);
      this.Controls.Add(this.DeleteAllButton);
      this.Controls.Add(this.CreateDbButton);
      this.Name = "SqlDbAdmin";
      this.Size = new System.Drawing.Size(731, 422);
      this.Load += new System.EventHandler(this.SqlDbAdmin_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

		}

    public SqlDbAdmin()
		{
			InitializeComponent();      
		}

		private void SqlDbAdmin_Load(object sender, EventArgs e)
		{

		}

    public void OnLoadComplete(IQueryEngineHost ws)
    {
      host = ws;

      if (TablePrefix == null) TablePrefix = "";
    }

    private void AddSql(StringBuilder str, string sql)
    {
      if (sql != null) str.Append(sql + "\r\n\r\n");
    }

    private void RunSql(IDbConnection conn, IDbTransaction txn, Hashtable prams, string sql)
    {
      string delim = "\r\nGO\r\n";

      if (Adapter.GetSupportedFeatures().SupportsBatchedQueries == false)
        delim = "\r\n";

      foreach (string pp in sql.Split(new string[] { delim}, StringSplitOptions.RemoveEmptyEntries))
      {
        if (Adapter.GetSupportedFeatures().SupportsBatchedQueries ||  (pp != "" && pp != "GO"))
        {
          try
          {
            string setInfo = sqlServerSets;
            if (!Adapter.GetSupportedFeatures().SupportsArithAbort)
              setInfo = "";

            IDbCommand cmd = Adapter.CreateCommand(setInfo + pp, conn);
            if (Adapter.GetSupportedFeatures().SupportsTimeout)
              cmd.CommandTimeout = UpgradeCommandTimeout;
            cmd.Parameters.Clear();
            foreach (DictionaryEntry de in prams)
            {
              IDbDataParameter par = cmd.CreateParameter();
              par.ParameterName = de.Key.ToString();
              par.Value = de.Value;
              cmd.Parameters.Add(par);
            }
            cmd.Transaction = txn;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
          }
          catch (Exception ex)
          {
            host.ReportError(this, "RunSql", "Error Running SQL", ex.Message + ": '" + pp + "'", ex.ToString(), true, null);
            throw ;
          }
        }
      }
    }

    private string IgnoreFKErrors(string table, string cn, string cmd)
    {
      if (Adapter.GetSupportedFeatures().SupportsSqlVariables)
        return "IF EXISTS (SELECT * FROM sys.foreign_keys " +
         " WHERE object_id = OBJECT_ID(N'dbo." + cn + "') AND parent_object_id = OBJECT_ID(N'dbo." + table + "')) " + cmd;

      return cmd;
    }

    internal void ApplyUpgrade(IDbConnection conn, DatabaseDef ddef)
    {
      int paramCount = 1;
      Hashtable paramList = new Hashtable();
      StringBuilder sq = new StringBuilder();

      IDbCommand cmd = Adapter.CreateCommand("", conn);
      if (Adapter.GetSupportedFeatures().SupportsTimeout)
        cmd.CommandTimeout = UpgradeCommandTimeout;
      IDbTransaction txn = conn.BeginTransaction();
      try
      {
        // Drop loop breakers
        if (Adapter.GetSupportedFeatures().SupportsForeignKeys)
        {
          foreach (TableDef table in ddef.Tables)
          {
            if (table.State == ChangeStatus.Update || table.State == ChangeStatus.Delete)
            {
              foreach (TableDef.ConstraintDef con in table.Constraints.ContraintFilterForeignKeys(true))
              {
                if (con.State == ChangeStatus.Update || con.State == ChangeStatus.Delete) AddSql(sq, IgnoreFKErrors(table.Name, con.Name, "ALTER TABLE [" + table.Name + "] DROP CONSTRAINT [" + con.Name + "]"));
              }
            }
          }
        }

        // Drop indices
        foreach (TableDef table in ddef.Tables)
        {
          if (table.State == ChangeStatus.Update || table.State == ChangeStatus.Delete)
          {
            foreach (TableDef.IndexDef index in table.Indices)
            {
              if (index.State == ChangeStatus.Update || index.State == ChangeStatus.Delete)
              {
                if (index.OldItem != null && ((TableDef.IndexDef)index.OldItem).Fields.Count == 0)
                {
                  // Sql server does not support indexing some fields!?
                }
                else
                {
                  if (index.Name != GetTableName("IDX_PRIMARY"))
                  {
                    if (Adapter.GetSupportedFeatures().SupportsSqlVariables)
                      AddSql(sq, string.Format("IF EXISTS (SELECT * FROM sysindexes WHERE id = OBJECT_ID('{0}') AND name = '{1}') DROP INDEX {2}", table.Name, index.Name, " [" + table.Name + "].[" + index.Name + "]"));
                    else
                      AddSql(sq, string.Format("DROP INDEX {0}", "[" + table.Name + "].[" + index.Name + "]"));
                  }
                }
              }
            }
          }
        }

        // Drop constraints
        foreach (TableDef table in ddef.Tables)
        {
          if (table.State == ChangeStatus.Update || table.State == ChangeStatus.Delete)
          {
            foreach (TableDef.ConstraintDef con in table.Constraints.ContraintFilterForeignKeys(false))
            {
              if (con.State == ChangeStatus.Update || con.State == ChangeStatus.Delete) AddSql(sq, IgnoreFKErrors(table.Name, con.Name, "ALTER TABLE [" + table.Name + "] DROP CONSTRAINT [" + con.Name + "]"));
            }
          }
        }

        // Drop primary indices (after their constraints)
        foreach (TableDef table in ddef.Tables)
        {
          if (table.State == ChangeStatus.Update || table.State == ChangeStatus.Delete)
          {
            foreach (TableDef.IndexDef index in table.Indices)
            {
              if (index.State == ChangeStatus.Update || index.State == ChangeStatus.Delete)
              {
                if (index.OldItem != null && ((TableDef.IndexDef)index.OldItem).Fields.Count == 0)
                {
                  // Sql server does not support indexing some fields!?
                }
                else
                {
                  if (index.Name == GetTableName("IDX_PRIMARY"))
                  {
                    if (Adapter.GetSupportedFeatures().SupportsSqlVariables)
                      AddSql(sq, string.Format("IF EXISTS (SELECT * FROM sysindexes WHERE id = OBJECT_ID('{0}') AND name = '{1}') DROP INDEX {2}", table.Name, index.Name, " [" + table.Name + "].[" + index.Name + "]"));
                    else
                      AddSql(sq, string.Format("DROP INDEX {0}", "[" + table.Name + "].[" + index.Name + "]"));
                  }
                }
              }
            }
          }
        }

        // Delete tables
        foreach (TableDef table in ddef.Tables)
        {
          if (table.State == ChangeStatus.Delete)
          {
            AddSql(sq, "DROP TABLE [" + table.Name + "]");
            continue;
          }
        }

        // Delete columns (dependencies)
        sq.Append("\r\nGO\r\n");
        foreach (TableDef table in ddef.Tables)
        {
          if (table.Strategy == TableDef.StrategyType.Alter)
          {
            foreach (TableDef.FieldDef field in table.Fields)
            {
              if (field.State == ChangeStatus.Delete && field.Calculation != null)
              {
                 AddSql(sq, "ALTER TABLE [" + table.Name + "] DROP COLUMN [" + field.Name + "]");
              }
            }

            foreach (TableDef.FieldDef field in table.Fields)
            {
              if (field.State == ChangeStatus.Delete && field.Calculation == null)
              {
                if (field.Name.StartsWith("Parent_"))
                {
                  // When syncing data, we occaisionally get rid of data that is 
                  // no longer in the schema.  To make this work we delete the rows
                  // that still use obsolete parent fields before dropping them.  This keeps
                  // the primary key and foreign key links from bombing.

                  AddSql(sq, "DELETE FROM [" + table.Name + "] WHERE [" + field.Name + "] IS NOT NULL");
                }

                AddSql(sq, "ALTER TABLE [" + table.Name + "] DROP COLUMN [" + field.Name + "]");
              }
            }
          }
        }

        // Update columns
        foreach (TableDef table in ddef.Tables)
        {
          if (table.Strategy == TableDef.StrategyType.Alter && table.State != ChangeStatus.Add && table.State != ChangeStatus.Delete)
          {
            bool runSql = false;
            string comSql = "";
            foreach (TableDef.FieldDef field in table.Fields.Filter(ChangeStatus.Add))
            {
              comSql += "ALTER TABLE [" + table.Name + "] ";
              comSql += "ADD " + field.GetSqlText(this, ref paramCount, paramList, table);
              comSql += "\r\nGO\r\n";
              runSql = true;
            }
            foreach (TableDef.FieldDef field in table.Fields.Filter(ChangeStatus.Update))
            {
              comSql += "ALTER TABLE [" + table.Name + "] ";
              comSql += "ALTER COLUMN " + field.GetSqlText(this, ref paramCount, paramList, table);
              comSql += "\r\n";
              runSql = true;
            }

            if (runSql) AddSql(sq, comSql);
          }
        }

        // Create schema
        foreach (TableDef table in ddef.Tables)
        {
          if (table.Strategy == TableDef.StrategyType.SelectInto)
          {
            if (table.State == ChangeStatus.Update)
            {
              var sql = "CREATE TABLE [tmp_" + table.Name + "] (";
              foreach (TableDef.FieldDef field in table.Fields)
              {
                if (field.State != ChangeStatus.Delete)
                  sql += field.GetSqlText(this, ref paramCount, paramList, table) + ",";
              }
              sql = sql.Substring(0, sql.Length - 1) + ")";
              AddSql(sq, sql);

              TableDef.IndexDef uniqueIndex = null;

              if (table.Name != GetTableName("_CelSystem") && table.Name != GetTableName("_SessionInfo"))
              {
                AddSql(sq, "set identity_insert [tmp_" + table.Name + "] on");

                sql = "";
                foreach (TableDef.IndexDef index in table.Indices)
                {
                  if (index.Unique && index.State != ChangeStatus.Delete) uniqueIndex = index;
                }

                foreach (TableDef.FieldDef field in table.Fields)
                {
                  if (string.IsNullOrEmpty(field.Calculation))
                  {
                    if (field.State == ChangeStatus.Same || field.TryToCopyOver) sql += "[" + field.Name + "], ";
                  }
                }

                if (sql != "")
                  sql = sql.Substring(0, sql.Length - 2);
                else
                  throw new ApplicationException("Cannot select into from an empty table");

                AddSql(sq, "insert into [tmp_" + table.Name + "] (" + sql + ") select " + sql + " from [" + table.Name + "] ");
                AddSql(sq, "set identity_insert [tmp_" + table.Name + "] off");
              }

              AddSql(sq, "drop table [" + table.Name + "]");
              AddSql(sq, "exec sp_rename 'tmp_" + table.Name + "', '" + table.Name + "'");


              // Sql Server 2005 appears to have disallowed creation of a unique index over a field that
              // contains duplicate entries.  To get around this issue, we go through and make sure that
              // each table that will have a unique index does not have such defects.  This is caused
              // by the combination of casting from NTEXT and the lack of a primary key on the imported
              // table.
              CheckForUniqueIndexDups(sq, table, uniqueIndex);
            }
            else if (table.State == ChangeStatus.Add)
            {
              string sql = "CREATE TABLE [" + table.Name + "] (";
              foreach (TableDef.FieldDef field in table.Fields)
              {
                sql += field.GetSqlText(this, ref paramCount, paramList, table) + ",";
              }
              sql = sql.Substring(0, sql.Length - 1) + ")";
              AddSql(sq, sql);

              AddSql(sq, Adapter.SetUpTable(table));

            }
          }
        }

        // create indices
        foreach (TableDef table in ddef.Tables)
        {
          if (table.State != ChangeStatus.Delete)
          {
            foreach (TableDef.IndexDef index in table.Indices)
            {
              if (index.State == ChangeStatus.Add || index.State == ChangeStatus.Update)
              {
                if (index.Fields.Count > 0)
                {
                  string clustered = "";
                  if (Adapter.GetSupportedFeatures().SupportsClusteredIndexes)
                    clustered  = (index.Clustered && table.State == ChangeStatus.Add) ? "CLUSTERED " : "NONCLUSTERED ";

                  string sql = "CREATE " + (index.Unique ? " UNIQUE " : "") + clustered + " INDEX " + index.Name + " " + index.GetSqlText(table);
                  AddSql(sq, sql);
                }
              }
            }
          }
        }

        // create non-foreign key contraints next, as foreign key constraints reference them, and we cannot
        // have a foreign key constraint restricting matching of non-primary columns
        AddSql(sq, "\r\nGO\r\n");

        foreach (TableDef table in ddef.Tables)
        {
          if (table.State != ChangeStatus.Delete)
          {
            foreach (TableDef.ConstraintDef con in table.Constraints.ContraintFilterForeignKeys(false))
            {
              if (con.State == ChangeStatus.Add || con.State == ChangeStatus.Update) AddSql(sq, "ALTER TABLE [" + table.Name + "] ADD CONSTRAINT " + con.GetSqlText(table));
            }
          }
        }

        // foreign key constraints
        if (Adapter.GetSupportedFeatures().SupportsForeignKeys)
        {
          foreach (TableDef table in ddef.Tables)
          {
            if (table.State != ChangeStatus.Delete)
            {
              foreach (TableDef.ConstraintDef con in table.Constraints.ContraintFilterForeignKeys(true))
              {
                if (con.State == ChangeStatus.Add || con.State == ChangeStatus.Update) AddSql(sq, "ALTER TABLE [" + table.Name + "] WITH NOCHECK ADD CONSTRAINT " + con.GetSqlText(table));
              }
            }
          }

          // Switch off checking for constraints that are not enabled
          foreach (TableDef table in ddef.Tables)
          {
            if (table.State != ChangeStatus.Delete)
            {
              foreach (TableDef.ConstraintDef con in table.Constraints)
              {
                if (con.State == ChangeStatus.Add || con.State == ChangeStatus.Update)
                {
                  if (con.Enabled == false)
                    AddSql(sq, "ALTER TABLE [" + table.Name + "] NOCHECK CONSTRAINT [" + con.Name + "]");
                }
              }
            }
          }
        }

        RunSql(conn, txn, paramList, sq.ToString());

        sq = new StringBuilder();

        cmd.Dispose();
        cmd = Adapter.CreateCommand("", conn);
        if (Adapter.GetSupportedFeatures().SupportsTimeout)
          cmd.CommandTimeout = UpgradeCommandTimeout;

        // Import default contents 
        foreach (TableDef table in ddef.Tables)
        {
          if (table.State == ChangeStatus.Add || table.State == ChangeStatus.Update)
          {
            if (table.DefaultContents != null)
            {
              AddSql(sq, "DELETE FROM [" + table.Name + "]");
              foreach (Hashtable tab in table.DefaultContents)
              {
                string sql = "INSERT INTO [" + table.Name + "] (";
                string fn = "";
                string fv = "";

                foreach (DictionaryEntry de in tab)
                {
                  fn += de.Key.ToString() + ",";
                  fv += AddParam(ref paramCount, paramList, de.Value) + ",";
                }

                fn = fn.Substring(0, fn.Length - 1);
                fv = fv.Substring(0, fv.Length - 1);
                sql += fn + ") VALUES (" + fv + ")\r\n";
                AddSql(sq, sql);
              }
            }
          }
        }

        RunSql(conn, txn, paramList, sq.ToString());

        txn.Commit();
      }
      catch
      {
        txn.Rollback();
        throw;
      }
    }

    private void CheckForUniqueIndexDups(StringBuilder output, TableDef tdef, TableDef.IndexDef uniqueIndex)
    {
      if (uniqueIndex != null && uniqueIndex.State != ChangeStatus.Delete)
      {
        string fields = "";
        foreach (SortColumn col in uniqueIndex.Fields) fields += "[" + col.ColumnID + "],";
        fields = fields.Trim(new char[] { ',' });

        AddSql(output, "\r\nGO\r\n");
        AddSql(output, "delete from [" + tdef.Name + "] where not _RecID in (select min(_RecID) from [" + tdef.Name + "] group by " + fields + ")");
      }
    }

    private string AddParam(ref int paramCount, Hashtable coll, object val)
    {
      if (val == null) val = System.DBNull.Value;

      paramCount++;

      string pName = "P" + paramCount.ToString();

      coll.Add(pName, val);

      return "@" + pName;
    }

    private void DeleteAllButton_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(this, "Delete ALL records from the database?", "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
      {
        if (MessageBox.Show(this, "Please CONFIRM the DELETE ALL action", "Confirm Delete AGAIN", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          BaseSqlAdapter db = GetSqlAdapter<SqlAdapter>();
          db.StartSession().DeleteAction.ExecuteDelete(db.Config.GetDatabaseSchema(host).Root.Name, "/", new string[] {}, false, null);

          Schema schema = host.Resolve(SchemaReference) as Schema;
          XmlFileDb fdb = GetFileDb(schema);
          db.InsertDeep(CPathExpression.Compile("/"), fdb);

          db.Dispose();
        }
      }
    }

    #region Parent table finder

    private List<Schema.ElementField> FindTableReferences(Schema.ComplexType ctypeToFind)
    {
      List<Schema.ElementField> list = new List<Schema.ElementField>();

      FindTableReferences(list, ctypeToFind.OwnerSchema, ctypeToFind);

      return list;
    }

    private void FindTableReferences(List<Schema.ElementField> list, Schema schema, Schema.ComplexType ctypeToFind)
    {
      foreach (Schema.ComplexType ctype in schema.ElementDefinitions.Values)
      {
        foreach (Schema.ElementField field in ctype.Fields.Values)
        {
          if (field.IsTypePrimitive == false && field.ComplexType == ctypeToFind.Name)
          {
            if (list.Contains(field) == false) list.Add(field);
          }
        }
      }
    }

    private void FindTableParents(List<string> list, Schema.ComplexType ctypeToFind)
    {
      FindTableParents(list, "", ctypeToFind.OwnerSchema.Root, ctypeToFind);
    }

    private void FindTableParents(List<string> list, string path, Schema.ComplexType ctype, Schema.ComplexType ctypeToFind)
    {
      // Stop if over the DB Field limit
      if (path.Length > 2000) return;

      foreach (Schema.ElementField field in ctype.Fields.Values)
      {
        if (field.IsTypePrimitive == false)
        {
          bool br = false;
          if (path.Contains("/" + field.Name + "/")) br = true;

          if (field.ComplexType == ctypeToFind.Name)
          {
            list.Add(path + "/" + field.Name);
          }

          if (br == false)
          {
            // field can only have a parent of its value is superType
            if (field.ComplexType != field.Parent.Name)
            {
              Schema.ComplexType newCType = ctype.OwnerSchema.FindElement(field.ComplexType) ;
              if (newCType == null) throw new ApplicationException("The complex type of field " + field.Name + " in " + ctype.Name + " is of type " + field.ComplexType + " which cannot be found");

              FindTableParents(list, path + "/" + field.Name, newCType, ctypeToFind);
            }
          }
        }
      }
    }

    #endregion

    private class FKeyInfo
    {
      public Schema.ComplexType CType;
      public string Field;
      public string ForeignTable;
    }

    private void AddForeignKey(List<FKeyInfo> fkeys, Schema.ComplexType ctype, string fieldName, string foreignTable)
    {
      FKeyInfo newKInfo = new FKeyInfo();
      newKInfo.CType = ctype;
      newKInfo.Field = fieldName;
      newKInfo.ForeignTable = foreignTable;

      fkeys.Add(newKInfo);
    }

    private void ConstructPathsByField(Hashtable pathsByField, string parentPath, Schema.ComplexType ctype, Hashtable pathsByFieldByPath, Schema dbSchema, string dbSchemaRoot)
    {
      List<string> parents = new List<string>();

      Hashtable thisPathsByField = pathsByField;

      FindTableParents(parents, ctype);

      Hashtable vars = new Hashtable();

      foreach (Schema.ElementField field in ctype.Fields.Values)
      {
        try
        {
          if (field.IsTypePrimitive == true && string.IsNullOrEmpty(field.ForeignLink) == false)
          {
            Schema sch = ctype.OwnerSchema;
            string root = ctype.OwnerSchema.Root.Name;
            string flink = field.ForeignLink ;

            if (flink.StartsWith("$db"))
            {
              flink = flink.Substring("$db".Length);
              sch = dbSchema;
              root = dbSchemaRoot;
            }

            if (flink.Contains("$")) continue;

            CPathExpression foreignTable;
            Schema.ComplexType linkedType;

            if (flink.Contains("..")) // relative links are resolved against the parent path first
            {
              // resolve ancestor paths.
              CPathExpression cp = CPathExpression.Compile(parentPath);
              while (flink.StartsWith("../"))
              {
                if (cp.Path.Length == 0) throw new ApplicationException("The field '" + field.Name + "' in type '" + ctype.Name + "' has a relative foreign link path, but this is not allowed because the type is not part of the main data model");

                cp.RemoveLastPathItem();
                flink = flink.Substring(3);
              }
              flink = cp + "/" + flink;
              foreignTable = CPathExpression.Compile(flink);
            }
            else
            {
              try
              {
                field.GetForeignLinkTable(null, null, parents.Count == 0 ? "/" : parents[0], vars, null, null, out foreignTable, out linkedType, sch, root, null, true, null);
              }
              catch (Exception ex)
              {
                host.DebugTrace("SqlDbAdmin", "Error parsing foreign link " + ex.Message + "\r\n" + ex.ToString());
                foreignTable = null;
              }
            }

            if (foreignTable != null)
            {
              thisPathsByField[field.Name] = Schema.MakeForeignLinkField("", foreignTable.ToString(false));
            }
          }
        }
        catch (Exception ex)
        {
          host.ReportError(this, "Construct Paths by Field", "Error Processing Field", "Unable to process the foreign link for field " + field.Name + " of " + field.Parent.Name + ": " + ex.Message, true, null);
        }
      }
    }

    private void AddWarning(List<string> list, string action, Exception ex)
    {
    }

    private string GetTableName(string table)
    {
      return TablePrefix + table;
    }

    internal DatabaseDef SchemaToDatabaseDef(Schema schema, bool forceCreateDateToNow)
    {
      DatabaseDef db = new DatabaseDef();

      db.Owner = this;
      if (schema.Root != null) db.RootTable = schema.Root.Name;

      foreach (Schema.RestrictionDef rest in schema.RestrictionDefinitions.Values)
      {
        TableDef tab = new TableDef();

        tab.Name = GetTableName("Enum_" + rest.ID);
        tab.Fields.Add(new TableDef.FieldDef("EntryID", "nvarchar(255)", false, typeof(string), null));
        tab.Fields.Add(new TableDef.FieldDef("Title", "ntext", true, typeof(string), null));
        tab.Fields.Add(new TableDef.FieldDef("Position", "int", true, typeof(int), null));
        tab.Indices.Add(new TableDef.IndexDef(GetTableName("IDX_PRIMARY"), false, "EntryID", true));
        tab.Indices.Add(new TableDef.IndexDef(GetTableName("IDX_SORT"), false, "Position", true));
        tab.DefaultContents = new List<Hashtable>();

        foreach (Schema.EnumeratorDef de in rest.Enumeration)
        {
          Hashtable cols = new Hashtable();
          cols["EntryID"] = de.ID;
          cols["Title"] = Utility.ToString(de.Title);
          cols["Position"] = de.SortValue;
          tab.DefaultContents.Add(cols);
        }

        db.Tables.Add(tab);
      }

      Hashtable pathsByFieldByPath = new Hashtable();

      foreach (Schema.ComplexType ctype in schema.ElementDefinitions.Values)
      {
        List<string> parents = new List<string>();

        FindTableParents(parents, ctype);

        TableDef table = new TableDef();
        table.OrgCType = ctype;

        table.Name = GetTableName(ctype.Name);

        Hashtable pathsByField = new Hashtable();
        #region Build Fields

        foreach (Schema.ElementField field in ctype.GetSortedFields())
        {
          if (field.IsTypePrimitive)
          {
            string t = BaseSqlAdapter.ClrToSqlType(field.PrimitiveDataType);
            if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.RichText || field.SpecialField == Schema.ElementField.SpecialFieldOptions.PlainText || field.SpecialField == Schema.ElementField.SpecialFieldOptions.Tags) t = "ntext";
            if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.Security || field.SpecialField == Schema.ElementField.SpecialFieldOptions.User) t = "nvarchar(255)";
            if (string.IsNullOrEmpty(field.ForeignLink) == false) t = "nvarchar(1024)";

            TableDef.FieldDef newCol = new TableDef.FieldDef();
            newCol.Name = field.Name;
            newCol.Type = t;
            newCol.OriginalType = field.PrimitiveDataType;
            newCol.OriginalField = field;
            newCol.IsNullable = true;
            table.Fields.Add(newCol);
          }
          else
          {
            if (field.Name.Length > MaxFieldTypeSize && MaxFieldTypeSize != 32)
            {
              throw new ApplicationException("The field '" + field.Name + "' in " + ctype.Name + " has a name that is too large. Type names must be less than " + MaxFieldTypeSize.ToString() + " characters.");
            }
          }

          if (string.IsNullOrEmpty(field.ForeignLink) == false)
          {
            string parentPath = null;
            if (parents.Count > 0)
              parentPath = parents[0];
            else
              parentPath = "/";

            ConstructPathsByField(pathsByField, parentPath, field.Parent, pathsByFieldByPath, ctype.OwnerSchema, ctype.OwnerSchema.Root.Name);
            pathsByFieldByPath[parentPath] = pathsByField;

            Schema.ComplexType linkedType;
            CPathExpression foreignTable;

            try
            {
              field.GetForeignLinkTable(null, null, parentPath, pathsByField, null, null, out foreignTable, out linkedType, schema, schema.Root.Name, null, true, null);
            }
            catch (Exception ex)
            {
              host.DebugTrace("SqlDbAdmin", "The foreign link syntax for '" + field.Name + "' of type '" + ctype.Name + "' is invalid: " + ex.Message);
              foreignTable = null;
              linkedType = null;
            }

            if (foreignTable!=null)
            {
              pathsByField[field.Name] = foreignTable.ToString();
            }

            // If there is a foreign link, we will create a foreign key field.
            // If the field exists in any node, we will update the fk to the id for that node
            // if the field does not exist in any node, there will be no fk and a warning will be given.
            // Ambinguity will cause an error, so unique paths must be given.


            table.Fields.Add(new SqlDbAdmin.TableDef.FieldDef(field.Name + ForeignTableLinkFieldSuffix, "int", true, typeof(int), null));

            if (linkedType != null)
            {
              table.Constraints.Add(new SqlDbAdmin.TableDef.ConstraintDef(TablePrefix + "FK_" + table.Name + "_" + field.Name + ForeignTableLinkFieldSuffix, field.Name + ForeignTableLinkFieldSuffix, GetTableName(linkedType.Name), "_RecID"));
            }
          }

          if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.User || field.SpecialField == Schema.ElementField.SpecialFieldOptions.Security)
          {
            table.Fields.Add(new SqlDbAdmin.TableDef.FieldDef(field.Name + BlobFieldSuffix, "ntext", true, typeof(string), null));
          }
        }

        #endregion

        #region Foreign Key Construction

        List<Schema.ElementField> referers = FindTableReferences(ctype);
        foreach (Schema.ElementField referer in referers)
        {
          string foreignKey = "Parent_" + referer.Parent.Name + "_" + referer.Name;

          table.Fields.Add(new SqlDbAdmin.TableDef.FieldDef(foreignKey, "int", true, typeof(int), null));
          if (referer.Sequence == false)
          {
            if (Adapter.GetSupportedFeatures().SupportsCaseInSelect)
            {
              // Needed for SQL server.. must have a value that will appear in unique indexed fields, and parent will not appear if Item not a sequence, causing failure.
              TableDef.FieldDef uid = new TableDef.FieldDef("UNQ_" + foreignKey, null, true, typeof(int), null) { Clustered = false };
              uid.Calculation = "CASE WHEN [" + foreignKey + "] IS NULL THEN (_RecID+10000000) ELSE [" + foreignKey + "]" ;
              table.Fields.Add(uid);

              TableDef.ConstraintDef uidc = new TableDef.ConstraintDef(TablePrefix + "UQ_UNQ_" + foreignKey, "UNQ_" + foreignKey, "UNIQUE");
              uidc.Enabled = true ;
              table.Constraints.Add(uidc); 
            }
            else
            {
              table.Fields.Add(new TableDef.FieldDef("UNQ_" + foreignKey, "int", true, typeof(int), null) { Clustered = false } );
            }
          }

          // SQL 2005 throws an error if a constraint is over 128 chars long.. 
          string fn = foreignKey;
          string tn = referer.Parent.Name ;
          string fkName = TablePrefix + "FK_" + fn + "_" + tn;

          // Shorten long foreign key constraint names by removing the prefix shared with the parent table name
          if (fkName.Length > 120)
          {
            fn = fn.Substring("Parent_".Length);
            StringBuilder com = new StringBuilder();
            for (int k = 0; k < Math.Min(fn.Length, tn.Length); k++)
            {
              if (fn[k] != tn[k]) break;
              com.Append(fn[k]);
            }

            fn = "X_" + fn.Substring(com.ToString().Length);

            fkName = TablePrefix + "FK_" + fn + "_" + tn;

            if (fkName.Length > 125)
            {
              throw new ApplicationException("The fully qualified field name " + foreignKey + " is too large. It must not exceed 128 characters.");
            }
          }

          table.Constraints.Add(new SqlDbAdmin.TableDef.ConstraintDef(fkName, foreignKey, GetTableName(referer.Parent.Name), "_RecID"));
        }

        #endregion

        TableDef.FieldDef recid = new TableDef.FieldDef("_RecID", "int", true, typeof(int), null);
        TableDef.ConstraintDef c = new TableDef.ConstraintDef(TablePrefix + "PK_" + table.Name, "_RecID", "PRIMARY KEY");
        c.Enabled = true;
        
        table.Constraints.Add(c);        
        recid.Clustered = false;
        if (ctype != ctype.OwnerSchema.Root)
        {
          recid.Identity = true;
        }
        else
        {
          recid.IsNullable = false;
        }

        table.Fields.Add(recid);

        db.Tables.Add(table);

        DateTime createDate = schema.CreateDate == null ? DateTime.Now : DateTime.Parse(schema.CreateDate);

        if (forceCreateDateToNow) createDate = DateTime.Now;


        // Setup indexes
        List<string> indexFields = new List<string>();
        if (createDate > new DateTime(2012, 07, 24, 22, 09, 00))
        {
          indexFields.Add(ctype.PrimaryKey.Field1);
        }
        foreach (Schema.ElementField referer in referers)
        {
          string foreignKey = "Parent_" + referer.Parent.Name + "_" + referer.Name;
          indexFields.Add(foreignKey);
        }

        if (createDate < new DateTime(2012, 07, 24,22, 09, 00))
        {
          indexFields.Add(ctype.PrimaryKey.Field1);
        }

        table.Indices.Add(new SqlDbAdmin.TableDef.IndexDef(table, GetTableName("IDX_PRIMARY"), false, indexFields.ToArray(), true, true));

        if (ctype.Name != "Database")
        {
          if (createDate < new DateTime(2012, 01,9,10,45,00))
          {
            indexFields.Clear();
            indexFields.Add(ctype.PrimaryKey.Field1);
            table.Indices.Add(new SqlDbAdmin.TableDef.IndexDef(table, GetTableName("IDX_ID"), false, indexFields.ToArray(), true, false));
          }
        }

        if (ctype.Keys != null)
        {
          int i = 1;
          foreach (Schema.ComplexType.KeyFieldConfig keyConfig in ctype.Keys)
          {
            List<string> keyFields = new List<string>();
            foreach (Schema.ElementField referer in referers)
            {
              string foreignKey = "Parent_" + referer.Parent.Name + "_" + referer.Name;
              keyFields.Add(foreignKey);
            }
            string name = "KEY_";
            string[] fieldNames = new string[] { keyConfig.Field1, keyConfig.Field2, keyConfig.Field3, keyConfig.Field4, keyConfig.Field5 };
            foreach (string fn in fieldNames)
            {
              if (!string.IsNullOrEmpty(fn))
              {
                name += "_" + fn;
              }
            }
            keyFields.AddRange(fieldNames);
            fieldNames = keyFields.ToArray();
            TableDef.IndexDef index = new SqlDbAdmin.TableDef.IndexDef(table, GetTableName("IDX_" + name), false, fieldNames, true, keyConfig.Unique);
            table.Indices.Add(index);
            i++;
          }
        }

        if (ctype.DefaultSort != null && ctype.DefaultSort.Length > 0)
        {
          TableDef.IndexDef defSortIndex = new TableDef.IndexDef(GetTableName("IDX_DEFAULTSORT"), true) ;
          foreach (SortColumn col in ctype.DefaultSort)
          {
            defSortIndex.Fields.Add((SortColumn)col.Clone());
          }
          table.Indices.Add(defSortIndex);

          foreach (Schema.ElementField referer in referers)
          {
            string foreignKey = "Parent_" + referer.Parent.Name + "_" + referer.Name;
            TableDef.IndexDef fkIndex = new TableDef.IndexDef(GetTableName("IDX_DEFAULTSORT_") + foreignKey, false);
            fkIndex.Fields.Add(new SortColumn(foreignKey, true));
            foreach (SortColumn col in ctype.DefaultSort)
            {
              fkIndex.Fields.Add((SortColumn)col.Clone());
            }

            table.Indices.Add(fkIndex);
          }
        }

        if (ctype.Name == ctype.OwnerSchema.Root.Name)
        {
          Hashtable h = new Hashtable();
          h[ctype.PrimaryKey.Field1] = "-1";
          h["_RecID"] = -1;
          table.DefaultContents = new List<Hashtable>();
          table.DefaultContents.Add(h);
        }
      }

      // create Other metadata tables.
      if (schema.ElementDefinitions.Count > 0)
      {
        TableDef table = new TableDef();
        table.Name = GetTableName("_CelSystem");
        table.Fields.Add(new TableDef.FieldDef("SchemaXml", "ntext", true, typeof(string), null));
        table.Fields.Add(new TableDef.FieldDef("SchemaVersion", "ntext", true, typeof(string), null));
        table.DefaultContents = new List<Hashtable>();
        Hashtable row = new Hashtable();
        table.DefaultContents.Add(row);

        string tmpfn = host.GetTempFileName();
        host.WriteObjectAsXml(true, tmpfn, schema);
        byte[] rd = File.ReadAllBytes(tmpfn);
        File.Delete(tmpfn);
        string str = Convert.ToBase64String(rd);
        row["SchemaXml"] = str;
        row["SchemaVersion"] = schema.Version;

        db.Tables.Add(table);

        table = new TableDef();
        table.Name = GetTableName("_SessionInfo");
        table.Fields.Add(new TableDef.FieldDef("SessionID", "nvarchar(255)", false, typeof(string), null));
        table.Fields.Add(new TableDef.FieldDef("TimeoutDays", "int", true, typeof(int), null));
        table.Fields.Add(new TableDef.FieldDef("TimeoutMins", "int", true, typeof(int), null));
        table.Fields.Add(new TableDef.FieldDef("TimeoutHours", "int", true, typeof(int), null));
        table.Fields.Add(new TableDef.FieldDef("Expires", "datetime", true, typeof(DateTime), null));
        table.Fields.Add(new TableDef.FieldDef("DomainID", "nvarchar(255)", true, typeof(string), null));
        table.Fields.Add(new TableDef.FieldDef("CultureID", "nvarchar(255)", true, typeof(string), null));
        table.Fields.Add(new TableDef.FieldDef("UserName", "nvarchar(255)", true, typeof(string), null));
        table.Fields.Add(new TableDef.FieldDef("Password", "nvarchar(255)", true, typeof(string), null));
        table.Fields.Add(new TableDef.FieldDef("BlobData", "ntext", true, typeof(string), null));
        table.Fields.Add(new TableDef.FieldDef("LastSyncTime", "datetime", true, typeof(DateTime), null));

        table.Fields.Add(new TableDef.FieldDef("PendingActionActionID", "nvarchar(1024)", true, typeof(string), null));
        table.Fields.Add(new TableDef.FieldDef("PendingActionTitle", "nvarchar(512)", true, typeof(string), null));

        if (DateTime.Parse(schema.CreateDate) < new DateTime(2012, 3, 27, 9, 29, 0))
        {
          table.Fields.Add(new TableDef.FieldDef("PendingActionFocusPath", "nvarchar(512)", true, typeof(string), null));
        }
        else
        {
          // max app path size is 4000.. don't want to truncate path!
          table.Fields.Add(new TableDef.FieldDef("PendingActionFocusPath", "nvarchar(3999)", true, typeof(string), null));
        }

        table.Fields.Add(new TableDef.FieldDef("PendingActionFocusSource", "nvarchar(512)", true, typeof(string), null));
        table.Fields.Add(new TableDef.FieldDef("PendingActionFrom", "nvarchar(3999)", true, typeof(string), null));
        table.Indices.Add(new TableDef.IndexDef("SES_IDX_1", true, "SessionID", true));
        table.Indices.Add(new TableDef.IndexDef("SES_IDX_2", false, "UserName", true));

        db.Tables.Add(table);


        // make path indexes
        CreatePathIndexTables(schema, db, forceCreateDateToNow);
      }
      return db;
    }

    // Number of path items stored in each path index row
    public static int PathItemsPerIndexRow = 6 ;

    private void CreatePathIndexTables(Schema schema, DatabaseDef ddef, bool forceCreateDateToNow)
    {
      foreach (Schema.ComplexType ctype in schema.ElementDefinitions.Values)
      {
        var createDate = DateTime.Parse(schema.CreateDate);

        TableDef table = new TableDef();
        table.Name = GetTableName(ctype.Name) + "__PX";
        table.OrgCType = ctype;
        List<string> fieldList = new List<string>();
        List<string> orderByList = new List<string>();
        fieldList.Add("Parent");
        orderByList.Add("Parent");

        for (int i = 0; i < PathItemsPerIndexRow; i++)
        {
          table.Fields.Add(new TableDef.FieldDef("F" + i.ToString(), "nvarchar(" + MaxFieldTypeSize.ToString() + ")", true, typeof(string), null));
          table.Fields.Add(new TableDef.FieldDef("K" + i.ToString(), "uniqueidentifier", true, typeof(string), null));

          fieldList.Add("F" + i.ToString());
          fieldList.Add("K" + i.ToString());
          orderByList.Add("F" + i.ToString());
          orderByList.Add("K" + i.ToString());

        }

        TableDef.FieldDef idField = new TableDef.FieldDef("ID", "int", true, typeof(int), null);
        idField.Identity = true;
        idField.Clustered = false;

        table.Fields.Add(idField);

        // make flag field
        TableDef.FieldDef flagField = new TableDef.FieldDef("Flag", "bit", false, typeof(bool), null);
        flagField.Identity = false;
        flagField.Clustered = false;
        table.Fields.Add(flagField);
        table.Indices.Add(new TableDef.IndexDef(table, TablePrefix + "_" + table.Name + "_FLAG_IDX", false, new string[] { "Flag" }, true, false));

        TableDef.ConstraintDef con = new TableDef.ConstraintDef(TablePrefix + "PK_" + table.Name, "ID", "PRIMARY KEY");
        con.Enabled = true;

        table.Constraints.Add(con);
        table.Fields.Add(new TableDef.FieldDef("Parent", "int", false, typeof(int), null));
        table.Fields.Add(new TableDef.FieldDef("NodeRecID", "int", false, typeof(int), null));
        table.Fields.Add(new TableDef.FieldDef("Size", "int", false, typeof(int), null));

        table.Indices.Add(new TableDef.IndexDef(table, TablePrefix + "_" + table.Name + "_IDX", false, orderByList.ToArray(), true, false));

        orderByList = new List<string>();
        orderByList.Add("NodeRecID");

        if (createDate > new DateTime(2012,03,26,17,11,00))
           table.Indices.Add(new TableDef.IndexDef(table, TablePrefix + "_" + table.Name + "_NRIDX", false, orderByList.ToArray(), true, false));

        ddef.Tables.Add(table);
      }
    }

    #region Connection Func


    private string ConSSafe(string str)
    {
      if (str == null) return null;

      return str.Replace(";", "");
    }

    private IDbConnection GetConnection()
    {
      string connTxt = "Server=" + ConSSafe(Server) + ";"
        + "Database=" + ConSSafe(DbName) + ";"
        + "Trusted_Connection=" + ConSSafe(TrustedConnection.ToString()) +
        (ConSSafe(UserName) != "" ? ";uid=" + ConSSafe(UserName) + ";pwd=" + ConSSafe(Password) : "");

      if (userSettings.OverrideDefaults)
      {
        connTxt = "Server=" + ConSSafe(userSettings.Server) + ";"
          + "Database=" + ConSSafe(userSettings.Database) + ";"
          + "Trusted_Connection=" + ConSSafe(userSettings.UseExistingLogin.ToString()) +
          (ConSSafe(userSettings.UserID) != "" ? ";User ID=" + ConSSafe(userSettings.UserID) + ";Password=" + ConSSafe(userSettings.Password) : "");
      }

      IDbConnection conn = new System.Data.SqlClient.SqlConnection(connTxt);
      conn.Open();
      Adapter.RunConnectionInitialization(conn);

      return conn;
    }

    #endregion

    private void CreateDbButton_Click(object sender, EventArgs e)
    {
      bool allowDelete = false;
      if (MessageBox.Show(this, "Delete ALL records from the database?", "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
      {
        if (MessageBox.Show(this, "Please CONFIRM the DELETE ALL action", "Confirm Delete AGAIN", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          allowDelete = true;
        }
      }
      if (!allowDelete) return;

      string procText = "Connecting to database";
      IDbConnection conn = null;
      try
      {
        string connTxt = "Server=" + Server + ";;"
          + "Trusted_Connection=" + TrustedConnection.ToString() +
          (UserName != "" ? ";uid=" + UserName + ";pwd=" + Password : "");

        if (userSettings.OverrideDefaults)
        {
          connTxt = "Server=" + userSettings.Server + ";;"
            + "Trusted_Connection=" + userSettings.UseExistingLogin.ToString() +
            (userSettings.UserID != "" ? ";User ID=" + userSettings.UserID + ";Password=" + userSettings.Password : "");
        }

        conn = new System.Data.SqlClient.SqlConnection(connTxt);
        conn.Open();
        Adapter.RunConnectionInitialization(conn);

        IDbCommand cmd = null;
        string sql = null;
        string quotedDbName = (DbName ?? "").Replace("\"", "\"\"");


        if (recreateDbCheck.Checked)
        {
          procText = "Dropping database";

          sql = string.Format("DROP DATABASE \"{0}\"", quotedDbName);
          cmd = new System.Data.SqlClient.SqlCommand(sql, (System.Data.SqlClient.SqlConnection)conn);
          if (Adapter.GetSupportedFeatures().SupportsTimeout)
            cmd.CommandTimeout = UpgradeCommandTimeout;
          cmd.ExecuteNonQuery();
        }

        if (createDbCheck.Checked)
        {
          procText = "Creating database on server";


          sql = string.Format("CREATE DATABASE \"{0}\"", quotedDbName);
          cmd = new System.Data.SqlClient.SqlCommand(sql, (System.Data.SqlClient.SqlConnection)conn);
          cmd.ExecuteNonQuery();
        }

        conn.Close();
      }
      catch (Exception err)
      {
        host.ReportError(this, "Creating Database", procText, "Error " + procText + ": " + err.Message, err.ToString(), true, null);
        if (conn != null) conn.Close();
      }

    }

    private XmlFileDb GetFileDb(Schema schema)
    {
      XmlFileDb db = new XmlFileDb();

      // permissions are off.. there 
      // will only be one file in here for now...
      db.Locking = false;
      db.host = host;
      db.CheckPermissions = false;
      db.FireUpdates = false;
      db.FireEvents = false;

      db.Clear();

      db.DatabaseSchema = schema;
      db.RootType = schema.Root.Name;

      db.NewFile(true);
      db.OnLoadComplete(host);
      db.InsertNewRoot();

      return db;
    }

    private void UploadDatabase(string filename)
    {
      Schema schema = host.Resolve(SchemaReference) as Schema;

      XmlFileDb db = GetFileDb(schema);

      try
      {
        if (db.OpenMoniker(filename, true) == FileOpenResult.couldNotOpenFile)
          throw new ApplicationException("Could not open file");
      }
      catch (Exception ex)
      {
        throw new ApplicationException("Unable to read file", ex);
      }

      BaseSqlAdapter sq = GetSqlAdapter<SqlAdapter>();

      sq.FireEvents = false;
      sq.InsertDeep(CPathExpression.Compile("/"), db);
      sq.Dispose();
      sq.FireEvents = true;

      MessageBox.Show(this, "Database Upload Complete");
    }

    private BaseSqlAdapter GetSqlAdapter<T>() where T: BaseSqlAdapter, new()
    {
      Schema schema = host.Resolve(SchemaReference) as Schema;
      BaseSqlAdapter sq = new T();

      sq.TablePrefix = TablePrefix;
      sq.Config = new BaseSqlAdapter.Settings();
                  
      sq.Database = DbName;
      sq.Config.DatabaseSchema = schema;
      sq.Config.OriginalSchema = schema;
      sq.Password = Password;
      sq.Config.RootName = schema.Root.Name;
      sq.Config.RootTypes = new BaseSqlAdapter.Settings.ComplexTypeReference[] { new BaseSqlAdapter.Settings.ComplexTypeReference(sq.Config.RootName) };
      sq.Server = Server;
      sq.UseExistingLogin = TrustedConnection;
      sq.UserID = UserName;

      if (userSettings.OverrideDefaults)
      {
        sq.Database = userSettings.Database;
        sq.Password = userSettings.Password;
        sq.Server = userSettings.Server;
        sq.UseExistingLogin = userSettings.UseExistingLogin;
        sq.UserID = userSettings.UserID;
      }

      sq.UserControlled = false;
      sq.FireEvents = false;
      sq.OnLoadComplete(host);

      return sq;
    }

    private void UploadDatabaseButton_Click(object sender, EventArgs e)
    {
      OpenFileDialog d = new OpenFileDialog();
      d.Title = "Open Xml File";
      d.Filter = "All Files (*.*)|*.*";

      if (d.ShowDialog(this) == DialogResult.OK)
      {
        string filename = d.FileName;
        UploadDatabase(filename);
      }
    }

    #region DownloadFunc
    private void DownloadDatabase(string filename)
    {
      Schema schema = host.Resolve(SchemaReference) as Schema;

      XmlFileDb db = GetFileDb(schema);

      db.ValidateUpdates = false;

      BaseSqlAdapter sq = GetSqlAdapter<SqlAdapter>();
      sq.QueryDeep(CPathExpression.Compile("/"), db);

      db.Save(filename);

      sq.Dispose();
    }

    private void DownloadDbButton_Click(object sender, EventArgs e)
    {
      SaveFileDialog d = new SaveFileDialog();
      d.Title = "Save Xml File";
      d.Filter = "Xml Files (*.xml)|*.xml|All Files (*.*)|*.*";

      if (d.ShowDialog(this) == DialogResult.OK)
      {
        string filename = d.FileName;
        DownloadDatabase(filename);
      }
    }
    #endregion

    internal class DatabaseDef
    {
      public SqlDbAdmin Owner;
      public bool NewRoot;
      public string RootTable;
      public StateItemList<TableDef> Tables = new StateItemList<TableDef>("Name");

      public void Prune()
      {
        // change update to selinto if any column definition changes
        foreach (TableDef tab in Tables)
        {
          if (tab.State == ChangeStatus.Same)
          {
            foreach (TableDef.FieldDef field in tab.Fields)
            {
              if (field.State != ChangeStatus.Same) tab.State = ChangeStatus.Update;
            }

            foreach (TableDef.IndexDef index in tab.Indices)
            {
              if (index.State != ChangeStatus.Same) tab.State = ChangeStatus.Update;
            }

            foreach (TableDef.ConstraintDef con in tab.Constraints)
            {
              if (con.State != ChangeStatus.Same) tab.State = ChangeStatus.Update;
            }
          }
        }

        // delete indices and constraints on a deleted table
        foreach (TableDef tab in Tables)
        {
          if (tab.State == ChangeStatus.Delete)
          {
            foreach (TableDef.IndexDef index in tab.Indices)
            {
              index.State = ChangeStatus.Delete;
            }

            foreach (TableDef.ConstraintDef con in tab.Constraints)
            {
              con.State = ChangeStatus.Delete;
            }
          }
        }

        // select into all tables that change
        TableDef[] tables = Tables.ToArray();

        string celName = Owner.GetTableName("_CelSystem");
        if (Owner.deleteAllTables.Checked) celName = "_CelSystem"; // Force enable if Delete All is selected

        foreach (TableDef tab in tables)
        {
          // upgrade _CelSystem Always
          if (tab.Name == celName)
          {
            tab.Strategy = TableDef.StrategyType.SelectInto;
            if (tab.State == ChangeStatus.Same) tab.State = ChangeStatus.Update;
          }

          // a default sort has been added to the type, so we need to select into
          if (tab.OldItem != null)
          {
            TableDef oldTable = (TableDef)tab.OldItem;
            if (oldTable.OrgCType != null)
            {
              if (oldTable.OrgCType.DefaultSort == null || oldTable.OrgCType.DefaultSort.Length == 0)
              {
                if (tab.OrgCType != null && tab.OrgCType.DefaultSort != null && tab.OrgCType.DefaultSort.Length > 0)
                {
                  tab.Strategy = TableDef.StrategyType.SelectInto;
                }
              }
            }
          }

          if (tab.State == ChangeStatus.Add)
          {
            tab.Strategy = TableDef.StrategyType.SelectInto;
            foreach (TableDef.ConstraintDef con in tab.Constraints)
            {
              con.State = ChangeStatus.Add;
            }

            foreach (TableDef.IndexDef index in tab.Indices)
            {
              index.State = ChangeStatus.Add;
            }
          }
          else
          {
            foreach (TableDef.IndexDef index in tab.Indices)
            {
              // unique indexes can only be created when a table is created, so
              // we cannot add a unique key  to an existing table
              // if we are adding a unique key, we need to use selinto so that the
              // table is created with the unique key and then have it get populated,
              // using select into prevents issues where a unique key could not
              // be applied due to the existing data
              if (index.Unique)
              {
                if (index.OldItem == null || (index.OldItem != null && ((TableDef.IndexDef)index.OldItem).Unique == false))
                {
                  tab.Strategy = TableDef.StrategyType.SelectInto;
                }
              }

            }


            // Some operations are not supported by SQL.. example int to nvarchar.. we will select into on these changes
            if (tab.State == ChangeStatus.Update && tab.Strategy == TableDef.StrategyType.SelectInto)
            {
              // if a table is selected into, we need to update all foreign keys too
              foreach (TableDef.ConstraintDef con in tab.Constraints)
              {
                // all constraints added, updated, 
                if (con.State == ChangeStatus.Same) con.State = ChangeStatus.Update;
              }
            }

            // compensate for table changes
            foreach (TableDef.FieldDef field in tab.Fields)
            {
              if (field.State == ChangeStatus.Update)
              {
                if (field.Type == "image" || field.Type == "timestamp")
                {
                  tab.Strategy = TableDef.StrategyType.SelectInto;
                }


                string old = ((TableDef.FieldDef)field.OldItem).Type;
                if (old == "ntext" || old == "text")
                {
                  if (field.Type != old)
                  {
                    tab.Strategy = TableDef.StrategyType.SelectInto;
                  }
                }

                if (old == "datetime" && field.Type != "ntext" && field.Type != "nvarchar")
                {
                  tab.Strategy = TableDef.StrategyType.SelectInto;
                }

                if (old.StartsWith("nvarchar") && field.Type != "ntext" && field.Type.StartsWith("nvarchar") == false)
                {
                  tab.Strategy = TableDef.StrategyType.SelectInto;
                }

                if (old.StartsWith("nvarchar") && field.Type == "ntext")
                {
                  // this does not work on SQL SERVER 2005, so we need to force a select into, and try to copy it over.
                  // we can just leave out those that are corrupt with this select into operation.
                  tab.Strategy = TableDef.StrategyType.SelectInto;
                  field.TryToCopyOver = true;
                }
              }

              if (field.State == ChangeStatus.Add || field.State == ChangeStatus.Update)
              {
                foreach (TableDef.IndexDef index in tab.Indices)
                {
                  foreach (SortColumn col in index.Fields)
                  {
                    if (col.ColumnID == field.Name && index.State == ChangeStatus.Same) index.State = ChangeStatus.Update;
                  }

                  if (tab.Strategy == TableDef.StrategyType.SelectInto && index.State == ChangeStatus.Same) index.State = ChangeStatus.Update;
                }

                foreach (TableDef.ConstraintDef con in tab.Constraints)
                {
                  if (con.ThisField == field.Name && con.State == ChangeStatus.Same) con.State = ChangeStatus.Update;
                  if (tab.Strategy == TableDef.StrategyType.SelectInto && con.State == ChangeStatus.Same) con.State = ChangeStatus.Update;
                }
              }
            }
          }

          // mark relational fields for updates
          if (tab.Strategy == TableDef.StrategyType.SelectInto)
          {
            foreach (TableDef reftab in Tables)
            {
              foreach (TableDef.ConstraintDef conn in reftab.Constraints)
              {
                // all constraints added, updated, deleted
                if (conn.ForeignTable == tab.Name)
                {
                  if (conn.State == ChangeStatus.Same) conn.State = ChangeStatus.Update;
                  if (reftab.State == ChangeStatus.Same) reftab.State = ChangeStatus.Update;
                }
              }
            }
          }

          // mark indices and constraints for updates
          if (tab.Strategy == TableDef.StrategyType.SelectInto)
          {
            foreach (TableDef.ConstraintDef con in tab.Constraints)
            {
              if (con.State == ChangeStatus.Same) con.State = ChangeStatus.Update;
            }

            foreach (TableDef.IndexDef index in tab.Indices)
            {
              if (index.State == ChangeStatus.Same) index.State = ChangeStatus.Update;
            }
          }
        }

        // finally, remove any unmodified tables from the list.

        foreach (TableDef tab in Tables.ToArray())
        {
          if (tab.State == ChangeStatus.Same) Tables.Remove(tab);
        }
      }

      public void CompareWith(bool forceNewCelSystem, DatabaseDef oldDef)
      {
        if (oldDef.RootTable != RootTable)
        {
          NewRoot = true;
        }

        Tables.Diff(oldDef.Tables);

        foreach (TableDef table in Tables)
        {
          if (table.State != ChangeStatus.Delete && table.State != ChangeStatus.Add)
          {
            table.Indices.Diff(((TableDef)table.OldItem).Indices);
            table.Constraints.Diff(((TableDef)table.OldItem).Constraints);
            table.Fields.Diff(((TableDef)table.OldItem).Fields);
          }

          if (table.Name == Owner.GetTableName("_CelSystem"))
          {
            if (oldDef.Tables.Find(Owner.GetTableName("_CelSystem")) != null) table.State = ChangeStatus.Update;
          }

          bool changed = false;
          if (table.DefaultContents != null && table.State == ChangeStatus.Same)
          {
            int i = 0;

            if (((TableDef)table.OldItem).DefaultContents.Count != table.DefaultContents.Count)
            {
              changed = true;
            }
            else
            {
              foreach (Hashtable newRow in table.DefaultContents)
              {
                Hashtable oldRow = ((TableDef)table.OldItem).DefaultContents[i];

                foreach (DictionaryEntry newVal in newRow)
                {
                  if (oldRow[newVal.Key] != null &&
                    oldRow[newVal.Key].Equals(newVal.Value) == false) changed = true;
                }

                i++;
              }
            }

            if (changed) table.State = ChangeStatus.Update;
          }
        }
      }
    }

    #region Diff

    internal class TableDef : StateItem
    {
      public enum StrategyType
      {
        Alter,
        SelectInto
      }

      public StrategyType Strategy;
      public Schema.ComplexType OrgCType;

      public StateItemList<ConstraintDef> Constraints = new StateItemList<ConstraintDef>("Name");
      public StateItemList<FieldDef> Fields = new StateItemList<FieldDef>("Name");
      public StateItemList<IndexDef> Indices = new StateItemList<IndexDef>("Name");
      public List<Hashtable> DefaultContents;

      public TableDef()
        : base()
      {
      }

      internal class ConstraintDef : StateItem
      {
        public string Type;
        public string ThisField;
        public string ForeignTable;
        public string ForeignField;
        public bool Enabled;

        public ConstraintDef(string name, string thisField, string foreignTable, string foreignField)
          : base("Name", "ThisField", "ForeignTable", "ForeignField", "Enabled")
        {
          Name = name;
          ThisField = thisField;
          ForeignTable = foreignTable;
          ForeignField = foreignField;
          if (foreignField == null) Type = foreignTable;
        }

        public ConstraintDef(string name, string thisField, string type)
          : this(name, thisField, type, null)
        {
        }

        public string GetSqlText(TableDef owner)
        {
          string val = null;
          if (Type == null)
          {
            val = "[" + Name + "] FOREIGN KEY (" + ThisField + ") REFERENCES [" + ForeignTable + "](" + ForeignField + ")";
          }
          else
          {
            val = "[" + Name + "] " + Type + " (" + ThisField + ")";
          }
          return val;
        }
      }

      internal class FieldDef : StateItem
      {
        public string Type;
        public System.Type OriginalType;
        public Schema.ElementField OriginalField;
        public bool IsNullable;
        public bool Clustered;
        public bool Identity;
        public string Calculation;
        internal bool TryToCopyOver;

        public FieldDef()
          : base("Name", "Type", "IsNullable", "Clustered", "Identity", "Calculation")
        {
        }

        public FieldDef(string name, string type, bool nullable, Type baseType, Schema.ElementField field)
          : this()
        {
          this.Name = name;
          this.Type = type;
          this.IsNullable = nullable;
          this.OriginalField = field;
          this.OriginalType = baseType;
        }

        public string GetSqlText(SqlDbAdmin dbadmin, ref int paramNum, Hashtable paramList, TableDef owner)
        {
          string res = "[" + this.Name + "] " + (this.Type == null ? "" : this.Type) + " ";

          res += (this.Identity) ? " IDENTITY NOT NULL " : "";
          res += (this.Calculation == null) ? "" : " AS " + Calculation + " END ";

          object defVal = Compiler.GetDefaultForType(OriginalType);

          string quoteType = "";
          if (defVal == null)
          {
            quoteType = "''";
          }
          else if (defVal is bool)
          {
            quoteType = ((bool)defVal) ? "1" : "0";
          }
          else if (defVal is Int64 || defVal is int)
          {
            quoteType = defVal.ToString();
          }
          else if (defVal is DateTime)
          {
            quoteType = "'" + defVal.ToString() + "'";
          }
          else
          {
            quoteType = "'" + defVal.ToString() + "'";
          }

          if (!IsNullable)
          {
            res += "NOT NULL DEFAULT " + quoteType + " ";
          }

          return res;
        }

        public override bool CustomCompare(StateItem item)
        {
          FieldDef f = (FieldDef)item;
          if (f.Type != this.Type) return false;
          return true;
        }
      }

      internal class IndexDef : StateItem
      {
        public bool Clustered;
        public bool Unique;
        internal TableDef Owner;

        public List<SortColumn> Fields = new List<SortColumn>();

        public IndexDef() : base("Name", "Clustered", "Unique")
        {

        }

        public IndexDef(string name, bool clustered) : this(null, name, clustered, null, true, false)
        {
        }

        public IndexDef(string name, bool clustered, string field) : this(name, clustered, field, true)
        {
        }

        public IndexDef(string name, bool clustered, string field, bool ascDesc) : this(null, name, clustered, new string[] { field }, ascDesc, false)
        {
        }

        public IndexDef(TableDef tdef, string name, bool clustered, string[] fields, bool ascDesc, bool unique) : this()
        {
          this.Name = name;
          this.Clustered = clustered;
          this.Owner = tdef;
          Unique = unique;

          int i = 0;
          if (fields != null)
          {
            foreach (string f in fields)
            {
              if (f != "" && f != null)
              {
                i++;
                if (i > 16) return ; // can only have 16 columns in an index
                string field = f;

                if (tdef != null && tdef.OrgCType != null)
                {
                  if (tdef.OrgCType.OwnerSchema.CreateDate == null) tdef.OrgCType.OwnerSchema.CreateDate = DateTime.Now.ToString();
                  DateTime createDate = DateTime.Parse(tdef.OrgCType.OwnerSchema.CreateDate);
                }

                SortColumn co = new SortColumn();
                co.ColumnID = field;

                co.Direction = ascDesc ? SortDirection.Ascending : SortDirection.Descending;
                Fields.Add(co);
              }
            }
          }
        }


        public override bool CustomCompare(StateItem item)
        {
          IndexDef idx = (IndexDef)item;
          if (idx.Fields.Count != Fields.Count) return false;
          for (int i = 0; i < Fields.Count; i++)
          {
            if (Fields[i].ToString() != idx.Fields[i].ToString()) return false;
          }
          return true;
        }

        public string GetSqlText(TableDef owner)
        {
          string txt = "ON [" + owner.Name + "] (";
          foreach (SortColumn f in Fields)
          {
            string fi = f.ColumnID;
            fi = "[" + fi + "]";
            txt += fi + " " + (f.Direction == SortDirection.Ascending ? "ASC," : "DESC,");
          }

          if (txt.EndsWith(",")) txt = txt.Substring(0, txt.Length - 1);
          txt += ")";

          return txt;
        }
      }
    }

    internal class StateItemList<T> : List<T> where T : StateItem
    {
      public string Key;

      public StateItemList(string key)
      {
        Key = key;
      }

      public void Diff(StateItemList<T> oldList)
      {
         // setup deletions
         StateItemList<T> deletions = new StateItemList<T>("Name");
        foreach (T old in oldList)
        {
          StateItem newItem = this.Find(old.Name);
          if (newItem == null)
          {
            old.State = ChangeStatus.Delete;
            deletions.Add(old);
            continue;
          }
          else
          {
            if (!newItem.Compare(old))
            {
              if (newItem.State == ChangeStatus.Same) newItem.State = ChangeStatus.Update;
            }
            else
            {
              newItem.State = ChangeStatus.Same;
            }
          }
        }


        foreach (StateItem newItem in this)
        {
          StateItem oldItem = oldList.Find(newItem.Name);
          if (oldItem == null)
          {
            newItem.State = ChangeStatus.Add;
          }
        }

        this.AddRange(deletions);
      }

      public StateItemList<T> Filter(ChangeStatus status)
      {
        StateItemList<T> result = new StateItemList<T>(this.Key);

        foreach (StateItem f in this)
        {
          if (f.State == status) result.Add((T)f);
        }

        return result;
      }

      public StateItemList<TableDef.ConstraintDef> ContraintFilterForeignKeys(bool includeExclude)
      {
        StateItemList<TableDef.ConstraintDef> result = new StateItemList<TableDef.ConstraintDef>(this.Key);

        foreach (StateItem f in this)
        {
          TableDef.ConstraintDef con = (TableDef.ConstraintDef)f;
          if (includeExclude)
          {
            if (con.Type == null) result.Add(con);
          }
          else
          {
            if (con.Type != null) result.Add(con);
          }

        }

        return result;
      }

      Hashtable cache;
      public StateItem Find(string key)
      {
        if (cache == null)
        {
          cache = new Hashtable();
          foreach (StateItem f in this)
          {
            string val = (string)f.GetType().GetField(Key).GetValue(f);
            cache[val] = f;
          }
        }

        return (StateItem)cache[key];
      }
    }

    internal class StateItem
    {
      public ChangeStatus State;
      public string Name;
      public StateItem OldItem;
      private string[] Fields;

      public StateItem(params string[] fields)
      {
        this.Fields = fields;
      }

      public bool Compare(StateItem item)
      {
        this.OldItem = item;
        foreach (string field in Fields)
        {
          object f1 = item.GetType().GetField(field).GetValue(item);
          object f2 = this.GetType().GetField(field).GetValue(this);
          if (f1 == null && f2 != null) return false;
          if (f1 != f2 && f1.Equals(f2) == false)
          {
            return false;
          }
        }

        if (CustomCompare(item) == false) return false;

        return true;
      }

      public virtual bool CustomCompare(StateItem item)
      {
        return true;
      }
    }

    internal enum ChangeStatus
    {
      Same,
      Delete,
      Add,
      Update
    }
    #endregion


    private void UpgradeDbButton_Click(object sender, EventArgs e)
    {
    }


    public bool CheckForUpgrades(IDbConnection conn, Schema schema, out bool newDatabase)
    {
      newDatabase = false;

      lock (typeof(SqlDbAdmin))
      {
        try
        {
          if (conn == null) return false;
          if (doneUpgrade) return false;

          bool res = false;
          IDataReader dr = null;
          bool csex = false;

          bool newDoc = false;
          try
          {
            IDbCommand cmd = Adapter.CreateCommand("select SchemaXml,SchemaVersion from " + GetTableName("_CelSystem"), conn);
            dr = cmd.ExecuteReader();
            dr.Read();
            string version = dr.IsDBNull(1) ? null : dr.GetString(1);

            if (version != schema.Version) newDoc = true;
          }
          catch
          {
            // some database is wrong..
            newDoc = true;
            csex = true;
            newDatabase = true;
           
          }

          try
          {
            if (newDoc)
            {
              DatabaseDef schemaDb = SchemaToDatabaseDef(schema, true);

              if (schema.ElementDefinitions.Count == 0)
              {
                throw new ApplicationException("The schema file is corrupt");
              }

              string tmp = null;

              bool isOldType = true;
              if (dr != null)
              {
                tmp = host.GetTempFileName();
                string val = dr.GetString(0);
                if (val != null && val[0] == '<')
                {
                  File.WriteAllText(tmp, val);
                }
                else
                {
                  isOldType = false;
                  File.WriteAllBytes(tmp, Convert.FromBase64String(val));
                }
              }
              Schema oldSchema = new Schema();
              if (dr != null)
              {
                if (isOldType == true)
                {
                  oldSchema = (Schema)host.ReadObjectXml(false, tmp, oldSchema);
                }
                else
                {
                  oldSchema = (Schema)host.ReadObjectXml(true, tmp, oldSchema);
                }
                File.Delete(tmp);
              }

              if(oldSchema.CreateDate != null)
              {
                DateTime createDate = DateTime.Parse(oldSchema.CreateDate);
              }

              DatabaseDef oldDef = SchemaToDatabaseDef(oldSchema, false);

              MaxFieldTypeSize = 50 ; 

              schemaDb.CompareWith(csex, oldDef);

              schemaDb.Prune();
              schemaDb.Prune();

              if (dr != null) dr.Close();

              if (schemaDb.Tables.Count > 0 || schemaDb.NewRoot)
              {
                host.DebugTrace("SqlDbAdmin", "DATABASE UPGRADE REQUIRED. " + schemaDb.Tables.Count.ToString() + " Table(s) need updating.");
                // fire upgrade module
                res = true;

                ApplyUpgrade(conn, schemaDb);

                host.DebugTrace("SqlDbAdmin", "SUCCESS: DATABASE UPGRADE SUCCEEDED.");
              }
            }
          }
          finally
          {
            if (conn != null) conn.Close();
          }

          return res;
        }
        finally
        {
          doneUpgrade = true;
        }
      }
    }
  }
}
