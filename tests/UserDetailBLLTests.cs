/*
 * Exercises the user data operations end to end against a real SQLite file. The constructor points
 * DbHelperSQL at a fresh temp file, so every test starts from empty tables created by the schema
 * script. Chain builds a four-level invite chain for the referral tests. Column flattens one
 * result column so whole ordered lists can be compared. Several tests seed rows with raw SQL
 * through DbHelperSQL to set fields, such as AddTime, that the tested calls do not expose.
 */
using System.Data;
using System.IO;
using System.Linq;
using ExchangeBLL;
using ExchangeDAL;
using ExchangeModel;
using Xunit;

namespace ExchangeTests
{
    /// <summary>
    /// UserDetailBLL 的测试, each on a new database file
    /// </summary>
    public class UserDetailBLLTests
    {
        private readonly UserDetailBLL bll = new UserDetailBLL();

        public UserDetailBLLTests()
        {
            // xUnit creates a new instance per test, so this runs once per test; connectionString
            // is static, and every later call in the test uses this file.
            DbHelperSQL.connectionString = "Data Source=" + Path.GetTempFileName();
        }

        private bool AddUser(string UserID, string UserMobile = null, string UserInvitationCode = null)
        {
            // Mobile and invitation code default to null, which is stored as NULL.
            return bll.Add(new UserDetail { UserID = UserID, UserNikeName = "nick " + UserID, UserMobile = UserMobile, UserInvitationCode = UserInvitationCode });
        }

        private void Chain()
        {
            // Each user gets mobile m+id and code C+id, while binding mobiles are t+id, so tests
            // can tell TldList's mobile from UserDetail's. The bindings form a←b←c←d: b used code
            // Ca, c used Cb and d used Cc.
            foreach (var UserID in new[] { "a", "b", "c", "d" })
            {
                AddUser(UserID, "m" + UserID, "C" + UserID);
            }
            bll.UpdateTLDValue("b", "Ca", "tb");
            bll.UpdateTLDValue("c", "Cb", "tc");
            bll.UpdateTLDValue("d", "Cc", "td");
        }

        private static object[] Column(DataTable table, string name)
        {
            // Values keep row order, so assertions check ordering too.
            return table.Rows.Cast<DataRow>().Select(row => row[name]).ToArray();
        }

        [Fact]
        public void Users()
        {
            Assert.True(AddUser("a", "100", "CA"));
            Assert.True(AddUser("b", "200", "CB"));
            // A second row with UserID a must be rejected by the database.
            Assert.Throws<Microsoft.Data.Sqlite.SqliteException>(() => AddUser("a"));
            // Newest first: b was added after a.
            Assert.Equal(new object[] { "b", "a" }, Column(bll.GetUserDetailData(), "UserID"));
            Assert.Equal("200", bll.UserDetail("b").Rows[0]["UserMobile"]);
            Assert.Equal("CA", bll.UserDetailsData("a").Rows[0]["UserInvitationCode"]);
            Assert.Equal("nick a", bll.UserDetails("a").UserNikeName);
            Assert.Null(bll.UserDetails("x"));
            Assert.True(bll.UserExits("a") && bll.MobileExits("100") && bll.InvitationCodeExits("CB"));
            Assert.False(bll.UserExits("x") || bll.MobileExits("300") || bll.InvitationCodeExits("CX"));
        }

        [Fact]
        public void Profile()
        {
            AddUser("a");
            Assert.True(bll.UpdateNikeName("Alice", "a"));
            Assert.True(bll.UpdateUserIcon("a.png", "a"));
            Assert.Equal("Alice", bll.UserDetails("a").UserNikeName);
            Assert.Equal("a.png", bll.UserDetails("a").UserIcon);
            Assert.False(bll.UpdateNikeName("Xavier", "x"));
        }

        [Fact]
        public void DeleteUser()
        {
            AddUser("a");
            Assert.True(bll.DeleteUser("a"));
            Assert.False(bll.UserExits("a"));
            Assert.False(bll.DeleteUser("a"));
        }

