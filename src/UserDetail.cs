/*
 * Plain data holder for one UserDetail row, filled by UserDetailDAL.UserDetails and written column
 * by column by UserDetailDAL.Add.
 */
namespace ExchangeModel
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserDetail
    {
        public string UserID { get; set; }
        public string UserNikeName { get; set; }
        public string UserMobile { get; set; }
        public string UserIcon { get; set; }
        public string UserInvitationCode { get; set; }
        public int UserIntegral { get; set; }
        public decimal UserMBAmount { get; set; }
    }
}
