#region Namespaces
using System;
using System.Data;
#endregion
namespace Bralerio.AppServices.DataAccess.IDAL.VMGold
{
    /// <summary>
    /// The data access calls of a data entry master.
    /// </summary>
    public interface IDEMasterDAL
    {
        /// <summary>
        /// Validates the master before going to save.
        /// </summary>
        /// <param name="masterRow">contains the master row to check.</param>
        /// <returns>returns false; duplicates raise an exception.</returns>
        Boolean ValidateMaster(DataRow masterRow);

        /// <summary>
        /// Gets the master row based on the primary key; a blank row when none matches.
        /// </summary>
        /// <param name="primaryKey">contains the primary key.</param>
        /// <returns>returns the master data row.</returns>
        DataRow GetMasterRow(Object primaryKey);

        /// <summary>
        /// Deletes the master row based on the primary key.
        /// </summary>
        /// <param name="primaryKey">contains the primary key.</param>
        /// <returns>returns true if the delete operation is successfully completed.</returns>
        Boolean DeleteMaster(Object primaryKey);

        /// <summary>
        /// Saves the master row: a row without a key is created, one with a key updated.
        /// </summary>
        /// <param name="masterRow">contains the master row to be saved.</param>
        /// <returns>returns true if the save operation is successfully completed.</returns>
        Boolean SaveMaster(DataRow masterRow);

        /// <summary>
        /// Gets the keys of the master in the order of the sort column.
        /// </summary>
        /// <param name="sortColumn">contains the sort column.</param>
        /// <returns>returns the key data table.</returns>
        DataTable GetMasterKeyData(String sortColumn);
    }
}
