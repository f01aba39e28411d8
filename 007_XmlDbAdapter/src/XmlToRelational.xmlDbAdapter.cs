/*
 * Wraps a Windows Forms user control as a query source that serves a database schema, either the
 * inline DatabaseSchema or one resolved from the host through DatabaseSchemaRef and cached.
 * OnLoadComplete stores the host, and GetQueryResultSchema needs that host before it can return
 * anything. StartSession and GetDatabaseSize throw NotImplementedException.
 */
using System;
using System.Windows.Forms;
using ZenriNex;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using static Radeo.Utilities.Utility;
using static XmlDbAdapter.Helper;
using System.Data.Common;

using static ZenriNex.Utility;


namespace XmlDbAdapter
{
	public class FSAdapter : System.Windows.Forms.UserControl, ICeliumClient, IQuerySourceSession, ISchemaSource
	{

        public IQueryEngineHost Host;
        public Schema SchemaRoot = null;
        public string DatabaseSchemaRef = null;

        public Schema DatabaseSchema = new Schema();
        public string DocumentRootFolder;

        private Schema cache_schema;
        /// <summary>
        /// Order matters: a null host gives null, an empty reference gives the inline schema, and
        /// otherwise the cached schema is used. A resolve that yields null or a non-Schema value
        /// leaves the cache empty, so the next call resolves again.
        /// </summary>
        public Schema GetDatabaseSchema(IQueryEngineHost host)
        {
            if (host == null)
                return null;
            if (String.IsNullOrEmpty(this.DatabaseSchemaRef))
                return this.DatabaseSchema;
            if (cache_schema != null)
                return cache_schema;
            cache_schema = host.Resolve(this.DatabaseSchemaRef) as Schema;
            return cache_schema;
        }

        #region IQuerySourceSession Members

        ZenriNex.DatabaseFeatures IQuerySourceSession.Features
        {
            // Returns a new default feature object on every read, so changes made to one instance
            // are not seen by later reads.
            get { return new DatabaseFeatures(); }
        }

        long IQuerySourceSession.GetDatabaseSize()
        {
            throw new NotImplementedException();
        }

        void ISchemaSource.GetQueryResultSchema(out Schema schema, out string rootType)
        {
            if (this.Host == null)
            {
                schema = null;
                rootType = null;
                return;
            }

            // Resolves the schema twice, the second time to read its root type name, so a schema
            // that cannot be resolved fails on .Root rather than returning null.
            schema = this.GetDatabaseSchema(this.Host);
            rootType = GetDatabaseSchema(this.Host).Root.Name;
        }

        void ICeliumClient.OnLoadComplete(IQueryEngineHost ws)
        {
            this.Host = ws;
        }

        private string cache_addr;

        ZenriNex.QuerySource ZenriNex.IQuerySourceSession.StartSession()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
