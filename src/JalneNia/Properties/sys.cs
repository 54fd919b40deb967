/*
 * The signed-in player's ids and the farm client version, shared by the window's requests. The
 * game's sign-in is not part of this program: Program sets them from its command line.
 */
namespace JalneNia.Properties
{
    class sys
    {
        /// <summary>
        /// 玩家号码
        /// </summary>
        public static string uinY = string.Empty;

        /// <summary>
        /// 农场用户编号
        /// </summary>
        public static string uID = string.Empty;

        /// <summary>
        /// 农场客户端版本, appended to the Referer of every request
        /// </summary>
        public static string FarmVersion = string.Empty;
    }
}
