#region Namespaces
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;

using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.Exception;
#endregion
namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold
{
    /// <summary>
    /// Summary description for SalesChannelGroup.
    /// </summary>
    public class SalesChannelGroup
    {
        #region Class Member Declarations
        private DataLib dataLibrary = null;
        #endregion
        #region Constructor
        public SalesChannelGroup(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region DataAccess

        /// <summary>
        /// Gets the SalesChannelGroup table.
        /// </summary>
        /// <param name="orderByColumn">contains the sort column.</param>
        /// <returns>returns the SalesChannelGroup table.</returns>
        internal DataTable GetMasterKeyData(String orderByColumn)
        {
            DataTable SalesChannelGroupKeyDataTable = null;
            String sortColumn = "";
            String sqlQuery = "";
            try
            {
                sortColumn = orderByColumn;
                if (sortColumn.Trim() == "")
                {
                    sqlQuery = "SELECT SaleChanGrouID FROM vwSalesChannelGroup";
                }
                else
                {
                    sqlQuery = "SELECT SaleChanGrouID FROM vwSalesChannelGroup ORDER BY " + sortColumn;
                }
                SalesChannelGroupKeyDataTable = this.dataLibrary.GetDataTable(sqlQuery, CommandType.Text);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            return SalesChannelGroupKeyDataTable;
        }

        /// <summary>
        /// Gets the SalesChannelGroup data row based on primarykey.
        /// </summary>
        /// <param name="salesChannelGrpID">contains the primary key.</param>
        /// <returns>retruns the SalesChannelGroup data row.</returns>
        internal DataRow GetMasterRow(Object salesChannelGrpID)
        {
            DataTable SalesChannelGroupDataTable = null;
            DataRow SalesChannelGroupRow = null;
            try
            {
                SalesChannelGroupDataTable = this.dataLibrary.GetDataTable("EXECUTE spSalesChannelGroupGetRow " +
                    Convert.ToInt32(salesChannelGrpID));
                // A missing key gives a blank detached row.
                SalesChannelGroupRow = (SalesChannelGroupDataTable.Rows.Count >= 1)
                   ? SalesChannelGroupDataTable.Rows[0] : SalesChannelGroupDataTable.NewRow();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            return SalesChannelGroupRow;
        }

        /// <summary>
        /// Deletes the SalesChannelGroup data row based on the primarykey.
        /// </summary>
        /// <param name="salesChannelGrpID">contains the primary key.</param>
        /// <returns>retruns true if the delete operation is successfully completed.</returns>
        internal Boolean DeleteMaster(Object salesChannelGrpID)
        {
            ErrorCollection errors = new ErrorCollection();
            Boolean isSuccess = false;
            String sqlQuery = "";
            try
            {
                sqlQuery = "EXECUTE spSalesChannelGroupDelete " + Convert.ToInt32(salesChannelGrpID);
                this.dataLibrary.ExecuteNonQuery(CommandType.Text, sqlQuery);
                isSuccess = true;
            }
            catch (OleDbException dbException)
            {
                if (dbException.ErrorCode == -2147467259)
                {
                    errors.Add(new Error(ErrorTypes.UniqueError, SeverityTypes.Error, 0,
                                                           "Code", 
                                                           "Current record cannot be deleted because of it's relation in the other masters."));
                    // The message is reported as a UniqueError on Code so callers can handle it
                    // like the duplicate checks.
                    throw new Bralerio.AppServices.Exception.Exception(errors);
                }
                else
                { throw; }
            }
            catch
            {
                throw;
            }
            return isSuccess;
        }

        /// <summary>
        /// Saves the SalesChannelGroup data row.
        /// </summary>
        /// <param name="salesChannelGrpRow">contains the SalesChannelGroup row to bs saved.</param>
        /// <returns>returns true if the save operation is successfully completed.</returns>
        internal Boolean SaveMaster(DataRow salesChannelGrpRow)
        {
            StringBuilder strSQLQuery = null;
            Boolean isSuccess = false;
            Int32 key = 0;
            try
            {
                strSQLQuery = new StringBuilder();
                key = salesChannelGrpRow["SaleChanGrouID"] == DBNull.Value ? 0
                    : Convert.ToInt32(salesChannelGrpRow["SaleChanGrouID"]);
                if (key == 0)
                {
                    // The ID is computed from the current maximum right before the insert; the save
                    // procedure takes the next free ID when another save has taken this one.
                    key = GetNewID("UCSaleChanGrou", "SaleChanGrouID");
                    strSQLQuery.Append("EXECUTE spSalesChannelGroupSave " + key + ",");

                    strSQLQuery.Append(StringLibrary.
                        ConvertToEscapeQuote(Convert.ToString(salesChannelGrpRow["SaleChanGrouCode"]),
                        "'", "'") + ",");
                    strSQLQuery.Append(StringLibrary.
                       ConvertToEscapeQuote(Convert.ToString(salesChannelGrpRow["SaleChanGrouDesc"]),
                       "'", "'"));
                }
                else
                {
                    strSQLQuery.Append("EXECUTE spSalesChannelGroupUpdate ");
                    strSQLQuery.Append(StringLibrary.ConvertToEscapeQuote(
                        Convert.ToString(salesChannelGrpRow["SaleChanGrouCode"]),
                        "'", "'") + ",");

                    strSQLQuery.Append(StringLibrary.ConvertToEscapeQuote(
                        Convert.ToString(salesChannelGrpRow["SaleChanGrouDesc"]),
                        "'", "'") + ",");
                    strSQLQuery.Append(key);
                }
                this.dataLibrary.ExecuteNonQuery(CommandType.Text, strSQLQuery.ToString());
                isSuccess = true;
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            finally
            {
                strSQLQuery = null;
            }
            return isSuccess;
        }

        /// <summary>
        /// Get the next auto increment value.
        /// </summary>
        /// <param name="tableName">name of the table.</param>
        /// <param name="columName">name of the colume for which 
        /// the auto increment value is found.</param>
        /// <returns>returns the next auto increment value.</returns>
        private Int32 GetNewID(String tableName, String columName)
        {
            String sqlQuery = "";
            Int32 newID = 0;
            DataTable maxIDDataTable = null;
            try
            {
                sqlQuery = " Select IIF(IsNull(Max(" + columName + ")),0,Max(" +
                     columName + ")) + 1 as NewID From " + tableName;
                maxIDDataTable = this.dataLibrary.GetDataTable(sqlQuery);
                if ((maxIDDataTable.Rows.Count > 0)
                    && (maxIDDataTable.Rows[0]["NewID"] != DBNull.Value))
                {
                    newID = Convert.ToInt32(maxIDDataTable.Rows[0]["NewID"]);
                }
                else
                {
                    newID = 1;
                }
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }

            return newID;
        }
        #endregion
    }
}
