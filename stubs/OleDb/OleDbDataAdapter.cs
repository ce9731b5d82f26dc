// Stand-in for the Jet OLE DB provider: fills a DataTable from a command run on an SQLite file.
#region Namespaces
using System;
#endregion
namespace System.Data.OleDb
{
    /// <summary>
    /// Fills a DataTable with the result of its select command.
    /// </summary>
    public class OleDbDataAdapter
    {
        #region Class Member Declarations
        private OleDbCommand selectCommand = null;
        #endregion
        #region Constructor
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }
        #endregion
        #region Member Methods
        /// <summary>
        /// Adds the result's rows to the table, and its columns even when no row comes back.
        /// </summary>
        /// <param name="dataTable">the table to fill.</param>
        /// <returns>returns the number of rows added.</returns>
        public Int32 Fill(DataTable dataTable)
        {
            Int32 rowCount = dataTable.Rows.Count;
            this.selectCommand.Run(command =>
            {
                using (IDataReader reader = command.ExecuteReader())
                {
                    dataTable.Load(reader);
                }
                return null;
            });
            return dataTable.Rows.Count - rowCount;
        }
        #endregion
    }
}