        [Fact]
        public void PushNews()
        {
            Assert.True(bll.PushNewsAdd(new UserPushNews { UserID = "a", NewsTitle = "title", NewsContent = "content" }));
            Assert.True(DbHelperSQL.Exists("select 1 from UserPushNews where UserID='a' and NewsTitle='title' and NewsContent='content'"));
        }

        [Fact]
        public void UserExcit()
        {
            Assert.False(bll.UserIsExcit("a"));
            Assert.True(bll.AddUserIsExcit("a"));
            Assert.True(bll.UserIsExcit("a"));
        }

        [Fact]
        public void Points()
        {
            AddUser("a");
            Assert.False(bll.UserIntegralChange("x", 5, "none"));
            Assert.False(DbHelperSQL.Exists("select 1 from IntegralRecord"));
            // Dated far in the past, so it falls outside a 1-month window. It does not touch
            // UserIntegral, which ends at 0 + 10 - 3 = 7.
            DbHelperSQL.ExecuteSql("insert into IntegralRecord(UserID, ChangeIntegral, Remark, AddTime) values('a', 40, 'old', '2000-01-01 00:00:00')");
            Assert.True(bll.UserIntegralChange("a", 10, "task"));
            Assert.True(bll.UserIntegralChange("a", -3, "spend"));
            Assert.Equal(7, bll.UserDetails("a").UserIntegral);
            // Newest RecordID first within the last month; old is excluded.
            Assert.Equal(new object[] { "spend", "task" }, Column(bll.GetIntegralRecord(1, 5, "a", 1), "Remark"));
            // With a 1000-month window all three rows qualify; page 2 of size 2 skips spend and
            // task, leaving old.
            Assert.Equal("old", bll.GetIntegralRecord(2, 2, "a", 1000).Rows[0]["Remark"]);
            var statistics = bll.GetStatistics("a", 1);
            Assert.Single(statistics.Rows);
            // SQLite's 'now' is UTC, hence UtcNow; only the +10 counts toward Income.
            Assert.Equal(System.DateTime.UtcNow.ToString("yyyy-MM"), statistics.Rows[0]["Month"]);
            Assert.Equal(10.0, statistics.Rows[0]["Income"]);
        }

        [Fact]
        public void Position()
        {
            AddUser("a");
            Assert.True(bll.UpdateMBAmount("a", 100.5m));
            Assert.True(bll.AutoUpdateMBAmount("a", -20.25m));
            Assert.Equal(80.25m, bll.UserDetails("a").UserMBAmount);
        }

        [Fact]
        public void Contracts()
        {
            AddUser("a");
            DbHelperSQL.ExecuteSql("insert into UserContract(UserID, SortLevel, CurrencyName, ContractStatues, IsIceAssets, ContractAmount) values('a', 1, 'BTC', 'open', '0', 10.5), ('a', 1, 'BTC', 'open', '1', 2.25), ('b', 1, 'BTC', 'open', '0', 7)");
            var contracts = bll.GetMyContract(1, 10, "a", 1, "BTC", "open", "0");
            // Only a's non-ice BTC row matches all the filters.
            Assert.Single(contracts.Rows);
            Assert.Equal(10.5, contracts.Rows[0]["ContractAmount"]);
            // Refresh sums both of a's contracts, 10.5 + 2.25, and ignores b's.
            Assert.Equal(12.75m, bll.RefreshUserDetails("a").UserMBAmount);
        }

        [Fact]
        public void Assets()
        {
            DbHelperSQL.ExecuteSql("insert into UserAssets(UserID, AssertType, CurrencyEN, Amount) values('a', 'spot', 'TriCoin', 1.5), ('a', 'wallet', 'TriCoin', 2), ('a', 'spot', 'BTC', 4), ('b', 'spot', 'TriCoin', 8)");
            Assert.Single(bll.GetAllAssets("a", "spot", "TriCoin").Rows);
            Assert.Equal(4.0, bll.GetMyAssets("a", "BTC").Rows[0]["Amount"]);
            // TriCoin sums across asset types, 1.5 + 2; b's 8 is excluded.
            Assert.Equal(3.5, bll.GetMyTriCoin("a").Rows[0]["Amount"]);
            Assert.Empty(bll.GetMyAssets("a", "ETH").Rows);
        }

