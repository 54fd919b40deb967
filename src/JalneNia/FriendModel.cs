/*
 * Plain property bag for one farm friend's profile, with no logic or validation.
 */
namespace JalneNia
{
    /// <summary>
    /// 农场好友
    /// </summary>
    public class FriendModel
    {
        public long exp { get; set; }
        public string headPic { get; set; }
        /// <summary>
        /// Money and pasture experience are kept as text, unlike exp, which is a long.
        /// </summary>
        public string money { get; set; }
        public string pastrueExp { get; set; }
        public string pf { get; set; }
        public string uId { get; set; }
        public string uin { get; set; }
        public string userName { get; set; }
        public string yellowlevel { get; set; }
        public string yellowstatus { get; set; }
    }
}
