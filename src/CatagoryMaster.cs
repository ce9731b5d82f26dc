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
    /// Summary description for CatagoryMaster.
    /// </summary>
    public class CatagoryMaster : IDEMasterDAL
    {
        #region Class Member Declarations
        private DataLib dataLibrary = null;
        #endregion
        #region Constructor
        public CatagoryMaster(DataLib dataLib)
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
                return checkMaster.CheckUniqueValidation(masterRow, DEMasters.Catagory);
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
        /// Gets the Catagory data row based on the primarykey.
        /// </summary>
        /// <param name="primarykey">contains the primary key.</param>
        /// <returns>retruns the catagory data row.</returns>
        public DataRow GetMasterRow(Object primaryKey)
        {
            Catagory catagoryMaster = null;
            try
            {
                catagoryMaster = new Catagory(dataLibrary);
                return catagoryMaster.GetCatagoryRow(primaryKey);

            }
            catch
            {
                throw;
            }
            finally
            {
                catagoryMaster = null;
            }
        }

        /// <summary>
        /// Deletes the Catagory data row based on the primarykey.
        /// </summary>
        /// <param name="primarykey">contains the primary key.</param>
        /// <returns>retruns true if the delete operation is successfully completed.</returns>
        public Boolean DeleteMaster(Object primaryKey)
        {
            Catagory catagoryMaster = null;
            try
            {
                catagoryMaster = new Catagory(dataLibrary);
                return catagoryMaster.DeleteCatagory(primaryKey);
            }
            catch
            {
                throw;
            }
            finally
            {
                catagoryMaster = null;
            }
        }

        /// <summary>
        /// Saves the Catagory data row.
        /// </summary>
        /// <param name="masterRow">contains the master row to be saved.</param>
        /// <returns>returns true if the save operation is successfully completed.</returns>
        public Boolean SaveMaster(DataRow masterRow)
        {
            Catagory catagoryMaster = null;
            try
            {
                catagoryMaster = new Catagory(dataLibrary);
                return catagoryMaster.SaveCatagory(masterRow);
            }
            catch
            {
                throw;
            }
            finally
            {
                catagoryMaster = null;
            }
        }

        /// <summary>
        /// Gets the Catagory table.
        /// </summary>
        /// <param name="sortColumn">contains the sortColumn.</param>
        /// <returns>returns the Catagory master data table.</returns>
        public DataTable GetMasterKeyData(String sortColumn)
        {
            Catagory catagoryMaster = null;
            try
            {
                catagoryMaster = new Catagory(dataLibrary);
                return catagoryMaster.GetCatagoryKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                catagoryMaster = null;
            }
        }
        #endregion
    }
}
