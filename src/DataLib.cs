#region Namespaces
using System;
using System.Data;
using System.Data.OleDb;
#endregion
namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// Runs command text on an OLE DB database, with a connection opened and closed for each call.
    /// </summary>
    public class DataLib
    {
        #region Class Member Declarations
        private String connectionString = "";
        #endregion
        #region Constructor
        /// <summary>
        /// Takes the OLE DB connection string, e.g.
        /// Provider=Microsoft.Jet.OLEDB.4.0;Data Source=vmgold.mdb.
        /// </summary>
        public DataLib(String connectionString)
        {
            this.connectionString = connectionString;
        }
        #endregion
        #region Member Methods
        /// <summary>
        /// Gets the rows of a text command.
        /// </summary>
        /// <param name="sqlQuery">contains the command text.</param>
        /// <returns>returns the result table.</returns>
        public DataTable GetDataTable(String sqlQuery)
        {
            return this.GetDataTable(sqlQuery, CommandType.Text);
        }

        /// <summary>
        /// Gets the rows of a command.
        /// </summary>
        /// <param name="sqlQuery">contains the command text.</param>
        /// <param name="commandType">contains how the command text is read.</param>
        /// <returns>returns the result table, with its columns even when no row comes back.</returns>
        public DataTable GetDataTable(String sqlQuery, CommandType commandType)
        {
            return (DataTable)this.Execute(commandType, sqlQuery, delegate(OleDbCommand command)
            {
                DataTable dataTable = new DataTable();
                new OleDbDataAdapter(command).Fill(dataTable);
                return dataTable;
            });
        }

        /// <summary>
        /// Runs a command that returns no rows.
        /// </summary>
        /// <param name="commandType">contains how the command text is read.</param>
        /// <param name="sqlQuery">contains the command text.</param>
        /// <returns>returns the number of rows changed.</returns>
        public Int32 ExecuteNonQuery(CommandType commandType, String sqlQuery)
        {
            return (Int32)this.Execute(commandType, sqlQuery, delegate(OleDbCommand command)
            {
                return command.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// Runs a command and gets its first value.
        /// </summary>
        /// <param name="commandType">contains how the command text is read.</param>
        /// <param name="sqlQuery">contains the command text.</param>
        /// <returns>returns the first column of the first row.</returns>
        public Object ExecuteScalar(CommandType commandType, String sqlQuery)
        {
            return this.Execute(commandType, sqlQuery, delegate(OleDbCommand command)
            {
                return command.ExecuteScalar();
            });
        }

        /// <summary>
        /// Opens a connection, runs the command through the action and closes the connection;
        /// an OleDbException goes to the caller unchanged.
        /// </summary>
        private Object Execute(CommandType commandType, String sqlQuery, Func<OleDbCommand, Object> action)
        {
            OleDbConnection connection = null;
            OleDbCommand command = null;
            try
            {
                connection = new OleDbConnection(this.connectionString);
                command = new OleDbCommand(sqlQuery, connection);
                command.CommandType = commandType;
                connection.Open();
                return action(command);
            }
            catch (OleDbException)
            {
                throw;
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                command = null;
            }
        }
        #endregion
    }
}
