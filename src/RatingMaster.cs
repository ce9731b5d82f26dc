#region Namespaces
using System;
using System.Data;

using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.VMGold;
#endregion
namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold
{
    /// <summary>
    /// Summary description for RatingMaster.
    /// </summary>
    public class RatingMaster : IDEMasterDAL
    {
        #region Class Member Declarations
        private DataLib dataLibrary = null;
        #endregion
        #region Constructor
        public RatingMaster(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #endregion
        #region IDEMaster Interface Implementations
        /// <summary>
        /// Gets the Rating data row based on the primarykey.
        /// </summary>
        /// <param name="primarykey">contains the primary key.</param>
        /// <returns>retruns the rating data row.</returns>
        public DataRow GetMasterRow(Object primaryKey)
        {
            Rating ratingMaster = null;
            try
            {
                ratingMaster = new Rating(dataLibrary);
                return ratingMaster.GetMasterRow(primaryKey);

            }
            catch
            {
                throw;
            }
            finally
            {
                ratingMaster = null;
            }
        }

        /// <summary>
        /// Deletes the Rating data row based on the primarykey.
        /// </summary>
        /// <param name="primarykey">contains the primary key.</param>
        /// <returns>retruns true if the delete operation is successfully completed.</returns>
        public Boolean DeleteMaster(Object primaryKey)
        {
            Rating ratingMaster = null;
            try
            {
                ratingMaster = new Rating(dataLibrary);
                return ratingMaster.DeleteMaster(primaryKey);
            }
            catch
            {
                throw;
            }
            finally
            {
                ratingMaster = null;
            }
           
        }

        /// <summary>
        /// Saves the Rating data row.
        /// </summary>
        /// <param name="masterRow">contains the master row to be saved.</param>
        /// <returns>returns true if the save operation is successfully completed.</returns>
        public Boolean SaveMaster(DataRow masterRow)
        {
            Rating ratingMaster = null;
            try
            {
                ratingMaster = new Rating(dataLibrary);
                return ratingMaster.SaveMaster(masterRow);
            }
            catch
            {
                throw;
            }
            finally
            {
                ratingMaster = null;
            }

        }

        /// <summary>
        /// Gets the Rating table.
        /// </summary>
        /// <param name="sortColumn">contains the sortColumn.</param>
        /// <returns>returns the Rating master data table.</returns>
        public DataTable GetMasterKeyData(String sortColumn)
        {
            Rating ratingMaster = null;
            try
            {
                ratingMaster = new Rating(dataLibrary);
                return ratingMaster.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                ratingMaster = null;
            }
        }
        /// <summary>
        /// Validates the master before going to save.
        /// </summary>
        /// <param name="masterRow">contains the master row to check.</param>
        /// <returns>returns false; duplicates raise an exception.</returns>
        public Boolean ValidateMaster(DataRow masterRow)
        {
            MasterValidate checkMaster = null;
            try
            {
                checkMaster = new MasterValidate(dataLibrary);
                return checkMaster.CheckUniqueValidation(masterRow,DEMasters.Rating);
            }
            catch
            {
                throw;
            }
            finally
            {
                checkMaster = null;
            }
        }

        #endregion
    }
}
