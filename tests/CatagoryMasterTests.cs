/*
 * Checks the category master through IDEMasterDAL: adding with sequential keys, updating by key,
 * blank rows for unknown keys, duplicate Description checks, key ordering, and deletion that
 * leaves UCGrouMast rows in place with their CateID cleared. xUnit builds a new class instance for
 * each test, so every test sets up its own dataLib and master.
 */
#region Namespaces
using System;
using System.Data;

using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;
using Xunit;
#endregion
namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold.Tests
{
    public class CatagoryMasterTests
    {
        private readonly DataLib dataLib = TestDatabase.Create();
        private readonly IDEMasterDAL master;

        public CatagoryMasterTests()
        {
            this.master = new CatagoryMaster(this.dataLib);
        }

        /// <summary>
        /// The row from GetMasterRow(0) has no key, so SaveMaster adds it; the tests expect keys 1,
        /// 2, 3… in the order of adding.
        /// </summary>
        private void Add(String description)
        {
            DataRow row = this.master.GetMasterRow(0);
            row["Description"] = description;
            Assert.True(this.master.SaveMaster(row));
        }

        [Fact]
        public void SaveMaster_AddsWithNextIdThenUpdatesByKey()
        {
            this.Add("Gold");
            // The quote in O'Brien must survive the save and the read back.
            this.Add("O'Brien");
            DataRow row = this.master.GetMasterRow(2);
            Assert.Equal("O'Brien", row["Description"]);

            // A row read back with key 2 is updated in place, so the key list stays 1, 2 with no
            // third row.
            row["Description"] = "Silver";
            this.master.SaveMaster(row);
            Assert.Equal("Silver", this.master.GetMasterRow(2)["Description"]);
            Assert.Equal(new[] { 1, 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }

        [Fact]
        public void GetMasterRow_ReturnsSavedRowOrBlankDetachedRow()
        {
            this.Add("Gold");
            Assert.Equal("Gold", this.master.GetMasterRow(1)["Description"]);

            // Key 7 matches nothing, so a blank detached row with both columns is expected.
            TestDatabase.AssertBlankRow(this.master.GetMasterRow(7), "CateID", "Description");
        }

        [Fact]
        public void ValidateMaster_RejectsTakenDescriptionInAnyCaseButNotItsOwn()
        {
            this.Add("Gold");
            DataRow row = this.master.GetMasterRow(0);
            // Differs from the saved "Gold" only in case, yet it must still be rejected.
            row["Description"] = "gold";

            Bralerio.AppServices.Exception.Exception exception =
                Assert.Throws<Bralerio.AppServices.Exception.Exception>(() => this.master.ValidateMaster(row));
            // The field name is trimmed before comparing, so padding around it does not matter.
            Assert.Equal("Description", Assert.Single(exception.Errors).Field.Trim());
            Assert.False(this.master.ValidateMaster(this.master.GetMasterRow(1)));
        }

        [Fact]
        public void GetMasterKeyData_OrdersByDescriptionOrById()
        {
            this.Add("Silver");
            this.Add("Gold");
            this.Add("O'Brien");
            // Silver, Gold and O'Brien get keys 1, 2, 3; sorted by Description (Gold, O'Brien,
            // Silver) that gives 2, 3, 1.
            Assert.Equal(new[] { 2, 3, 1 }, TestDatabase.Keys(this.master.GetMasterKeyData("Description")));
            Assert.Equal(new[] { 1, 2, 3 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }

        [Fact]
        public void DeleteMaster_RemovesRowAndClearsGroupLinks()
        {
            this.Add("Gold");
            this.Add("Silver");
            this.dataLib.ExecuteNonQuery(CommandType.Text,
                "INSERT INTO UCGrouMast (GrouID, CateID, RatiID) VALUES (1, 1, Null)");

            Assert.True(this.master.DeleteMaster(1));
            Assert.Equal(new[] { 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
            // The group row must still exist, with only its CateID set to null.
            Assert.Equal(1, Convert.ToInt32(this.dataLib.ExecuteScalar(CommandType.Text,
                "SELECT COUNT(*) FROM UCGrouMast WHERE GrouID = 1 AND CateID IS NULL")));
        }
    }
}
