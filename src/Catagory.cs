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
    #region Catagory

    /// <summary>
    /// Summary description for Catagory.
    /// </summary>
    public class Catagory
    {
        #region Class Member Declarations

        private DataLib dataLibrary = null;

        #endregion

        #region Constructor

        public Catagory(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #endregion

        #region DataAccess Functions

        /// <summary>
        /// Get the Catagory, based on the primary key.
        /// </summary>
        /// <param name="catagoryID">contains the primary key to identify the record.</param>
        /// <returns>retursn the Catagory row</returns>
        internal DataRow GetCatagoryRow(Object catagoryID)
        {
            String strSQLQuery = "";
            DataTable catagoryDataTable = null;
            DataRow catagoryRow = null;
            try
            {
                // The key is converted to Int32 before it is appended, so a non-numeric key throws
                // a FormatException and no command is sent.
                strSQLQuery = " EXECUTE spCatagoryGetRow " + Convert.ToInt32(catagoryID);
                catagoryDataTable = this.dataLibrary.GetDataTable(strSQLQuery);
                // When no row matches, a new detached row with the same columns is returned
                // instead of null. Callers always get a row shaped like the result set.
                catagoryRow = (catagoryDataTable.Rows.Count >= 1)
                   ? catagoryDataTable.Rows[0] : catagoryDataTable.NewRow();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            return catagoryRow;
        }

        /// <summary>
        /// Deletes the Catagory, based on the primary key.
        /// </summary>
        /// <param name="catagoryID">contains the primary key to identify the record.</param>
        /// <returns>returns true if the function success in updating.</returns>
        internal Boolean DeleteCatagory(Object catagoryID)
        {
            Boolean isSuccess = false;
            String strSQLQuery = "";
            try
            {
                strSQLQuery = "EXECUTE spCatagoryDelete " + Convert.ToInt32(catagoryID);
                this.dataLibrary.ExecuteNonQuery(CommandType.Text, strSQLQuery);

                // Group rows that pointed at the deleted category keep existing with a null
                // CateID.
                strSQLQuery = "UPDATE UCGrouMast SET CateID=Null WHERE CateID = "
                    + Convert.ToInt32(catagoryID);
                this.dataLibrary.ExecuteNonQuery(CommandType.Text, strSQLQuery);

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
        /// Saves the Catagory.
        /// </summary>
        /// <param name="catagory">contains the catagory based on 
        /// the key, it either creates or updates the catagory record.</param>
        /// <returns>returns true if the function success in saving.</returns>
        internal Boolean SaveCatagory(DataRow catagory)
        {
            StringBuilder strSQLQuery = null;
            Boolean isSuccess = false;
            Int32 key = 0;
            try
            {
                strSQLQuery = new StringBuilder();

                if (catagory["CateID"] == DBNull.Value)
                {
                    // The ID is computed from the current maximum before the insert runs; the save
                    // procedure takes the next free ID when another save has taken this one.
                    key = this.GetNewID("UCCategory", "CateID");
                    strSQLQuery.Append("EXECUTE spCatagorySave ");
                }
                else
                {
                    key = Convert.ToInt32(catagory["CateID"]);
                    strSQLQuery.Append("EXECUTE spCatagoryUpdate ");
                }

                // Single quotes in the description are escaped before it is placed in the command
                // text.
                strSQLQuery.Append(StringLibrary.
                    ConvertToEscapeQuote(Convert.ToString(catagory["Description"])
                    ,"'","'") + ",");

                // The key is the last argument for both procedures: description first, then the
                // key.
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
            finally
            {
                strSQLQuery = null;
            }
            return isSuccess;
        }

        /// <summary>
        /// Get the Catagory Table, based on the key.
        /// </summary>
        /// <returns>returns the Catagory Table.</returns>
        internal DataTable GetCatagoryKeyData(String orderByColumn)
        {
            DataTable catagoryKeyTable = null;
            String sortColumn = "";
            String sqlQuery = "";
            try
            {
                // If empty string then set value as "" which get all the records.
                // In stored procedure nvarchar will be cast to sql_variant type.
                sortColumn = (orderByColumn.Trim() != "")
                    ? "'" + orderByColumn.Replace("'", "''") + "'" : "''";
                sqlQuery = "EXECUTE spCategoryGetKeyRows " + sortColumn;
                catagoryKeyTable = this.dataLibrary.GetDataTable(sqlQuery);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            return catagoryKeyTable;
        }

        /// <summary>
        /// Get the next auto increment value.
        /// </summary>
        /// <param name="tableName">name of the table.</param>
        /// <param name="columName">name of the colume for which the auto increment value is found.</param>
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
                // This is a fallback to 1 if the query returns no row or a null.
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
