/*
 * Checks the designation master through IDEMasterDAL. It adds rows with sequential keys and keeps
 * ModiBy, updates by key and returns blank rows for unknown keys. It also rejects a taken DesiName
 * and orders keys by id or by name. Deletion must clear EmplDesiID in UCSaleChanMast rather than
 * remove the sales channel row. Each test runs on a new instance with its own dataLib and master.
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
    public class DesignationMasterTests
    {
        private readonly DataLib dataLib = TestDatabase.Create();
        private readonly IDEMasterDAL master;

        public DesignationMasterTests()
        {
            this.master = new DesignationMaster(this.dataLib);
        }

        /// <summary>
        /// ModiBy is set to 5 on every added row so a test can check that it is stored along with
        /// the name.
        /// </summary>
        private void Add(String name)
        {
            DataRow row = this.master.GetMasterRow(0);
            row["DesiName"] = name;
            row["ModiBy"] = 5;
            Assert.True(this.master.SaveMaster(row));
        }

        [Fact]
        public void SaveMaster_AddsWithNextIdThenUpdatesByKey()
        {
            this.Add("Clerk");
            // The apostrophe in the name must round-trip through the save.
            this.Add("Clerk's Aide");
            DataRow row = this.master.GetMasterRow(2);
            Assert.Equal("Clerk's Aide", row["DesiName"]);
            // ModiBy may come back as another numeric type, so it is converted before comparing.
            Assert.Equal(5, Convert.ToInt32(row["ModiBy"]));

            row["DesiName"] = "Manager";
            this.master.SaveMaster(row);
            Assert.Equal("Manager", this.master.GetMasterRow(2)["DesiName"]);
            Assert.Equal(new[] { 1, 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }

        [Fact]
        public void GetMasterRow_ReturnsSavedRowOrBlankDetachedRow()
        {
            this.Add("Clerk");
            Assert.Equal("Clerk", this.master.GetMasterRow(1)["DesiName"]);

            // Key 7 is unused, so a blank row carrying DesiID, DesiName and ModiBy is expected.
            TestDatabase.AssertBlankRow(this.master.GetMasterRow(7), "DesiID", "DesiName", "ModiBy");
        }

        [Fact]
        public void ValidateMaster_RejectsTakenNameButNotItsOwn()
        {
            this.Add("Clerk");
            DataRow row = this.master.GetMasterRow(0);
            row["DesiName"] = "Clerk";

            Bralerio.AppServices.Exception.Exception exception =
                Assert.Throws<Bralerio.AppServices.Exception.Exception>(() => this.master.ValidateMaster(row));
            // Unlike the category test, the field name must match "DesiName" exactly, without
            // trimming.
            Assert.Equal("DesiName", Assert.Single(exception.Errors).Field);
            // Validating the saved row against itself must pass, returning false.
            Assert.False(this.master.ValidateMaster(this.master.GetMasterRow(1)));
        }

        [Fact]
        public void GetMasterKeyData_OrdersByIdOrByName()
        {
            this.Add("Manager");
            this.Add("Clerk");
            Assert.Equal(new[] { 1, 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("DesiID")));
            // The sort key "Designation", not the column name, orders by name: Manager is 1 and
            // Clerk is 2, so Clerk comes first, giving 2, 1.
            Assert.Equal(new[] { 2, 1 }, TestDatabase.Keys(this.master.GetMasterKeyData("Designation")));
            // An empty sort column falls back to key order.
            Assert.Equal(new[] { 1, 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }

        [Fact]
        public void DeleteMaster_RemovesRowAndClearsSalesChannelLinks()
        {
            this.Add("Clerk");
            this.Add("Manager");
            // Links sales channel 1 to designation 1 with no group, so the delete has a reference
            // to clear.
            this.dataLib.ExecuteNonQuery(CommandType.Text,
                "INSERT INTO UCSaleChanMast (SaleChanID, SaleChanGrouID, EmplDesiID) VALUES (1, Null, 1)");

            Assert.True(this.master.DeleteMaster(1));
            Assert.Equal(new[] { 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
            Assert.Equal(1, Convert.ToInt32(this.dataLib.ExecuteScalar(CommandType.Text,
                "SELECT COUNT(*) FROM UCSaleChanMast WHERE SaleChanID = 1 AND EmplDesiID IS NULL")));
        }
    }
}
