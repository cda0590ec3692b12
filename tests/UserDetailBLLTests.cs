using System.IO;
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
            DbHelperSQL.connectionString = "Data Source=" + Path.GetTempFileName();
        }

        private bool AddUser(string UserID, string UserMobile = null, string UserInvitationCode = null)
        {
            return bll.Add(new UserDetail { UserID = UserID, UserNikeName = "nick " + UserID, UserMobile = UserMobile, UserInvitationCode = UserInvitationCode });
        }

        [Fact]
        public void Users()
        {
            Assert.True(AddUser("a", "100", "CA"));
            Assert.True(AddUser("b", "200", "CB"));
            Assert.Throws<Microsoft.Data.Sqlite.SqliteException>(() => AddUser("a"));
            var rows = bll.GetUserDetailData().Rows;
            Assert.Equal(new object[] { "b", "a" }, new[] { rows[0]["UserID"], rows[1]["UserID"] });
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
    }
}
