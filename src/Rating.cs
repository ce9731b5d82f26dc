#region Namespaces
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;

using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
#endregion

namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold
{
    #region Rating
    /// <summary>
    /// Summary description for Rating.
    /// </summary>
    internal class Rating
    {
        #region Class Member Declarations
        private DataLib dataLibrary = null;
        #endregion

        #region Constructor
        internal Rating(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region DataAccess Functions

        /// <summary>
        /// Get the rating row, based on the primary key.
        /// </summary>
        /// <param name="primaryKey">contains the primary key to identify the record.</param>
        /// <returns>retursn the rating row</returns>
        internal DataRow GetMasterRow(Object primaryKey)
        {
            DataTable ratingMasterDataTable = null;
            DataRow ratingMasterRow = null;
            try
            {
                ratingMasterDataTable = this.dataLibrary.GetDataTable("Execute spRatingGetRow " + Convert.ToInt32(primaryKey));
                // A missing key gives a blank detached row.
                ratingMasterRow = (ratingMasterDataTable.Rows.Count >= 1)
                   ? ratingMasterDataTable.Rows[0] : ratingMasterDataTable.NewRow();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            return ratingMasterRow;
        }

        /// <summary>
        /// Deletes the rating row, based on the key.
        /// </summary>
        /// <param name="primaryKey">contains the primary key to identify the record.</param>
        /// <returns>returns true if the function success in updating.</returns>
        internal Boolean DeleteMaster(Object primaryKey)
        {
            Boolean isSuccess = false;
            String sqlQuery = "";
            try
            {
                sqlQuery = " DELETE FROM UCRatiMast WHERE RatiID = " + Convert.ToInt32(primaryKey);
                this.dataLibrary.ExecuteNonQuery(CommandType.Text, sqlQuery);
                sqlQuery = " UPDATE UCGrouMast SET RatiID = NULL  WHERE RatiID = " + Convert.ToInt32(primaryKey);
                this.dataLibrary.ExecuteNonQuery(CommandType.Text, sqlQuery);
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
            return isSuccess;
        }

        /// <summary>
        /// Saves the rating.
        /// </summary>
        /// <param name="masterRow">contains the rating row, it either creates or updates the record.</param>
        /// <returns>returns true if the function success in saving.</returns>
        internal Boolean SaveMaster(DataRow masterRow)
        {
            StringBuilder strSQLQuery = null;
            Boolean isSuccess = false;
            Int32 key = 0;
            try
            {
                strSQLQuery = new StringBuilder();
                // Zero is treated like null here, unlike Catagory and Designation.
                if (masterRow["RatiID"] == DBNull.Value || Convert.ToInt32(masterRow["RatiID"]) == 0)
                {
                    key = this.GetNewID("UCRatiMast", "RatiID");
                    strSQLQuery.Append("Execute spRatingSave ");
                }
                else
                {
                    key = Convert.ToInt32(masterRow["ratiID"]);
                    strSQLQuery.Append("Execute spRatingUpdate ");
                }

                strSQLQuery.Append(StringLibrary.
                    ConvertToEscapeQuote(Convert.ToString(masterRow["ratiCode"]), "'", "'") + ",");

                strSQLQuery.Append(StringLibrary.
                    ConvertToEscapeQuote(Convert.ToString(masterRow["Description"]), "'", "'") + ",");

                // ModiBy must be set, because a DBNull value makes Convert.ToInt32 throw and
                // nothing is saved.
                strSQLQuery.Append(Convert.ToInt32(masterRow["ModiBy"]) + " ,");
                strSQLQuery.Append(key);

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
            return isSuccess;
        }

        /// <summary>
        /// Get the rating table, based on the key.
        /// </summary>
        /// <returns>returns the rating table.</returns>
        internal DataTable GetMasterKeyData(String sortColumn)
        {
            DataTable ratingMasterKeyTable = null;
            String sorColumn = "";
            try
            {
                // If empty string then set value as "" which get all the records.
                // In stored procedure nvarchar will be cast to sql_variant type.
                sorColumn = (sortColumn.Trim() != "") ? "'[" + sortColumn.Replace("'", "''") + "]'" : "''";
                ratingMasterKeyTable =
                     this.dataLibrary.GetDataTable("Execute spRatingGetKeyRow " + sorColumn);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            return ratingMasterKeyTable;
        }

        /// <summary>
        /// Get the next auto increment value.
        /// </summary>
        /// <param name="tableName">name of the table.</param>
        /// <param name="columName">name of the colume for which the 
        /// auto increment value is found.</param>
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

    #endregion
}
