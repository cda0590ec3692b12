/*
 * Carries the user, title and content that PushNewsAdd inserts as one UserPushNews row.
 */
namespace ExchangeModel
{
    /// <summary>
    /// 用户推送
    /// </summary>
    public class UserPushNews
    {
        public string UserID { get; set; }
        public string NewsTitle { get; set; }
        public string NewsContent { get; set; }
    }
}
