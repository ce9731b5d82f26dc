/*
 * Tests run SalesChannelGroupMaster, through the IDEMasterDAL interface, against a freshly created
 * database. Each test saves groups through the Add helper and then checks the keys and rows that
 * come back. The tests cover sequential ids and update by key, ids under concurrent saves, blank
 * rows for unsaved ids, duplicate-code validation, key ordering, and refusal to delete a group
 * that a channel references.
 */
#region Namespaces
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;
using Xunit;
#endregion
namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold.Tests
{
    public class SalesChannelGroupMasterTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty database
        /// file.
        /// </summary>
        private readonly DataLib dataLib = TestDatabase.Create();
        private readonly IDEMasterDAL master;

        public SalesChannelGroupMasterTests()
        {
            this.master = new SalesChannelGroupMaster(this.dataLib);
        }

        private void Add(String code, String description)
        {
            // Key 0 has no saved row, so this returns a blank row that SaveMaster treats as new.
            DataRow row = this.master.GetMasterRow(0);
            row["SaleChanGrouCode"] = code;
            row["SaleChanGrouDesc"] = description;
            Assert.True(this.master.SaveMaster(row));
        }

        [Fact]
        public void SaveMaster_AddsWithNextIdThenUpdatesByKey()
        {
            this.Add("RT", "Retail");
            this.Add("WS", "Dealer's trade");
            // The first two saves got ids 1 and 2, so key 2 is the "WS" group.
            DataRow row = this.master.GetMasterRow(2);
            Assert.Equal("Dealer's trade", row["SaleChanGrouDesc"]);

            row["SaleChanGrouDesc"] = "Wholesale";
            this.master.SaveMaster(row);
            Assert.Equal("Wholesale", this.master.GetMasterRow(2)["SaleChanGrouDesc"]);
            // The update kept key 2 rather than adding a third row.
            Assert.Equal(new[] { 1, 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }

        [Fact]
        public void SaveMaster_GivesGroupsSavedAtOnceEachTheirOwnId()
        {
            // All eight tasks block at the barrier and are released together, so their saves
            // overlap; LongRunning gives each its own thread so all eight can reach the barrier.
            Barrier barrier = new Barrier(8);
            Task.WaitAll(Enumerable.Range(0, 8).Select(index => Task.Factory.StartNew(() =>
            {
                barrier.SignalAndWait();
                this.Add("C" + index, "Channel " + index);
            }, TaskCreationOptions.LongRunning)).ToArray());
            // Exactly ids 1 to 8 means no duplicates and no gaps.
            Assert.Equal(Enumerable.Range(1, 8), TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }

        [Fact]
        public void GetMasterRow_ReturnsSavedRowOrBlankDetachedRow()
        {
            this.Add("RT", "Retail");
            Assert.Equal("RT", this.master.GetMasterRow(1)["SaleChanGrouCode"]);

            // Key 7 was never saved.
            TestDatabase.AssertBlankRow(this.master.GetMasterRow(7), "SaleChanGrouID", "SaleChanGrouCode", "SaleChanGrouDesc");
        }

        [Fact]
        public void ValidateMaster_RejectsTakenCodeButNotItsOwn()
        {
            this.Add("RT", "Retail");
            DataRow row = this.master.GetMasterRow(0);
            row["SaleChanGrouCode"] = "RT";
            row["SaleChanGrouDesc"] = "Shops";

            Bralerio.AppServices.Exception.Exception exception =
                Assert.Throws<Bralerio.AppServices.Exception.Exception>(() => this.master.ValidateMaster(row));
            Assert.Equal("Code", Assert.Single(exception.Errors).Field);
            // Revalidating the saved row does not clash with its own code.
            Assert.False(this.master.ValidateMaster(this.master.GetMasterRow(1)));
        }

        [Fact]
        public void GetMasterKeyData_OrdersByColumnOrById()
        {
            this.Add("WS", "Wholesale");
            this.Add("RT", "Retail");
            // Sorted by code, "RT" (id 2) precedes "WS" (id 1).
            Assert.Equal(new[] { 2, 1 }, TestDatabase.Keys(this.master.GetMasterKeyData("SaleChanGrouCode")));
            Assert.Equal(new[] { 1, 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }

        [Fact]
        public void DeleteMaster_RefusesGroupInUseAndDeletesUnused()
        {
            this.Add("RT", "Retail");
            this.Add("WS", "Wholesale");
            // This channel references group 1, which marks it as in use.
            this.dataLib.ExecuteNonQuery(CommandType.Text,
                "INSERT INTO UCSaleChanMast (SaleChanID, SaleChanGrouID, EmplDesiID) VALUES (1, 1, Null)");

            Bralerio.AppServices.Exception.Exception exception =
                Assert.Throws<Bralerio.AppServices.Exception.Exception>(() => this.master.DeleteMaster(1));
            Assert.Equal("Code", Assert.Single(exception.Errors).Field);
            Assert.True(this.master.DeleteMaster(2));
            Assert.Equal(new[] { 1 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }
    }
}
