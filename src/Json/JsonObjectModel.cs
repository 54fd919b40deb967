/*
 * Three protected text helpers that JsonObject builds on; they read raw JSON text without building
 * a tree. _GetKey takes the text before the first colon, and _GetValue takes everything after it.
 * _GetCollection splits the body of an object or array into its top-level items. Every result is a
 * substring that the caller turns into a new JsonObject to look inside it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Json
{

	/// <summary>
	/// 功能：提供用于处理Json对象的基础类
	/// </summary>
	public class JsonObjectModel
	{
        /// <summary>
        /// 获取 Key
        /// </summary>
        /// <param name="rawjson">json格式的字符串</param>
        /// <returns></returns>
        protected string _GetKey(string rawjson)
        {
            // Null or empty input comes back unchanged.
            if (string.IsNullOrEmpty(rawjson)) return rawjson;
            rawjson = rawjson.Trim();
            // Splits on every colon, but only the piece before the first colon is used, with all
            // double quotes removed, so "name":"corn" gives name.
            string[] array = rawjson.Split(new char[] { ':' });
            // Text with no colon is returned whole, after trimming.
            if (array.Length < 2) return rawjson;
            return array[0].Replace("\"", "").Trim();
        }

        /// <summary>
        /// 获取 Value
        /// </summary>
        /// <param name="rawjson">json格式的字符串</param>
        /// <returns></returns>
        protected string _GetValue(string rawjson)
        {
            if (string.IsNullOrEmpty(rawjson)) return rawjson;
            rawjson = rawjson.Trim();
            // Empty pieces are kept, so consecutive colons survive in the rejoined value.
            string[] array = rawjson.Split(new char[] { ':' });
            if (array.Length < 2) return rawjson;
            StringBuilder builder = new StringBuilder();
            // Rejoins every piece after the key with colons so values that contain colons survive:
            // "t":"12:30" splits into "t", "12 and 30", and becomes "12:30" again.
            for (int i = 1; i < array.Length; i++)
            {
                builder.Append(array[i]);
                builder.Append(":");
            }
            if (builder.Length > 0) builder.Remove(builder.Length - 1, 1);
            string text = builder.ToString().Trim();
            // Spaces after the colon are dropped, then at most one quote from each end, so "corn"
            // gives corn, while {"a":1} keeps its braces.
            if (text.StartsWith("\"")) text = text.Substring(1);
            if (text.EndsWith("\"")) text = text.Substring(0, text.Length - 1);
            return text;
        }

        /// <summary>
        /// 获取 多个 JsonObject
        /// </summary>
        /// <param name="rawjson">json格式的字符串</param>
        /// <returns></returns>
        protected List<string> _GetCollection(string rawjson)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(rawjson)) return list;
            rawjson = rawjson.Trim();
            StringBuilder builder = new StringBuilder();
            int braceDepth = -1, bracketDepth = -1;
            bool inString = false;
            // Depth counters start at -1 and the first character is skipped as the outer brace or
            // bracket, so -1 means top level; for {"a":1,"b":[1,2]} this yields "a":1 and
            // "b":[1,2], because the inner comma sits at bracket depth 0. Braces and brackets
            // inside a string are not counted.
            for (int i = 0; i < rawjson.Length; i++)
            {
                char ch = rawjson[i];
                if (i == 0) continue;
                // A closing brace or bracket in the last position is the outer one and is not
                // kept.
                if (i == rawjson.Length - 1 && (ch == '}' || ch == ']')) break;
                if (ch == '{' && !inString)
                {
                    braceDepth++;
                }
                if (ch == '}' && !inString)
                {
                    braceDepth--;
                }
                if (ch == '[' && !inString)
                {
                    bracketDepth++;
                }
                if (ch == ']' && !inString)
                {
                    bracketDepth--;
                }
                // Every double quote toggles the in-string flag, so commas between quotes do not
                // split.
                if (ch == '\"') inString = !inString;
                // The separating comma itself is dropped; spaces after it stay at the front of the
                // next item.
                if (ch == ',' && braceDepth == -1 && bracketDepth == -1 && !inString)
                {
                    list.Add(builder.ToString());
                    builder = new StringBuilder();
                    continue;
                }
                builder.Append(ch);
            }
            // The last item has no trailing comma, so it is added here; "{}" gives an empty list.
            if (builder.Length > 0) list.Add(builder.ToString());
            return list;
        }
	}
}
