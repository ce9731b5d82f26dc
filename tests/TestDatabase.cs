#region Namespaces
using System;
using System.Data;
using System.IO;
using System.Linq;

using Bralerio.Shared.DataAccess;
using Xunit;
#endregion
namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold.Tests
{
    /// <summary>
    /// A fresh database file made from the shipped schema, as the example makes one.
    /// </summary>
    internal static class TestDatabase
    {
        /// <summary>
        /// Creates the database and returns the DataLib on it.
        /// </summary>
        internal static DataLib Create()
        {
            String path = Path.Combine(Path.GetTempPath(), "vmgold-" + Guid.NewGuid().ToString("N") + ".mdb");
            DataLib dataLib = new DataLib("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path);
            foreach (String statement in
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VMGold.sql")).Split(';'))
            {
                if (statement.Trim() != "")
                {
                    dataLib.ExecuteNonQuery(CommandType.Text, statement);
                }
            }
            return dataLib;
        }

        /// <summary>
        /// Gets the keys of a key table, in its order.
        /// </summary>
        internal static Int32[] Keys(DataTable keyTable)
        {
            return keyTable.Rows.Cast<DataRow>().Select(row => Convert.ToInt32(row[0])).ToArray();
        }

        /// <summary>
        /// Checks that a row is a blank detached row with the given columns.
        /// </summary>
        internal static void AssertBlankRow(DataRow row, params String[] columnNames)
        {
            Assert.Equal(DataRowState.Detached, row.RowState);
            Assert.Equal(columnNames, row.Table.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            Assert.All(row.ItemArray, value => Assert.Equal(DBNull.Value, value));
        }
    }
}
