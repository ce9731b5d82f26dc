/*
 * Serves as the data-access entry point for sales channel group master records behind the
 * IDEMasterDAL interface. Each method creates a new helper bound to the same DataLib, forwards its
 * argument, and returns the helper's result unchanged. Uniqueness checks go to MasterValidate,
 * while reads, deletes, saves and key listings go to SalesChannelGroup. No state carries over
 * between calls apart from the shared data library.
 */
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;


namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold
{
    public class SalesChannelGroupMaster : IDEMasterDAL
    {
        /// <summary>
        /// Set once in the constructor and handed to every helper this class creates, so all calls
        /// go through the same data library.
        /// </summary>
        private DataLib dataLibrary = null;

        public SalesChannelGroupMaster(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }   

        /// <summary>
        /// Returns whatever the uniqueness check reports for the row; this class adds no validation
        /// of its own.
        /// </summary>
        public bool ValidateMaster(System.Data.DataRow saleChanGroupRow)
        {
            MasterValidate masterValDAL = null;
            try
            {
                masterValDAL = new MasterValidate(dataLibrary);
                // The DEMasters.SalesChannelGroup value tells the shared validator which master's
                // rules apply to the row.
                return masterValDAL.CheckUniqueValidation(saleChanGroupRow, Shared.VMGold.DEMasters.SalesChannelGroup);
            }
            catch
            {
                // The bare throw rethrows the exception with its original stack trace, and the
                // finally block still runs first.
                throw;
            }
            finally
            {
                masterValDAL = null;
            }
        }

        /// <summary>
        /// The key is passed through untyped, so its expected type is decided by SalesChannelGroup.
        /// </summary>
        public DataRow GetMasterRow(object primaryKey)
        {
            SalesChannelGroup salesChannelGrpDAL = null;
            try
            {
                salesChannelGrpDAL = new SalesChannelGroup(dataLibrary);
                return salesChannelGrpDAL.GetMasterRow(primaryKey);
            }
            catch
            {
                throw;
            }
            finally
            {
                salesChannelGrpDAL = null;
            }
        }

        public bool DeleteMaster(object salesChannelGrpID)
        {
            SalesChannelGroup salesChannelGrpDAL = null;
            try
            {
                salesChannelGrpDAL = new SalesChannelGroup(dataLibrary);
                return salesChannelGrpDAL.DeleteMaster(salesChannelGrpID);
            }
            catch
            {
                throw;
            }
            finally
            {
                salesChannelGrpDAL = null;
            }
        }

        public bool SaveMaster(System.Data.DataRow salesChannelGrpRow)
        {
            SalesChannelGroup salesChannelGrpDAL = null;
            try
            {
                salesChannelGrpDAL = new SalesChannelGroup(dataLibrary);
                return salesChannelGrpDAL.SaveMaster(salesChannelGrpRow);
            }
            catch
            {
                throw;
            }
            finally
            {
                salesChannelGrpDAL = null;
            }
        }

        /// <summary>
        /// The sort column name is forwarded unchanged to the helper.
        /// </summary>
        public DataTable GetMasterKeyData(string orderByColumn)
        {
            SalesChannelGroup salesChannelGrpDAL = null;
            try
            {
                salesChannelGrpDAL = new SalesChannelGroup(dataLibrary);
                return salesChannelGrpDAL.GetMasterKeyData(orderByColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                salesChannelGrpDAL = null;
            }
        }
    }
}
