/*
 * The time and key sent with every farm request: the time is whole seconds since 1970 as text,
 * and the key is the lowercase hex MD5 of that text followed by KeyText.
 */
using System;
using System.Security.Cryptography;
using System.Text;

class FarmKey
{
    /// <summary>
    /// Fixed text hashed after the time. The farm-server stand-in does not check the key.
    /// </summary>
    private const string KeyText = "JalneNia";

    /// <summary>
    /// 当前时间(秒)
    /// </summary>
    /// <returns></returns>
    public static String GetFarmTime()
    {
        return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
    }

    /// <summary>
    /// 请求密钥
    /// </summary>
    /// <param name="farmTime"></param>
    /// <returns></returns>
    public static String GetFarmKey(string farmTime)
    {
        StringBuilder _r = new StringBuilder();
        using (MD5 md5 = MD5.Create())
        {
            foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(farmTime + KeyText)))
            {
                _r.Append(b.ToString("x2"));
            }
        }
        return _r.ToString();
    }
}
