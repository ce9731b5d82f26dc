/*
 * Opens the database file named by the first argument, running the statements of VMGold.sql only
 * when that file did not exist yet. It then validates and saves one category per remaining
 * argument, printing the errors of any it rejects, and prints the stored categories in Description
 * order.
 */
#region Namespaces
using System;
using System.Data;
using System.IO;

using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.Exception;
using Bralerio.Shared.DataAccess;
#endregion
namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold.Example
{
    /// <summary>
    /// Saves the categories named on the command line and lists every category in Description order.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Usage: example &lt;database file&gt; &lt;description&gt;…
        /// </summary>
        public static Int32 Main(String[] args)
        {
            DataLib dataLib = null;
            IDEMasterDAL catagoryMaster = null;
            DataRow catagoryRow = null;
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: example <database file> <description>...");
                return 1;
            }
            // This is checked before any connection opens, because opening a missing file creates
            // it; checked later, the schema would never be built.
            Boolean isNew = !File.Exists(args[0]);
            dataLib = new DataLib("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + args[0]);
            if (isNew)
            {
                // The schema is applied statement by statement, as Jet takes one at a time.
                foreach (String statement in
                    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VMGold.sql")).Split(';'))
                {
                    // Skips pieces that are only whitespace, such as any text after the final
                    // semicolon.
                    if (statement.Trim() != "")
                    {
                        dataLib.ExecuteNonQuery(CommandType.Text, statement);
                    }
                }
            }
            catagoryMaster = new CatagoryMaster(dataLib);
            for (Int32 index = 1; index < args.Length; index++)
            {
                // A blank row is expected here, and SaveMaster creates it as a new category
                // because it has no key.
                catagoryRow = catagoryMaster.GetMasterRow(0);
                catagoryRow["Description"] = args[index];
                try
                {
                    // A taken Description throws, which skips the save; the loop then goes on with
                    // the next argument.
                    catagoryMaster.ValidateMaster(catagoryRow);
                    catagoryMaster.SaveMaster(catagoryRow);
                }
                catch (Bralerio.AppServices.Exception.Exception exception)
                {
                    foreach (Error error in exception.Errors)
                    {
                        Console.WriteLine(args[index] + ": " + error.Message);
                    }
                }
            }
            // The key table gives the order, and each full row is then read again by its CateID.
            foreach (DataRow keyRow in catagoryMaster.GetMasterKeyData("Description").Rows)
            {
                catagoryRow = catagoryMaster.GetMasterRow(keyRow["CateID"]);
                Console.WriteLine(catagoryRow["CateID"] + "  " + catagoryRow["Description"]);
            }
            // Returns 0 even when some arguments were rejected.
            return 0;
        }
    }
}
