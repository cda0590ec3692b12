/*
 * Maps each user, referral, points, asset, contract and computing-power operation to one SQL
 * command run through DbHelperSQL. Reads return a DataTable; writes return true when at least one
 * row changed. Referral links live in TldList, where a row's UserFid is its inviter's UserID.
 * UpdateTLDValue sets that link from an invitation code, and the Get*ID, GetMyTeam and
 * GetFTldModel queries walk it up or down. Paged reads take a 1-based PageIndex and skip
 * (PageIndex-1)*PageSize rows.
 */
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
            // rowid desc lists the most recently inserted user first.
            return DbHelperSQL.Query("select * from UserDetail order by rowid desc");
        }

        public bool DeleteUser(string UserID)
        {
            // Removes only the UserDetail row; the user's TldList, points and asset rows stay.
            return DbHelperSQL.ExecuteSql("delete from UserDetail where UserID=@0", UserID) > 0;
        }

        public DataTable GetIntegralRecord(int PageIndex, int PageSize, string UserID, int MonthNumber)
        {
            // -@3 || ' months' builds e.g. '-1 months', so only records from the last MonthNumber
            // months (UTC) qualify; page 2 of size 2 skips the 2 newest RecordIDs.
            return DbHelperSQL.Query("select * from IntegralRecord where UserID=@2 and AddTime>=datetime('now', -@3 || ' months') order by RecordID desc limit @1 offset (@0-1)*@1", PageIndex, PageSize, UserID, MonthNumber);
        }

        public bool UserIntegralChange(string UserID, int ChangeIntegral, string Remark)
        {
            // Both statements share one transaction. The insert selects from UserDetail, so a log
            // row is written only when the user exists; an unknown UserID changes nothing and
            // returns false. Example: 0, then +10, then -3 leaves UserIntegral 7.
            return DbHelperSQL.ExecuteSql("update UserDetail set UserIntegral=UserIntegral+@1 where UserID=@0; insert into IntegralRecord(UserID, ChangeIntegral, Remark) select UserID, @1, @2 from UserDetail where UserID=@0", UserID, ChangeIntegral, Remark) > 0;
        }

        public bool UserShareTld(string UserID, int UserIntegral)
        {
            // Adds to TldAmount; false when the user has no TldList row, as for a user never bound
            // to an inviter.
            return DbHelperSQL.ExecuteSql("update TldList set TldAmount=TldAmount+@1 where UserID=@0", UserID, UserIntegral) > 0;
        }

        public bool AutoUpdateMBAmount(string UserID, decimal UserMBAmount)
        {
            // Adds a signed delta, whereas UpdateMBAmount sets the value: 100.5, then -20.25 gives
            // 80.25.
            return DbHelperSQL.ExecuteSql("update UserDetail set UserMBAmount=UserMBAmount+@1 where UserID=@0", UserID, UserMBAmount) > 0;
        }

        public bool UpdateNikeName(string UserNikeName, string UserID)
        {
            return DbHelperSQL.ExecuteSql("update UserDetail set UserNikeName=@0 where UserID=@1", UserNikeName, UserID) > 0;
        }

        public bool UpdateMBAmount(string UserID, decimal UserMBAmount)
        {
            return DbHelperSQL.ExecuteSql("update UserDetail set UserMBAmount=@1 where UserID=@0", UserID, UserMBAmount) > 0;
        }

        public bool UpdateTLDValue(string UserID, string UserInvitationCode, string UserMobile)
        {
            // Upserts the user's TldList row keyed on UserID. The inviter is looked up by
            // invitation code, and an unknown code yields NULL. Rebinding with such a code
            // therefore clears UserFid and detaches the user from the old inviter's lists.
            return DbHelperSQL.ExecuteSql("insert into TldList(UserID, UserFid, UserMobile) values(@0, (select UserID from UserDetail where UserInvitationCode=@1), @2) on conflict(UserID) do update set UserFid=excluded.UserFid, UserMobile=excluded.UserMobile", UserID, UserInvitationCode, UserMobile) > 0;
        }

        public bool InvitationCodeExits(string UserInvitationCode)
        {
            return DbHelperSQL.Exists("select 1 from UserDetail where UserInvitationCode=@0", UserInvitationCode);
        }

        public bool UpdateTldAmount(string UserID, double Amount)
        {
            // Sets TldAmount outright; UserShareTld adds to it instead.
            return DbHelperSQL.ExecuteSql("update TldList set TldAmount=@1 where UserID=@0", UserID, Amount) > 0;
        }

        public DataTable GetTldModel(int PageIndex, int PageSize, string TldUserID)
        {
            // Lists direct invitees of TldUserID with nickname and icon; the left join keeps
            // invitees lacking a UserDetail row, their profile columns then null.
            return DbHelperSQL.Query("select t.*, u.UserNikeName, u.UserIcon from TldList t left join UserDetail u on u.UserID=t.UserID where t.UserFid=@2 order by t.TldID desc limit @1 offset (@0-1)*@1", PageIndex, PageSize, TldUserID);
        }

        public DataTable GetMyTeam(int PageIndex, int PageSize, string TldUserID)
        {
            // Recursive walk down the invite tree. Level 1 holds direct invitees, and each further
            // level holds those invited by the previous one, stopping after level 3. For the chain
            // a←b←c←d with root a, the rows are b(1), c(2), d(3).
            return DbHelperSQL.Query("with recursive team(UserID, Level) as (select UserID, 1 from TldList where UserFid=@2 union all select t.UserID, team.Level+1 from TldList t join team on t.UserFid=team.UserID where team.Level<3) select t.*, team.Level from team join TldList t on t.UserID=team.UserID order by team.Level, t.TldID limit @1 offset (@0-1)*@1", PageIndex, PageSize, TldUserID);
        }

        public DataTable GetTLDStatistics(string UserID)
        {
            // Always one row: total() gives 0.0 for a user with no binding row, and MemberCount
            // counts direct invitees only.
            return DbHelperSQL.Query("select (select total(TldAmount) from TldList where UserID=@0) TldAmount, (select count(*) from TldList where UserFid=@0) MemberCount", UserID);
        }

        public DataTable GetStatistics(string UserID, int MonthNumber)
        {
            // Groups the last MonthNumber months by the 'YYYY-MM' of AddTime. Income sums only
            // positive changes, so +10 and -3 in one month give 10.0. Months without records yield
            // no row.
            return DbHelperSQL.Query("select strftime('%Y-%m', AddTime) Month, total(case when ChangeIntegral>0 then ChangeIntegral end) Income from IntegralRecord where UserID=@0 and AddTime>=datetime('now', -@1 || ' months') group by Month order by Month", UserID, MonthNumber);
        }

        public DataTable GetFTldModel(string UserID)
        {
            // Returns the inviter's TldList row with profile, reached through the user's own
            // UserFid; empty when the user is unbound.
            return DbHelperSQL.Query("select t.*, u.UserNikeName, u.UserIcon from TldList t left join UserDetail u on u.UserID=t.UserID where t.UserID=(select UserFid from TldList where UserID=@0)", UserID);
        }

        public DataTable GetTldList(string UserID)
        {
            return DbHelperSQL.Query("select * from TldList where UserFid=@0 order by TldID desc", UserID);
        }

        public bool Exists(string UserID)
        {
            // Checks TldList, not UserDetail: a registered but unbound user is false here and true
            // for UserExits.
            return DbHelperSQL.Exists("select 1 from TldList where UserID=@0", UserID);
        }

        public bool ExistsMobile(string Mobile)
        {
            // Matches the mobile that UpdateTLDValue stored in TldList, which can differ from the
            // UserDetail.UserMobile that MobileExits checks.
            return DbHelperSQL.Exists("select 1 from TldList where UserMobile=@0", Mobile);
        }

        public bool TldListExists(string UserID, string UserFid)
        {
            // True only for a direct link; a grandparent inviter does not match.
            return DbHelperSQL.Exists("select 1 from TldList where UserID=@0 and UserFid=@1", UserID, UserFid);
        }

        public bool ExistsGetTld(string UserID)
        {
            return DbHelperSQL.Exists("select 1 from TldList where UserID=@0 and TldAmount>0", UserID);
        }

        public DataTable GetFirstID(string UserID)
        {
            // GetFirstID, GetSecondID and GetThirdID climb one, two and three UserFid links and
            // alias the result as UserID. From d in a←b←c←d they give c, b and a. The result is
            // empty once a link is missing or NULL.
            return DbHelperSQL.Query("select UserFid UserID from TldList where UserFid is not null and UserID=@0", UserID);
        }

        public DataTable GetSecondID(string UserID)
        {
            return DbHelperSQL.Query("select UserFid UserID from TldList where UserFid is not null and UserID=(select UserFid from TldList where UserID=@0)", UserID);
        }

        public DataTable GetThirdID(string UserID)
        {
            return DbHelperSQL.Query("select UserFid UserID from TldList where UserFid is not null and UserID=(select UserFid from TldList where UserID=(select UserFid from TldList where UserID=@0))", UserID);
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
            // Adds the binding columns to the profile; the left join keeps never-bound users, with
            // UserFid and TldAmount null.
            return DbHelperSQL.Query("select u.*, t.UserFid, t.TldAmount from UserDetail u left join TldList t on t.UserID=u.UserID where u.UserID=@0", UserID);
        }

        public UserDetail UserDetails(string UserID)
        {
            // Returns null when no row matches; null text columns come back as empty strings
            // through ToString.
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
            // Null properties are stored as NULL; a duplicate UserID makes SQLite throw
            // SqliteException, as the tests expect.
            return DbHelperSQL.ExecuteSql("insert into UserDetail(UserID, UserNikeName, UserMobile, UserIcon, UserInvitationCode, UserIntegral, UserMBAmount) values(@0, @1, @2, @3, @4, @5, @6)",
                user.UserID, user.UserNikeName, user.UserMobile, user.UserIcon, user.UserInvitationCode, user.UserIntegral, user.UserMBAmount) > 0;
        }

        public DataTable GetMyTriCoin(string UserID)
        {
            return GetMyAssets(UserID, "TriCoin");
        }

        public DataTable GetMyAssets(string UserID, string CurrencyEN)
        {
            // Sums Amount across all asset types for one currency. The result has one row when any
            // row matches and none otherwise; for example, TriCoin 1.5 + 2 = 3.5.
            return DbHelperSQL.Query("select CurrencyEN, total(Amount) Amount from UserAssets where UserID=@0 and CurrencyEN=@1 group by CurrencyEN", UserID, CurrencyEN);
        }

        public DataTable GetMyContract(int PageIndex, int PageSize, string UserID, int SortLevel, string CurrencyName, string ContractStatues, string IsIceAssets)
        {
            // Every filter must match exactly; a null filter compares unknown and so matches no
            // row.
            return DbHelperSQL.Query("select * from UserContract where UserID=@2 and SortLevel=@3 and CurrencyName=@4 and ContractStatues=@5 and IsIceAssets=@6 order by ContractID desc limit @1 offset (@0-1)*@1", PageIndex, PageSize, UserID, SortLevel, CurrencyName, ContractStatues, IsIceAssets);
        }

        public DataTable GetAllAssets(string UserID, string AssertType, string CurrencyEN)
        {
            // Returns the raw rows, unlike GetMyAssets, which sums them.
            return DbHelperSQL.Query("select * from UserAssets where UserID=@0 and AssertType=@1 and CurrencyEN=@2", UserID, AssertType, CurrencyEN);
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
            // One row with the summed power, 0.0 when the user has none.
            return DbHelperSQL.Query("select total(CalculatePower) CalculatePower from UserCalculatePower where UserID=@0", UserID);
        }

        public DataTable GetUserCalculatePowerList(string UserID, int PageIndex, int PageSize)
        {
            // Parameter order differs from the other paged reads: here @1 is PageIndex and @2 is
            // PageSize.
            return DbHelperSQL.Query("select * from UserCalculatePower where UserID=@0 order by PowerID desc limit @2 offset (@1-1)*@2", UserID, PageIndex, PageSize);
        }

        public UserDetail RefreshUserDetails(string UserID)
        {
            // Replaces UserMBAmount with the sum of all the user's contracts regardless of status
            // or ice flag, e.g. 10.5 + 2.25 = 12.75, then re-reads; null for an unknown user.
            DbHelperSQL.ExecuteSql("update UserDetail set UserMBAmount=(select total(ContractAmount) from UserContract where UserID=@0) where UserID=@0", UserID);
            return UserDetails(UserID);
        }

        public bool AddCalculationPower(string UserID, int PowerType)
        {
            return DbHelperSQL.ExecuteSql("insert into UserCalculatePower(UserID, PowerType) values(@0, @1)", UserID, PowerType) > 0;
        }

        public bool IsSignIn(string UserID)
        {
            // Signed in today means a PowerType 1 row whose AddTime falls on SQLite's current UTC
            // date; other power types do not count.
            return DbHelperSQL.Exists("select 1 from UserCalculatePower where UserID=@0 and PowerType=1 and date(AddTime)=date('now')", UserID);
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
