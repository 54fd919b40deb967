/*
 * Posts a form to the farm server through the default web proxy and returns the reply as UTF-8
 * text. Errors are left to the callers, which catch them.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

class PrivoTor
{
    /// <summary>
    /// 提交表单
    /// </summary>
    /// <param name="url"></param>
    /// <param name="referer"></param>
    /// <param name="postData">application/x-www-form-urlencoded</param>
    /// <returns></returns>
    public static String PostRequest(string url, string referer, string postData)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.Method = "POST";
        request.ContentType = "application/x-www-form-urlencoded";
        request.Referer = referer;
        byte[] data = Encoding.UTF8.GetBytes(postData);
        request.ContentLength = data.Length;
        using (Stream stream = request.GetRequestStream())
        {
            stream.Write(data, 0, data.Length);
        }
        using (WebResponse response = request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
        {
            return reader.ReadToEnd();
        }
    }
}
