/*
 * Checks the rating master through IDEMasterDAL, where a row has both a RatiCode and a
 * Description. The tests cover sequential keys on add, updates by key, and a zero RatiID treated
 * as a new row. They also cover blank rows for unknown keys, one exception naming both taken
 * fields, and key order by code, by description or by id. Deletion must clear RatiID in UCGrouMast
 * rather than remove the group row. Each test gets a new instance with its own dataLib and master.
 */
#region Namespaces
using System;
using System.Data;
using System.Linq;

using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;
using Xunit;
#endregion
namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold.Tests
{
    public class RatingMasterTests
    {
        private readonly DataLib dataLib = TestDatabase.Create();
        private readonly IDEMasterDAL master;

        public RatingMasterTests()
        {
            this.master = new RatingMaster(this.dataLib);
        }

        /// <summary>
        /// Sets every column the master stores, with ModiBy fixed at 5, before saving a row that
        /// has no key.
        /// </summary>
        private void Add(String code, String description)
        {
            DataRow row = this.master.GetMasterRow(0);
            row["RatiCode"] = code;
            row["Description"] = description;
            row["ModiBy"] = 5;
            Assert.True(this.master.SaveMaster(row));
        }

        [Fact]
        public void SaveMaster_AddsWithNextIdThenUpdatesByKey()
        {
            this.Add("A", "Good");
            this.Add("B", "Buyer's pick");
            DataRow row = this.master.GetMasterRow(2);
            Assert.Equal("Buyer's pick", row["Description"]);

            // Only the code changes, so the update must keep key 2 and leave the Description as it
            // was.
            row["RatiCode"] = "C";
            this.master.SaveMaster(row);
            Assert.Equal("C", this.master.GetMasterRow(2)["RatiCode"]);
            Assert.Equal(new[] { 1, 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }

        /// <summary>
        /// A RatiID of 0 set explicitly must still count as no key.
        /// </summary>
        [Fact]
        public void SaveMaster_TreatsZeroIdAsNew()
        {
            this.Add("A", "Good");
            DataRow row = this.master.GetMasterRow(0);
            // Without this line the row would have no key value at all; with 0 the save must add
            // key 2 rather than update a row keyed 0.
            row["RatiID"] = 0;
            row["RatiCode"] = "B";
            row["Description"] = "Fair";
            row["ModiBy"] = 5;

            this.master.SaveMaster(row);
            // "A" holds key 1, so the new row is expected at key 2.
            Assert.Equal("B", this.master.GetMasterRow(2)["RatiCode"]);
        }

        [Fact]
        public void GetMasterRow_ReturnsSavedRowOrBlankDetachedRow()
        {
            this.Add("A", "Good");
            Assert.Equal("A", this.master.GetMasterRow(1)["RatiCode"]);

            // Key 7 matches nothing, so all four columns must be present and blank.
            TestDatabase.AssertBlankRow(this.master.GetMasterRow(7), "RatiID", "RatiCode", "Description", "ModiBy");
        }

        [Fact]
        public void ValidateMaster_ReportsTakenCodeAndDescriptionTogetherButNotItsOwn()
        {
            this.Add("A", "Good");
            DataRow row = this.master.GetMasterRow(0);
            // Both values repeat the saved row, so both must be reported in a single exception
            // rather than stopping at the first.
            row["RatiCode"] = "A";
            row["Description"] = "Good";

            Bralerio.AppServices.Exception.Exception exception =
                Assert.Throws<Bralerio.AppServices.Exception.Exception>(() => this.master.ValidateMaster(row));
            // The expected field names are "ratiCode" then "ratiDesc", in that order; Select from
            // System.Linq pulls them out for comparison.
            Assert.Equal(new[] { "ratiCode", "ratiDesc" }, exception.Errors.Select(error => error.Field));
            // The saved row checked against itself must find no clash and return false.
            Assert.False(this.master.ValidateMaster(this.master.GetMasterRow(1)));
        }

        [Fact]
        public void GetMasterKeyData_OrdersByCodeByDescriptionOrById()
        {
            // Keys come out as B Fair = 1, C Average = 2 and A Best = 3.
            this.Add("B", "Fair");
            this.Add("C", "Average");
            this.Add("A", "Best");
            // Code order A, B, C gives 3, 1, 2; Description order Average, Best, Fair gives 2, 3,
            // 1.
            Assert.Equal(new[] { 3, 1, 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("RatiCode")));
            Assert.Equal(new[] { 2, 3, 1 }, TestDatabase.Keys(this.master.GetMasterKeyData("Description")));
            Assert.Equal(new[] { 1, 2, 3 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
        }

        [Fact]
        public void DeleteMaster_RemovesRowAndClearsGroupLinks()
        {
            this.Add("A", "Good");
            this.Add("B", "Fair");
            // Links group 1 to rating 1 only, with no category, so the delete has a RatiID to
            // clear.
            this.dataLib.ExecuteNonQuery(CommandType.Text,
                "INSERT INTO UCGrouMast (GrouID, CateID, RatiID) VALUES (1, Null, 1)");

            Assert.True(this.master.DeleteMaster(1));
            Assert.Equal(new[] { 2 }, TestDatabase.Keys(this.master.GetMasterKeyData("")));
            // The group row must remain, with only its RatiID set to null.
            Assert.Equal(1, Convert.ToInt32(this.dataLib.ExecuteScalar(CommandType.Text,
                "SELECT COUNT(*) FROM UCGrouMast WHERE GrouID = 1 AND RatiID IS NULL")));
        }
    }
}
