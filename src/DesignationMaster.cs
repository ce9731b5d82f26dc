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
    /// Summary description for DesignationMaster.
    /// </summary>
    public class DesignationMaster : IDEMasterDAL
    {
        #region Class Member Declarations
        private DataLib dataLibrary = null;
        #endregion
        #region Constructor
        public DesignationMaster(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }
        #endregion
        #region IDEMaster Interface Implementations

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
                return checkMaster.CheckUniqueValidation(masterRow, DEMasters.Designation);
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

        /// <summary>
        /// Gets the Designation data row based on the primarykey.
        /// </summary>
        /// <param name="primarykey">contains the primary key.</param>
        /// <returns>retruns the Designation data row.</returns>
        public DataRow GetMasterRow(Object primaryKey)
        {
            Designation designationMaster = null;
            try
            {
                designationMaster = new Designation(dataLibrary);
                return designationMaster.GetDesignationRow(primaryKey);

            }
            catch
            {
                throw;
            }
            finally
            {
                designationMaster = null;
            }
        }
        
        /// <summary>
        /// Deletes the Designation data row based on the primarykey.
        /// </summary>
        /// <param name="primarykey">contains the primary key.</param>
        /// <returns>retruns true if the delete operation is successfully completed.</returns>
        public Boolean DeleteMaster(Object primaryKey)
        {
            Designation designationMaster = null;
            try
            {
                designationMaster = new Designation(dataLibrary);
                return designationMaster.DeleteDesignation(primaryKey);
            }
            catch
            {
                throw;
            }
            finally
            {
                designationMaster = null;
            }
        }
        
        /// <summary>
        /// Saves the Designation data row.
        /// </summary>
        /// <param name="masterRow">contains the master row to be saved.</param>
        /// <returns>returns true if the save operation is successfully completed.</returns>
        public Boolean SaveMaster(DataRow masterRow)
        {
            Designation designationMaster = null;
            try
            {
                designationMaster = new Designation(dataLibrary);
                return designationMaster.SaveDesignation(masterRow);
            }
            catch
            {
                throw;
            }
            finally
            {
                designationMaster = null;
            }
        }

        /// <summary>
        /// Gets the Designation table.
        /// </summary>
        /// <param name="sortColumn">contains the sortColumn.</param>
        /// <returns>returns the Designation master data table.</returns>
        public DataTable GetMasterKeyData(String sortColumn)
        {
            Designation designationMaster = null;
            try
            {
                designationMaster = new Designation(dataLibrary);
                return designationMaster.GetDesignationKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                designationMaster = null;
            }
        }
        #endregion
    }
}
