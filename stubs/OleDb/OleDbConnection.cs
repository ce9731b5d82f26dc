// Stand-in for the Jet OLE DB provider: the database named by the connection string is an
// SQLite file, reached through Microsoft.Data.Sqlite.
#region Namespaces
using System;
using System.Data.Common;
using Microsoft.Data.Sqlite;
#endregion
namespace System.Data.OleDb
{
    /// <summary>
    /// A connection to the SQLite file named by "Data Source=" in an OLE DB connection string.
    /// </summary>
    public class OleDbConnection
    {
        #region Class Member Declarations
        private String connectionString = "";
        private SqliteConnection connection = null;
        #endregion
        #region Constructor
        public OleDbConnection(String connectionString)
        {
            this.connectionString = connectionString;
        }
        #endregion
        #region Member Methods
        /// <summary>
        /// The open SQLite connection the commands run on.
        /// </summary>
        internal SqliteConnection Connection
        {
            get { return this.connection; }
        }

        /// <summary>
        /// Opens the file, creating it when missing, with foreign keys enforced.
        /// </summary>
        public void Open()
        {
            DbConnectionStringBuilder oleDbBuilder = new DbConnectionStringBuilder();
            SqliteConnectionStringBuilder sqliteBuilder = new SqliteConnectionStringBuilder();
            try
            {
                oleDbBuilder.ConnectionString = this.connectionString;
                sqliteBuilder.DataSource = Convert.ToString(oleDbBuilder["Data Source"]);
                sqliteBuilder.ForeignKeys = true;
                this.connection = new SqliteConnection(sqliteBuilder.ToString());
                this.connection.Open();
                // Jet's one-argument IsNull(x); ISNULL is a keyword in SQLite, so
                // OleDbCommand renames the call to this function.
                this.connection.CreateFunction("JetIsNull",
                    (Object value) => value == null || value == DBNull.Value);
            }
            catch (SqliteException exception)
            {
                throw new OleDbException(exception.Message);
            }
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        public void Close()
        {
            if (this.connection != null)
            {
                this.connection.Dispose();
                this.connection = null;
            }
        }
        #endregion
    }
}
