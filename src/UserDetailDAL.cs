using System;
using System.Data;
using ExchangeModel;

namespace ExchangeDAL
{
    /// <summary>
    /// UserDetail 数据访问
    /// </summary>
    public class UserDetailDAL
    {
        public DataTable GetUserDetailData()
        {
            return DbHelperSQL.Query("select * from UserDetail order by rowid desc");
        }

        public bool DeleteUser(string UserID)
        {
            return DbHelperSQL.ExecuteSql("delete from UserDetail where UserID=@0", UserID) > 0;
        }

        public DataTable GetIntegralRecord(int PageIndex, int PageSize, string UserID, int MonthNumber)
        {
            throw new NotImplementedException();
        }

        public bool UserIntegralChange(string UserID, int ChangeIntegral, string Remark)
        {
            throw new NotImplementedException();
        }

        public bool UserShareTld(string UserID, int UserIntegral)
        {
            throw new NotImplementedException();
        }

        public bool AutoUpdateMBAmount(string UserID, decimal UserMBAmount)
        {
            throw new NotImplementedException();
        }

        public bool UpdateNikeName(string UserNikeName, string UserID)
        {
            return DbHelperSQL.ExecuteSql("update UserDetail set UserNikeName=@0 where UserID=@1", UserNikeName, UserID) > 0;
        }

        public bool UpdateMBAmount(string UserID, decimal UserMBAmount)
        {
            throw new NotImplementedException();
        }

        public bool UpdateTLDValue(string UserID, string UserInvitationCode, string UserMobile)
        {
            throw new NotImplementedException();
        }

        public bool InvitationCodeExits(string UserInvitationCode)
        {
            return DbHelperSQL.Exists("select 1 from UserDetail where UserInvitationCode=@0", UserInvitationCode);
        }

        public bool UpdateTldAmount(string UserID, double Amount)
        {
            throw new NotImplementedException();
        }

        public DataTable GetTldModel(int PageIndex, int PageSize, string TldUserID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMyTeam(int PageIndex, int PageSize, string TldUserID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetTLDStatistics(string UserID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetStatistics(string UserID, int MonthNumber)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFTldModel(string UserID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetTldList(string UserID)
        {
            throw new NotImplementedException();
        }

        public bool Exists(string UserID)
        {
            throw new NotImplementedException();
        }

        public bool ExistsMobile(string Mobile)
        {
            throw new NotImplementedException();
        }

        public bool TldListExists(string UserID, string UserFid)
        {
            throw new NotImplementedException();
        }

        public bool ExistsGetTld(string UserID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetFirstID(string UserID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetSecondID(string UserID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetThirdID(string UserID)
        {
            throw new NotImplementedException();
        }

        public bool UserExits(string UserID)
        {
            return DbHelperSQL.Exists("select 1 from UserDetail where UserID=@0", UserID);
        }

        public bool MobileExits(string Mobile)
        {
            return DbHelperSQL.Exists("select 1 from UserDetail where UserMobile=@0", Mobile);
        }

        public DataTable UserDetailsData(string UserID)
        {
            return DbHelperSQL.Query("select u.*, t.UserFid, t.TldAmount from UserDetail u left join TldList t on t.UserID=u.UserID where u.UserID=@0", UserID);
        }

        public UserDetail UserDetails(string UserID)
        {
            DataTable table = UserDetail(UserID);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = table.Rows[0];
            return new UserDetail
            {
                UserID = row["UserID"].ToString(),
                UserNikeName = row["UserNikeName"].ToString(),
                UserMobile = row["UserMobile"].ToString(),
                UserIcon = row["UserIcon"].ToString(),
                UserInvitationCode = row["UserInvitationCode"].ToString(),
                UserIntegral = Convert.ToInt32(row["UserIntegral"]),
                UserMBAmount = Convert.ToDecimal(row["UserMBAmount"])
            };
        }

        public DataTable UserDetail(string UserID)
        {
            return DbHelperSQL.Query("select * from UserDetail where UserID=@0", UserID);
        }

        public bool Add(UserDetail user)
        {
            return DbHelperSQL.ExecuteSql("insert into UserDetail(UserID, UserNikeName, UserMobile, UserIcon, UserInvitationCode, UserIntegral, UserMBAmount) values(@0, @1, @2, @3, @4, @5, @6)",
                user.UserID, user.UserNikeName, user.UserMobile, user.UserIcon, user.UserInvitationCode, user.UserIntegral, user.UserMBAmount) > 0;
        }

        public DataTable GetMyTriCoin(string UserID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMyAssets(string UserID, string CurrencyEN)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMyContract(int PageIndex, int PageSize, string UserID, int SortLevel, string CurrencyName, string ContractStatues, string IsIceAssets)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAllAssets(string UserID, string AssertType, string CurrencyEN)
        {
            throw new NotImplementedException();
        }

        public bool UpdateUserIcon(string Icon, string UserID)
        {
            return DbHelperSQL.ExecuteSql("update UserDetail set UserIcon=@0 where UserID=@1", Icon, UserID) > 0;
        }

        public bool PushNewsAdd(UserPushNews PushNews)
        {
            return DbHelperSQL.ExecuteSql("insert into UserPushNews(UserID, NewsTitle, NewsContent) values(@0, @1, @2)", PushNews.UserID, PushNews.NewsTitle, PushNews.NewsContent) > 0;
        }

        public DataTable GetUserCalculatePower(string UserID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetUserCalculatePowerList(string UserID, int PageIndex, int PageSize)
        {
            throw new NotImplementedException();
        }

        public UserDetail RefreshUserDetails(string UserID)
        {
            throw new NotImplementedException();
        }

        public bool AddCalculationPower(string UserID, int PowerType)
        {
            throw new NotImplementedException();
        }

        public bool IsSignIn(string UserID)
        {
            throw new NotImplementedException();
        }

        public bool UserIsExcit(string UserID)
        {
            return DbHelperSQL.Exists("select 1 from UserExcit where UserID=@0", UserID);
        }

        public bool AddUserIsExcit(string UserID)
        {
            return DbHelperSQL.ExecuteSql("insert into UserExcit(UserID) values(@0)", UserID) > 0;
        }
    }
}
