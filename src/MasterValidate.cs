/*
 * Checks a master row for values that would duplicate another stored record before that row is
 * saved, for the designation, rating, category and sales channel group masters chosen by a
 * DEMasters value. Each check queries the row's unique column and, when the row already has a key,
 * excludes that key so a record being edited does not clash with itself. Duplicates are gathered
 * as UniqueError entries in one ErrorCollection, and if any exist a single application exception
 * carrying them all is thrown. When nothing is found the method returns false, so callers learn of
 * duplicates only through the exception.
 */
#region Namespaces
using System;
using System.Data;
using System.Data.OleDb;

using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.Exception;
using Bralerio.Shared.VMGold;
#endregion
namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold
{
    /// <summary>
    /// Summary description for MasterValidate.
    /// </summary>
    internal class MasterValidate
    {
        #region Class Member Declarations
        /// <summary>
        /// Data access object passed in by the caller; all queries here run through it.
        /// </summary>
        private DataLib dataLibrary = null;
        #endregion
        #region Constructor
        public MasterValidate(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #endregion
        #region Member Methods
        /// <summary>
        /// Validates if the Unique values are not duplicated.
        /// </summary>
        /// <param name="masterRow">data row contains the unique changes.</param>
        /// <param name="deMaster">Base master type.</param>
        /// <returns>returns false; duplicates raise an exception.</returns>
        internal Boolean CheckUniqueValidation(DataRow masterRow, DEMasters deMaster)
        {
            // Never set to true, so every normal return is false.
            Boolean isExist = false;
            Int32 pk = 0;
            DataTable checkUniqueDataTable = null;
            String sqlQuery = "";
            int designationID = 0, ratingCodeCount =0,ratingDescCount =0, salesChannel =0;
            try
            {
                // One collection gathers every duplicate found, so all of them are reported in a
                // single exception.
                ErrorCollection errors = new ErrorCollection();
                // A DEMasters value without a case here skips all checks and returns false.
                switch (deMaster)
                {
                    case DEMasters.Designation:
                        // A DBNull DesiID is read as 0, which is treated as a new record.
                        designationID = (masterRow["DesiID"] == DBNull.Value)
                            ? 0 : Convert.ToInt32(masterRow["DesiID"]);
                        // A new record is compared with every stored designation, while an
                        // existing one excludes its own DesiID; for example, saving DesiID 5 named
                        // Manager when only DesiID 5 has that name gives a count of 0 and no
                        // error.
                        if (designationID == 0)
                        {
                           sqlQuery = 
                           "SELECT COUNT(*) FROM UCEmplDesiMast WHERE DesiName = " + StringLibrary.ConvertToEscapeQuote(Convert.ToString(masterRow["DesiName"]), "'", "'");
                        }
                        else
                        {
                            sqlQuery = 
                                "SELECT COUNT(*) FROM UCEmplDesiMast WHERE DesiID <> " + designationID
                                + "  AND DesiName = " + StringLibrary.ConvertToEscapeQuote(Convert.ToString(masterRow["DesiName"]), "'", "'");
                        }
                        // COUNT(*) gives the number of other rows with the same DesiName; any
                        // count above zero adds one error on the DesiName field.
                        Int32 resultValue = Convert.ToInt32(dataLibrary.ExecuteScalar(CommandType.Text, sqlQuery));
                        if (resultValue > 0)
                        {
                            errors.Add(new Error(ErrorTypes.UniqueError, SeverityTypes.Error, 0,
                                                                    "DesiName", "Duplicate Designation."));
                        }
                        break;
                    case DEMasters.Rating:
                        // Both rating checks run before either result is tested, so a row that
                        // repeats both code and description reports two errors together.
                        ratingCodeCount = RatingCodeCheckUnique(masterRow);
                        ratingDescCount = RatingDescCheckUnique(masterRow);
                        // A code clash adds an error on ratiCode and a description clash adds a
                        // separate one on ratiDesc.
                        if (ratingCodeCount > 0)
                        {
                            errors.Add(new Error(ErrorTypes.UniqueError, SeverityTypes.Error, 0,
                                                                        "ratiCode", "Duplicate Rating Code."));
                        }
                        if (ratingDescCount > 0)
                        {
                            errors.Add(new Error(ErrorTypes.UniqueError, SeverityTypes.Error, 0,
                                                                     "ratiDesc", "Duplicate Rating Description."));
                        }
                        break;
                    case DEMasters.Catagory:
                        // Category uses the number of rows returned rather than COUNT, with the
                        // same rule: a DBNull CateID is compared against all rows, otherwise its
                        // own CateID is excluded.
                        if (masterRow["CateID"] == DBNull.Value)
                        {
                            pk = 0;
                            sqlQuery = "Select (CateID) From UCCategory Where Description = " + StringLibrary.ConvertToEscapeQuote(Convert.ToString(masterRow["Description"]), "'", "'");
                            checkUniqueDataTable = dataLibrary.GetDataTable(sqlQuery);
                        }
                        else
                        {
                            pk = Convert.ToInt32(masterRow["CateID"]);
                            sqlQuery = "Select (CateID) From UCCategory Where Description = " + StringLibrary.ConvertToEscapeQuote(Convert.ToString(masterRow["Description"]), "'", "'") + " and CateID <> " + pk;
                            checkUniqueDataTable = dataLibrary.GetDataTable(sqlQuery);
                        }
                        if (checkUniqueDataTable.Rows.Count > 0)
                        {
                            errors.Add(new Error(ErrorTypes.UniqueError, SeverityTypes.Error, 0,
                                                                            " Description ", "Duplicate Catagory."));
                        }
                        break;
                    case DEMasters.SalesChannelGroup:
                        salesChannel = SalesChannelGroupCheckUnique(masterRow);
                        if (salesChannel > 0)
                        {
                            errors.Add(new Error(ErrorTypes.UniqueError, SeverityTypes.Error, 0,
                                                                        "Code", "Duplicate Sales Channel Group Code."));
                        }
                        break;
                }
                // Only UniqueError entries decide whether to throw; with none, the method goes on
                // to return false.
                if (errors.Filter(ErrorTypes.UniqueError).Count > 0)
                {
                    // The exception carries the whole collection, one entry for each duplicated
                    // field.
                    throw new Bralerio.AppServices.Exception.Exception(errors);
                }
                
                return isExist;
            }
            catch (Bralerio.AppServices.Exception.Exception exception)
            {
                throw exception;
            }
            catch (OleDbException)
            {
                throw ;
            }
            catch
            {
                throw;
            }
            finally
            {
                sqlQuery = null;
            }
        }

        /// <summary>
        /// Check the Rating Code for duplication.
        /// </summary>
        /// <param name="masterRow">data row to check.</param>
        /// <returns>returns no of duplicate records.</returns>
        private Int32 RatingCodeCheckUnique(DataRow masterRow)
        {
            String sqlQuery = "";
            Int32 returnValue = 0;
            Int32 ratingMasterPk = 0;
            DataTable ratingUniqueDataTable = null;
            try
            {
                // Only DBNull marks a new rating here; a RatiID of 0 takes the other branch and
                // excludes rows whose RatiID is 0.
                if (masterRow["RatiID"] == DBNull.Value)
                {
                    ratingMasterPk = 0;
                    sqlQuery = "Select (RatiID) From UCRatiMast Where RatiCode = " + StringLibrary.ConvertToEscapeQuote(Convert.ToString(masterRow["RatiCode"]), "'", "'");
                    ratingUniqueDataTable = dataLibrary.GetDataTable(sqlQuery);
                }
                else
                {
                    ratingMasterPk = Convert.ToInt32(masterRow["RatiID"]);
                    sqlQuery = "Select (RatiID) From UCRatiMast Where RatiCode = " + StringLibrary.ConvertToEscapeQuote(Convert.ToString(masterRow["RatiCode"]), "'", "'") + " And RatiID <> " + ratingMasterPk;
                    ratingUniqueDataTable = dataLibrary.GetDataTable(sqlQuery);
                }
                // The number of matching rows is returned, so 0 means the code is free and any
                // higher value means a clash.
                returnValue = ratingUniqueDataTable.Rows.Count;
                return returnValue;
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Check the Rating Description for duplication.
        /// </summary>
        /// <param name="masterRow">data row to check.</param>
        /// <returns>returns no of duplicate records.</returns>
        private Int32 RatingDescCheckUnique(DataRow masterRow)
        {
            String sqlQuery = "";
            Int32 returnValue = 0;
            Int32 ratingMasterPk = 0;
            DataTable ratingUniqueDataTable = null;
            try
            {
                // Same rule as the code check, applied to the Description column of UCRatiMast.
                if (masterRow["RatiID"] == DBNull.Value)
                {
                    ratingMasterPk = 0;
                    sqlQuery = "Select (RatiID) From UCRatiMast Where Description = " + StringLibrary.ConvertToEscapeQuote(Convert.ToString(masterRow["Description"]), "'", "'");
                    ratingUniqueDataTable = dataLibrary.GetDataTable(sqlQuery);
                }
                else
                {
                    ratingMasterPk = Convert.ToInt32(masterRow["RatiID"]);
                    sqlQuery = "Select (RatiID) From UCRatiMast Where Description = " + StringLibrary.ConvertToEscapeQuote(Convert.ToString(masterRow["Description"]), "'", "'") + " And RatiID <> " + ratingMasterPk;
                    ratingUniqueDataTable = dataLibrary.GetDataTable(sqlQuery);
                }
                returnValue = ratingUniqueDataTable.Rows.Count;
                return returnValue;
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Check the SalesChannelGroup CODE for duplication.
        /// </summary>
        /// <param name="masterRow">data row to check.</param>
        /// <returns>returns no of duplicate records.</returns>
        private Int32 SalesChannelGroupCheckUnique(DataRow masterRow)
        {
            String sqlQuery = "";
            String code = "";
            Int32 returnValue = 0;
            Int32 salesChannelGroupMasterPk = 0;
            try
            {
                // DBNull and 0 are both read as a new group, so no ID is excluded for them.
                salesChannelGroupMasterPk = (masterRow["SaleChanGrouID"] == DBNull.Value)
                    ? 0 : Convert.ToInt32(masterRow["SaleChanGrouID"]);
                // The code is trimmed and its single quotes doubled here, then wrapped in quotes
                // below, so a code of " A'1 " is compared as 'A''1'; a DBNull code becomes an
                // empty string.
                code = masterRow["SaleChanGrouCode"].ToString().Trim().Replace("'", "''");

                if (salesChannelGroupMasterPk == 0)
                {
                    sqlQuery = "SELECT COUNT(SaleChanGrouID) FROM UCSaleChanGrou WHERE SaleChanGrouCode = '" + code
                        + "'";
                }
                else
                {
                    sqlQuery = "SELECT COUNT(SaleChanGrouID) FROM UCSaleChanGrou WHERE " +
                        " SaleChanGrouID <> " + salesChannelGroupMasterPk
                        + " AND SaleChanGrouCode = '" + code + "'";
                }
                // ExecuteScalar returns the COUNT, which becomes the number of other groups with
                // the same code.
                returnValue = Convert.ToInt32(dataLibrary.ExecuteScalar(CommandType.Text, sqlQuery));
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }

            return returnValue;
        }
      #endregion
    }
}