        [Fact]
        public void CalculatePowerAndSignIn()
        {
            Assert.True(bll.AddCalculationPower("a", 2));
            // A PowerType 2 row is not a sign-in.
            Assert.False(bll.IsSignIn("a"));
            Assert.True(bll.AddCalculationPower("a", 1));
            Assert.True(bll.IsSignIn("a"));
            // Two rows inserted without a CalculatePower value are expected to sum to 2.0.
            Assert.Equal(2.0, bll.GetUserCalculatePower("a").Rows[0]["CalculatePower"]);
            // Page 2 of size 1 is the older row, the PowerType 2 one.
            var list = bll.GetUserCalculatePowerList("a", 2, 1);
            Assert.Equal(2L, list.Rows[0]["PowerType"]);
        }

        [Fact]
        public void TldBinding()
        {
            Chain();
            Assert.True(bll.Exists("b") && bll.ExistsMobile("tb") && bll.MobileExits("mb"));
            // a is the root and has no TldList row; mb is a UserDetail mobile and tb a TldList
            // one.
            Assert.False(bll.Exists("a") || bll.ExistsMobile("mb") || bll.MobileExits("tb"));
            Assert.False(bll.ExistsGetTld("b"));
            Assert.True(bll.UpdateTldAmount("b", 1.5));
            Assert.True(bll.ExistsGetTld("b"));
            // a has no binding row, so TldAmount totals 0.0, and it has one direct invitee, b.
            Assert.Equal(new object[] { 0.0, 1L }, bll.GetTLDStatistics("a").Rows[0].ItemArray);
            // Rebinding with an unknown code still succeeds but clears b's inviter.
            Assert.True(bll.UpdateTLDValue("b", "nobody", "tb"));
            Assert.Empty(bll.GetFirstID("b").Rows);
            Assert.Empty(bll.GetTldList("a").Rows);
        }

        [Fact]
        public void TldChain()
        {
            Chain();
            // From d, the first, second and third inviters are c, b and a.
            Assert.Equal(new object[] { "c", "b", "a" }, new[] { bll.GetFirstID("d"), bll.GetSecondID("d"), bll.GetThirdID("d") }.Select(table => table.Rows[0]["UserID"]));
            // c has only two inviters above it.
            Assert.Empty(bll.GetThirdID("c").Rows);
            Assert.True(bll.TldListExists("d", "c"));
            Assert.False(bll.TldListExists("d", "a"));
            bll.UpdateTldAmount("c", 1.5);
            // c goes from 1.5 to 3.5; a has no binding row to add to.
            Assert.True(bll.UserShareTld("c", 2));
            Assert.False(bll.UserShareTld("a", 2));
            DataRow inviter = bll.GetFTldModel("d").Rows[0];
            Assert.Equal(new object[] { "c", "nick c", 3.5 }, new[] { inviter["UserID"], inviter["UserNikeName"], inviter["TldAmount"] });
        }

        [Fact]
        public void TldMembers()
        {
            Chain();
            DataTable team = bll.GetMyTeam(1, 10, "a");
            // Levels count down from a; page 2 of size 2 below holds only the third member, d.
            Assert.Equal(new object[] { "b", "c", "d" }, Column(team, "UserID"));
            Assert.Equal(new object[] { 1L, 2L, 3L }, Column(team, "Level"));
            Assert.Equal(new object[] { "d" }, Column(bll.GetMyTeam(2, 2, "a"), "UserID"));
            // Direct invitees only, so c and d are absent.
            Assert.Equal(new object[] { "b" }, Column(bll.GetTldList("a"), "UserID"));
            Assert.Equal(new object[] { "nick b" }, Column(bll.GetTldModel(1, 10, "a"), "UserNikeName"));
        }
    }
}
