/*
 * Forwards every user-related business call to a single UserDetailDAL instance, so the data layer
 * decides all queries, updates and results. Each public method passes its arguments unchanged, in
 * the same order, to the DAL method of the same name and returns that value as is, whether a
 * DataTable, a bool or a UserDetail model. No validation, caching, transaction or error handling
 * happens here, so any null, empty or out-of-range argument, and any exception, passes through
 * untouched. Methods share no state apart from the dal field and can be called in any order.
 */
using System.Data;
using ExchangeDAL;
using ExchangeModel;

namespace ExchangeBLL
{
    /// <summary>
    /// UserDetail  业务处理
    /// </summary>
    public class UserDetailBLL
    {
        /// <summary>
        /// Each UserDetailBLL instance creates one DAL object, and every method of that instance
        /// reuses it; separate BLL instances each get their own DAL.
        /// </summary>
        private readonly UserDetailDAL dal = new UserDetailDAL();

        /// <summary>
        /// The field initializer has already run when this body starts, so an instance is usable
        /// right after construction.
        /// </summary>
        public UserDetailBLL()
        { }

        /// <summary>
        /// 获取用户数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserDetailData()
        {
            // Returns the DAL's table as is; its rows and columns are whatever the DAL yields.
            return dal.GetUserDetailData();
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <returns></returns>
        public bool DeleteUser(string UserID)
        {
            // The DAL's bool is returned untouched, and nothing here checks UserID first.
            return dal.DeleteUser(UserID);
        }

        /// <summary>
        /// 获取用户积分明细
        /// </summary>
        /// <returns></returns>
        public DataTable GetIntegralRecord(int PageIndex, int PageSize, string UserID, int MonthNumber)
        {
            // Paging and month filtering are left to the DAL; PageIndex, PageSize and MonthNumber
            // are not range-checked, so zero or negative values go through as given.
            return dal.GetIntegralRecord(PageIndex, PageSize, UserID, MonthNumber);
        }

        /// <summary>
        /// 为用户增加/减少积分
        /// </summary>
        /// <returns></returns>
        public bool UserIntegralChange(string UserID, int ChangeIntegral, string Remark)
        {
            // ChangeIntegral is signed and forwarded unchanged, so the same call is used for both
            // adding and deducting points.
            return dal.UserIntegralChange(UserID, ChangeIntegral, Remark);
        }

        /// <summary>
        /// 为用户分润TLD
        /// </summary>
        /// <returns></returns>
        public bool UserShareTld(string UserID, int UserIntegral)
        {
            // UserIntegral is an int here, while UpdateTldAmount takes a double, so the two amount
            // paths hand different numeric types to the DAL.
            return dal.UserShareTld(UserID, UserIntegral);
        }

        /// <summary>
        /// 自动升降仓
        /// </summary>
        /// <returns></returns>
        public bool AutoUpdateMBAmount(string UserID, decimal UserMBAmount)
        {
            // Same signature as UpdateMBAmount but a different DAL method, so changing one leaves
            // the other as it was.
            return dal.AutoUpdateMBAmount(UserID, UserMBAmount);
        }

        /// <summary>
        /// 修改用户昵称
        /// </summary>
        /// <returns></returns>
        public bool UpdateNikeName(string UserNikeName, string UserID)
        {
            // The nickname comes first and UserID second, the reverse of most methods here; since
            // both are strings passed by position, swapping them at a call site still compiles.
            return dal.UpdateNikeName(UserNikeName, UserID);
        }

        /// <summary>
        /// 修改用户仓位信息
        /// </summary>
        /// <returns></returns>
        public bool UpdateMBAmount(string UserID, decimal UserMBAmount)
        {
            return dal.UpdateMBAmount(UserID, UserMBAmount);
        }

        /// <summary>
        /// 修改TLD地址
        /// </summary>
        /// <returns></returns>
        public bool UpdateTLDValue(string UserID, string UserInvitationCode, string UserMobile)
        {
            // The three strings are forwarded by position as UserID, invitation code, mobile; no
            // format check happens here.
            return dal.UpdateTLDValue(UserID, UserInvitationCode, UserMobile);
        }

        /// <summary>
        /// 检查邀请码是否已存在
        /// </summary>
        /// <returns></returns>
        public bool InvitationCodeExits(string UserInvitationCode)
        {
            // Nothing is cached, so each call reaches the DAL again.
            return dal.InvitationCodeExits(UserInvitationCode);
        }

        /// <summary>
        /// 修改TLD地址数量
        /// </summary>
        /// <returns></returns>
        public bool UpdateTldAmount(string UserID, double Amount)
        {
            // Amount is a double, so fractional values reach the DAL with binary floating-point
            // precision rather than as decimals.
            return dal.UpdateTldAmount(UserID, Amount);
        }

        /// <summary>
        /// 获取TLD会员节
        /// </summary>
        /// <returns></returns>
        public DataTable GetTldModel(int PageIndex, int PageSize, string TldUserID)
        {
            // GetMyTeam below takes the same three arguments in the same order but calls a
            // different DAL method.
            return dal.GetTldModel(PageIndex, PageSize, TldUserID);
        }

        /// <summary>
        /// 获取我的团队
        /// </summary>
        /// <returns></returns>
        public DataTable GetMyTeam(int PageIndex, int PageSize, string TldUserID)
        {
            return dal.GetMyTeam(PageIndex, PageSize, TldUserID);
        }

        /// <summary>
        /// 获取TLD统计
        /// </summary>
        /// <returns></returns>
        public DataTable GetTLDStatistics(string UserID)
        {
            return dal.GetTLDStatistics(UserID);
        }

        /// <summary>
        /// 获取收益统计
        /// </summary>
        /// <returns></returns>
        public DataTable GetStatistics(string UserID, int MonthNumber)
        {
            // MonthNumber passes through unchanged, as it does in GetIntegralRecord.
            return dal.GetStatistics(UserID, MonthNumber);
        }

        /// <summary>
        /// 推荐人信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetFTldModel(string UserID)
        {
            return dal.GetFTldModel(UserID);
        }

        /// <summary>
        /// 分享记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetTldList(string UserID)
        {
            return dal.GetTldList(UserID);
        }

        /// <summary>
        /// 检查是否已绑定TLD
        /// </summary>
        /// <returns></returns>
        public bool Exists(string UserID)
        {
            return dal.Exists(UserID);
        }

        /// <summary>
        /// 检查手机号是否已存在
        /// </summary>
        /// <returns></returns>
        public bool ExistsMobile(string Mobile)
        {
            // ExistsMobile and MobileExits both take a mobile string but call two different DAL
            // methods, so each must be changed on its own.
            return dal.ExistsMobile(Mobile);
        }

        /// <summary>
        /// 检查分润数据是否已存在
        /// </summary>
        /// <returns></returns>
        public bool TldListExists(string UserID, string UserFid)
        {
            // The two identifiers are forwarded as UserID then UserFid; swapping them compiles but
            // queries the reverse pair.
            return dal.TldListExists(UserID, UserFid);
        }

        /// <summary>
        /// 检查是否已领取TLD空气币
        /// </summary>
        /// <returns></returns>
        public bool ExistsGetTld(string UserID)
        {
            return dal.ExistsGetTld(UserID);
        }

        /// <summary>
        /// 获取上一个TLD领取人ID
        /// </summary>
        /// <returns></returns>
        public DataTable GetFirstID(string UserID)
        {
            // GetFirstID, GetSecondID and GetThirdID each call their own DAL method with only
            // UserID.
            return dal.GetFirstID(UserID);
        }

        /// <summary>
        /// 获取上二个TLD领取人ID
        /// </summary>
        /// <returns></returns>
        public DataTable GetSecondID(string UserID)
        {
            return dal.GetSecondID(UserID);
        }

        /// <summary>
        /// 获取上三个TLD领取人ID
        /// </summary>
        /// <returns></returns>
        public DataTable GetThirdID(string UserID)
        {
            return dal.GetThirdID(UserID);
        }

        /// <summary>
        /// 判断用户是否存在
        /// </summary>
        /// <returns></returns>
        public bool UserExits(string UserID)
        {
            return dal.UserExits(UserID);
        }

        /// <summary>
        /// 检查手机号是否已存在
        /// </summary>
        /// <returns></returns>
        public bool MobileExits(string Mobile)
        {
            return dal.MobileExits(Mobile);
        }

        /// <summary>
        /// 获取指定一条用户记录
        /// </summary>
        /// <returns></returns>
        public DataTable UserDetailsData(string UserID)
        {
            // UserDetailsData and UserDetail return DataTables, while UserDetails returns the
            // UserDetail model built by the DAL.
            return dal.UserDetailsData(UserID);
        }

        /// <summary>
        /// 获取指定一条用户记录
        /// </summary>
        /// <returns></returns>
        public UserDetail UserDetails(string UserID)
        {
            return dal.UserDetails(UserID);
        }

        /// <summary>
        /// 获取指定一条用户记录
        /// </summary>
        /// <returns></returns>
        public DataTable UserDetail(string UserID)
        {
            return dal.UserDetail(UserID);
        }

        /// <summary>
        /// 注册新用户
        /// </summary>
        /// <returns></returns>
        public bool Add(UserDetail user)
        {
            // The same model reference is handed to the DAL, and no field is filled or checked
            // here.
            return dal.Add(user);
        }

        /// <summary>
        /// 请求我的Tricoin
        /// </summary>
        /// <returns></returns>
        public DataTable GetMyTriCoin(string UserID)
        {
            return dal.GetMyTriCoin(UserID);
        }

        /// <summary>
        /// 获取用户资产信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetMyAssets(string UserID, string CurrencyEN)
        {
            return dal.GetMyAssets(UserID, CurrencyEN);
        }

        /// <summary>
        /// 获取用户的合约
        /// </summary>
        /// <returns></returns>
        public DataTable GetMyContract(int PageIndex, int PageSize, string UserID, int SortLevel, string CurrencyName, string ContractStatues, string IsIceAssets)
        {
            // Seven arguments are forwarded by position; CurrencyName, ContractStatues and
            // IsIceAssets are all strings, so mixing up their order at a call site compiles
            // without warning.
            return dal.GetMyContract(PageIndex, PageSize, UserID, SortLevel, CurrencyName, ContractStatues, IsIceAssets);
        }

        /// <summary>
        /// 获取用户资产账户
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllAssets(string UserID, string AssertType, string CurrencyEN)
        {
            // AssertType and CurrencyEN are both strings forwarded by position, so their order
            // matters.
            return dal.GetAllAssets(UserID, AssertType, CurrencyEN);
        }

        /// <summary>
        /// 更新用户头像
        /// </summary>
        /// <returns></returns>
        public bool UpdateUserIcon(string Icon, string UserID)
        {
            // Icon comes first and UserID second, the same order as in UpdateNikeName.
            return dal.UpdateUserIcon(Icon, UserID);
        }

        /// <summary>
        /// 用户推送
        /// </summary>
        /// <returns></returns>
        public bool PushNewsAdd(UserPushNews PushNews)
        {
            // The push model is passed to the DAL as given, with no fields set here.
            return dal.PushNewsAdd(PushNews);
        }

        /// <summary>
        /// 获取用户的算力总和
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserCalculatePower(string UserID)
        {
            return dal.GetUserCalculatePower(UserID);
        }

        /// <summary>
        /// 获取用户算力列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserCalculatePowerList(string UserID,int PageIndex,int PageSize)
        {
            // UserID comes before the paging values here, whereas GetTldModel and GetMyTeam put
            // paging first.
            return dal.GetUserCalculatePowerList(UserID,PageIndex,PageSize);
        }

        /// <summary>
        /// 更新用户的合约信息
        /// </summary>
        /// <returns></returns>
        public UserDetail RefreshUserDetails(string UserID)
        {
            // Calls a DAL method separate from UserDetails, so the two UserDetail results are
            // produced independently.
            return dal.RefreshUserDetails(UserID);
        }

        /// <summary>
        /// 添加算力
        /// </summary>
        /// <returns></returns>
        public bool AddCalculationPower(string UserID,int PowerType)
        {
            // PowerType is forwarded without any range check.
            return dal.AddCalculationPower(UserID, PowerType);
        }
        /// <summary>
        /// 判断用户是否已经签到不能重复签到
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public bool IsSignIn(string UserID)
        {
            // Returns the DAL result directly, and nothing in this class records the sign-in.
            return dal.IsSignIn(UserID);
        }

        /// <summary>
        /// 查询是否已经
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public bool UserIsExcit(string UserID)
        {
            // UserIsExcit and AddUserIsExcit call separate DAL methods, and this class does not
            // link them, so any check-then-add sequence is up to the caller.
            return dal.UserIsExcit(UserID);
        }
        public bool AddUserIsExcit(string UserID)
        {
            return dal.AddUserIsExcit(UserID);
        }

    }
}
