/*
 * Reads, deletes, saves and lists designation records in UCEmplDesiMast by building SQL text and
 * passing it to the DataLib held by the instance. Reading a row and saving go through stored
 * procedures, while deleting and listing keys use plain statements. SaveDesignation chooses insert
 * or update by whether DesiID is DBNull, and for an insert takes the next ID from GetNewID before
 * running the save procedure. Every method lets database and other exceptions propagate unchanged,
 * so callers learn of failures only through exceptions.
 */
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
    #region Designation
    /// <summary>
    /// Summary description for Designation.
    /// </summary>
    public class Designation
    {
        #region Class Member Declarations
        /// <summary>
        /// Data access object supplied by the caller; every query in this class runs through it,
        /// and the class never replaces it after construction.
        /// </summary>
        private DataLib dataLibrary = null;
        #endregion
        #region Constructor
        public Designation(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
            
        }
        #endregion
        #region Data Access Functions
        /// <summary>
        /// Gets the designation, based on the primary key.
        /// </summary>
        /// <param name="designationID">contains the primary key to identify the record.</param>
        /// <returns>returns the designation row.</returns>
        internal DataRow GetDesignationRow(Object designationID)
        {
            DataTable designationDataTable = null;
            DataRow designationRow = null;
            try
            {
                // The key is converted to Int32 before it goes into the statement text, so a
                // non-numeric key throws a conversion exception before any query runs.
                designationDataTable = this.dataLibrary.GetDataTable("EXECUTE spEmployeeDesignationGetRow "
                                    + Convert.ToInt32(designationID));

                // When no row matches, a new detached row from the same table is returned, giving
                // the caller the result's columns with no values; for example, an ID of 999 with
                // no record yields an empty row rather than null.
                designationRow = (designationDataTable.Rows.Count >= 1)
                    ? designationDataTable.Rows[0] : designationDataTable.NewRow();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            return designationRow;
        }

        /// <summary>
        /// Deletes the designation, based on the primary key.
        /// </summary>
        /// <param name="designationID">contains the primary key to identify the record.</param>
        /// <returns>returns true if the function success in updating.</returns>
        internal Boolean DeleteDesignation(Object designationID)
        {
            Boolean isSuccess = false;
            int designationId = 0;
            String sqlString = "";
            try
            {
                designationId = Convert.ToInt32(designationID);
                // Rows in UCSaleChanMast that refer to this designation have their EmplDesiID
                // cleared before the designation row is deleted, so no sales channel is left
                // pointing at a removed DesiID.
                this.dataLibrary.ExecuteNonQuery(CommandType.Text,
                 "UPDATE UCSaleChanMast SET EmplDesiID = NULL WHERE EmplDesiID = " + designationId);
                sqlString = "DELETE FROM UCEmplDesiMast WHERE DesiID = " + designationId;
                this.dataLibrary.ExecuteNonQuery(CommandType.Text, sqlString);
                // Reached only when both statements succeed; any failure throws, so the method
                // never returns false.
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
        /// Saves the designation.
        /// </summary>
        /// <param name="designationDataRow">contains the designation 
        /// row, it either creates or updates the record.</param>
        /// <returns>returns true if the function success in saving.</returns>
        internal Boolean SaveDesignation(DataRow designationDataRow)
        {
            StringBuilder strSQLQuery = null;
            String sqlString = "";
            Boolean isSuccess = false;
            Int32 id = 0, modiBy = 0;
            try
            {
                strSQLQuery = new StringBuilder();
                // A DBNull DesiID marks a new record, whose ID comes from GetNewID and which goes
                // to the save procedure; any other value is kept as the key for the update
                // procedure.
                if (designationDataRow["DesiID"] == DBNull.Value)
                {
                    id = GetNewID("UCEmplDesiMast", "DesiID");
                    sqlString = " spEmployeeDesignationSave ";
                }
                else
                {
                    id = Convert.ToInt32(designationDataRow["DesiID"]);
                    sqlString = " spEmployeeDesignationUpdate ";

                }
                // A missing ModiBy is sent as 0.
                modiBy = designationDataRow["ModiBy"] == DBNull.Value 
                    ? 0 : Convert.ToInt32(designationDataRow["ModiBy"]);
                strSQLQuery.Append("EXECUTE " + sqlString);
                strSQLQuery.Append(StringLibrary.
                    ConvertToEscapeQuote(
                    Convert.ToString(designationDataRow["DesiName"]), 
                    "'", "'") + ",");

                // Arguments follow the order name, ModiBy, ID; for example, DesiID 7 with ModiBy 3
                // ends the statement with ",3,7".
                strSQLQuery.Append(modiBy + "," + id );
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
        /// Get the designation table, based on the key.
        /// </summary>
        /// <returns>returns the designation table.</returns>
        internal DataTable GetDesignationKeyData(String orderByColumn)
        {
            DataTable designationKeyTable = null;
            String sortColumn = null;
            try
            {
                // A null orderByColumn throws here because Trim is called on it; the quoted value
                // is used only to pick a query and is never sent to the database.
                sortColumn = (orderByColumn.Trim() != "")
                    ? "'" + orderByColumn + "'" : "''";
                // Only an exact "DesiID" or a blank value lists IDs from the table sorted by ID;
                // any other text, such as "desiid" or "Designation", lists IDs from
                // vwEmployeeDesignation ordered by Designation.
                if (sortColumn == "'DesiID'" || sortColumn == "''")
                {
                    designationKeyTable = this.dataLibrary.GetDataTable(
                    "SELECT DesiID FROM UCEmplDesiMast ORDER BY DesiID");
                }
                else
                {
                    designationKeyTable = this.dataLibrary.GetDataTable(
                    "SELECT DesiID FROM vwEmployeeDesignation ORDER BY Designation");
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
            return designationKeyTable;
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
                // IIF and IsNull turn an empty table's NULL maximum into 0, so the result is the
                // maximum plus one: a highest DesiID of 41 gives 42 and an empty table gives 1.
                // The names are concatenated into the statement, so they must be plain column and
                // table identifiers.
                sqlQuery = " Select IIF(IsNull(Max(" + columName + ")),0,Max(" +
                     columName + ")) + 1 as NewID From " + tableName;
                maxIDDataTable = this.dataLibrary.GetDataTable(sqlQuery);
                // Falls back to 1 when the query returns no row or a NULL value.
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
