/*
 * Wraps one JSON text and answers every query by re-reading that text through the base helpers; no
 * parsed tree is ever kept. The text counts as a model if it starts with '{' and a collection if
 * it starts with '['; anything else non-empty counts as a value, usually a single "key":value
 * pair. Nested lookups build a fresh JsonObject from a value's text. Add, the indexer setter and
 * Remove(string) rebuild the text by cutting around the quoted key of the top-level item that
 * holds it, the Value setter at the first colon and Remove(JsonObject) around the first IndexOf
 * match of the other text. ToString returns the current text.
 */
using System;
using System.Collections.Generic;

namespace Json
{
    /// <summary>
    /// 功能：用于创建一个Json对象
    /// </summary>
    public class JsonObject : JsonObjectModel
    {

        /// <summary>
        /// 用于存储原始json字符串
        /// </summary>
        private string rawjson;

        /// <summary>
        /// 获取或设置一个值，判断json是否代表一个值 
        /// </summary>
        public bool isValue
        {
            get
            {
                // True for any non-empty text that is neither a model nor a collection, including
                // a bare "key":value pair or plain text.
                if (rawjson.Trim() == "") return false;
                if (isModel || isCollection) return false;
                return true;
            }
        }

        /// <summary>
        /// 获取或设置一个值，判断josn是否代表一个对象
        /// </summary>
        public bool isModel
        {
            get
            {
                if (rawjson.Trim() == "") return false;
                // Leading whitespace is skipped, as the base helpers skip it, so pretty-printed
                // items read as objects.
                if (rawjson.TrimStart().StartsWith("{")) return true;
                return false;
            }
        }

        /// <summary>
        /// 获取或设置一个值，判断json是否代表一个集合
        /// </summary>
        public bool isCollection
        {
            get
            {
                if (rawjson.Trim() == "") return false;
                if (rawjson.TrimStart().StartsWith("[")) return true;
                return false;
            }
        }

        /// <summary>
        /// 获取 Json 实例中key的个数
        /// </summary>
        public int Count
        {
            get
            {
                if (rawjson.Trim() == "") return 0;
                // A collection is not a model, so it also counts as 1 here, like a value.
                if (!isModel)
                {
                    return 1;
                }
                return GetCollection().Count;
            }
        }

        /// <summary>
        /// 获取一个值，该值描述了 Json 实例在没有被标记的情况下返回自身的 Key
        /// <remarks>
        /// 该属性只有在 Json 的实例表示一个值得时候才能正确运行
        /// </remarks>
        /// </summary>
        public string Key
        {
            get
            {
                // For a pair like "a":1 this gives a; models and collections give null.
                if (isValue) return _GetKey(rawjson);
                return null;
            }
        }

        /// <summary>
        /// 获取一个值，该值描述了 Json 实例在没有被标记的情况下返回自身的 Value
        /// <remarks>
        /// 该属性只有在 Json 的实例表示一个值得时候才能正确运行
        /// </remarks>
        /// </summary>
        public string Value
        {
            get
            {
                if (!isValue) return null;
                return _GetValue(rawjson);
            }
            set
            {
                // Keeps everything up to and including the first colon and appends the new text
                // unquoted, so "a":1 set to 2 becomes "a":2; with no colon, IndexOf gives -1 and
                // the text becomes just the new value.
                rawjson = rawjson.Substring(0, rawjson.IndexOf(':') + 1) + value;
            }
        }

        /// <summary>
        /// 获取一个值，该值描述了在没有标记的情况下返回 Json 自身的指定 key/index 值
        /// <remarks>
        /// 如果参数类型为 int , 判断是否表示一个集合， 则用来获取集合型对象的指定索引值
        /// 如果参数类型为 string , 判断是否表示一个对象， 则用来获取对象值指定 key 值
        /// </remarks>
        /// </summary>
        public virtual object this[object key]
        {
            get
            {
                if (rawjson.Trim() == "") return null;
                // An int key on a model reads the item at that position, as the setter writes it,
                // and on a collection gives the item's text.
                if (key.GetType() == typeof(int))
                {
                    if ((int)key < 0) return null;
                    if (isCollection) return _GetCollection(rawjson)[(int)key];
                    if (!isModel)
                    {
                        if ((int)key == 0) return this.Value;
                        return null;
                    }
                    return GetValue((int)key);
                }
                if (key.GetType() == typeof(string))
                {
                    // On a value, the key is not compared; the value's own Value is returned.
                    if (!isModel) return this.Value;
                    if (!ContainsKey(key.ToString())) return null;
                    return GetValue(key.ToString());
                }
                return null;
            }
            set
            {
                // Replaces an existing key, or adds it when missing, through Insert's replace
                // path.
                Insert(key, value, false);
            }
        }

        /// <summary>
        /// 构造一个 Json 对象
        /// </summary>
        public JsonObject() : this("") { }

        /// <summary>
        /// 使用给定的json字符串构造一个 Json 对象
        /// </summary>
        /// <param name="rawjson">一个json格式的字符串</param>
        public JsonObject(object rawjson)
        {
            // Takes any object and stores its ToString, so a JsonObject or plain string both work;
            // null throws.
            this.rawjson = rawjson.ToString();
        }

        /// <summary>
        /// 获取该 Json 对象内所有的 Key 列表。通过调用该方法，可以提前了解当前 Json 对象
        /// 内包含哪些 Key， 避免盲目的操作。
        /// </summary>
        /// <returns></returns>

        public List<string> GetKeys()
        {
            if (!isModel) return null;
            List<string> list = new List<string>();
            // Items without a key, such as bare objects, give a null or empty Key and are skipped.
            foreach (string tempjson in _GetCollection(rawjson))
            {
                string tempstr = new JsonObject(tempjson).Key;
                if (!string.IsNullOrEmpty(tempstr)) list.Add(tempstr);
            }
            return list;
        }
        /// <summary>
        /// 判断该 Json 对象内是否包含 指定的 key
        /// </summary>
        /// <param name="key">指定 key 值</param>
        /// <returns>如果没有包含指定 key， 则返回的值为 false</returns>
        public bool ContainsKey(string key)
        {
            if (!isModel)
            {
                // For a value, compares against its own single key; a collection has a null Key.
                if (key == this.Key)
                {
                    return true;
                }
                return false;
            }
            List<string> keys = GetKeys();
            foreach (string item in keys)
            {
                if (key == item)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取该 Json 对象内存在指定key所对应的value
        /// <remarks>
        ///如果该 Json 对象不是一个对象，则该方法不会正确运行并返回一个 null 值
        /// </remarks>
        /// </summary>
        /// <param name="key">指定 key 值</param>
        /// <returns></returns>
		public string GetValue(string key)
        {
            if (!isModel) return null;
            if (string.IsNullOrEmpty(key)) return null;
            // Linear scan of top-level items; the first matching key wins when keys repeat, and
            // nested objects come back as raw text.
            foreach (string tempjson in _GetCollection(rawjson))
            {
                JsonObject json = new JsonObject(tempjson);
                if (!json.isValue) continue;
                if (json.Key == key) return json.Value;
            }
            return null;
        }

        /// <summary>
        /// 获取该 Json 对象内存在指定索引值所对应的 value 
        /// <remarks>
        /// 如果该 Json 对象不是一个集合，则 index 仅允许的值为 0 否则该方法不会正常运行
        /// </remarks>
        /// </summary>
        /// <param name="index">要先获取的索引值</param>
        /// <returns></returns>
		public string GetValue(int index)
        {
            // A non-model returns its own Value for any index; on a model, an index past the item
            // count throws from the list indexer.
            if (!isModel) return Value;
            string tempjson = _GetCollection(rawjson)[index];
            JsonObject json = new JsonObject(tempjson);
            if (!json.isValue) return null;
            return json.Value;
        }

        /// <summary>
        /// 获取该 Json 对象内存在指定索引值所对应的 key
        /// <remarks>
        /// 如果该 Json 对象不是一个对象，则 index 仅允许的值为 0 否则该方法不会正常运行
        /// </remarks>
        /// </summary>
        /// <param name="index">要先获取的索引值</param>
        /// <returns></returns>
		public string GetKey(int index)
        {
            // Same position rules as GetValue(int), returning the key instead.
            if (!isModel) return Key;
            string tempjson = _GetCollection(rawjson)[index];
            JsonObject json = new JsonObject(tempjson);
            if (!json.isValue) return null;
            return json.Key;
        }

        /// <summary>
        /// 获取该 Json 对象内存在指定key所对应的Json
        /// <remarks>
        ///如果该 Json 对象不是一个对象或者指定 key 不存在，则该方法不会正确运行并返回一个 null 值
        /// </remarks>
        /// </summary>
        /// <param name="key">被获取 Json 的 key 值</param>
        /// <returns></returns>
		public JsonObject GetJson(string key)
        {
            if (!isModel) return null;
            if (string.IsNullOrEmpty(key)) return null;
            foreach (string tempjson in _GetCollection(rawjson))
            {
                JsonObject json = new JsonObject(tempjson);
                if (!json.isValue) continue;
                if (json.Key == key)
                {
                    // The value text is re-read, and only text starting with '{' is returned.
                    JsonObject tempjsonobj = new JsonObject(json.Value);
                    if (!tempjsonobj.isModel) return null;
                    return tempjsonobj;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取该 Json 对象内存在指定索引值所对应的 Json 
        /// <remarks>
        /// 如果该 Json 对象不是一个集合或不存在指定索引值，则 index 仅允许的值为 0 否则该方法不会正常运行
        /// </remarks>
        /// </summary>
        /// <param name="index">要先获取的索引值</param>
        /// <returns></returns>
		public JsonObject GetJson(int index)
        {
            if (!isModel) return null;
            // Returns the whole item at that position, pair text included, not just its value;
            // items shorter than two characters give null.
            string tempjson = _GetCollection(rawjson)[index];
            if (tempjson.Length < 2) return null;
            return new JsonObject(tempjson);
        }

        /// <summary>
        /// 获取该 Json 对象内存在指定key所对应的集合
        /// <remarks>
        /// 如果该 Json 对象不是一个对象或者内部不存在该 key 值，则该方法不会正确运行并返回一个 null 值
        /// </remarks>
        /// </summary>
        /// <param name="key">要获取集合的 key 值</param>
        /// <returns></returns>
		public JsonObject GetCollection(string key)
        {
            if (!isModel) return null;
            if (string.IsNullOrEmpty(key)) return null;
            foreach (string tempjson in _GetCollection(rawjson))
            {
                JsonObject json = new JsonObject(tempjson);
                if (!json.isValue) continue;
                if (json.Key == key)
                {
                    // Only a value whose text starts with '[' is returned.
                    JsonObject jsonobj = new JsonObject(json.Value);
                    if (!jsonobj.isCollection) return null;
                    return jsonobj;
                }
            }
            return null;
        }

        /// <summary>
        /// 判断该 Json 对象内表示 key 的值代表的是否为一个集合
        /// <remarks>
        /// 如果该 Json 对象不是一个对象或者内部不存在该 key 值，则该方法不会正确运行并返回一个 false 值
        /// </remarks>
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
		public bool IsCollection(string key)
        {
            if (!isModel) return false;
            if (string.IsNullOrEmpty(key)) return false;
            foreach (string tempjson in _GetCollection(rawjson))
            {
                JsonObject json = new JsonObject(tempjson);
                if (!json.isValue) continue;
                if (json.Key == key)
                {
                    JsonObject jsonobj = new JsonObject(json.Value);
                    // Stops at the first item with that key and reports whether its value text
                    // starts with '['.
                    return jsonobj.isCollection;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取该 Json 对象内， Json 中所有的 JsonObject
        /// </summary>
        /// <returns></returns>
		public List<JsonObject> GetCollection()
        {
            List<JsonObject> list = new List<JsonObject>();
            // A value has no items; a model or collection is split into one JsonObject per
            // top-level item.
            if (isValue) return list;
            foreach (string tempjson in _GetCollection(rawjson))
            {
                list.Add(new JsonObject(tempjson));
            }
            return list;
        }

        /// <summary>
        /// 向当前 Json 对象内添加一个键值对
        /// <remarks>
        ///如果该 Json 对象是一个对象并且指定的 key 不存在,则将 key 及其 value 追加至当前 Json 对象内
        ///如果该 Json 对象是一个值，则将 key 和 value 组合成一个对象并添加至该 Json 对象
        ///如果该 Json 对象是一个集合， 则将 key 和 value 组合成一个对象添加至集合内
        /// </remarks>
        /// </summary>
        /// <param name="key">指定 key 值</param>
        /// <param name="value">指定 value 值</param>
        public void Add(string key, string value)
        {
            // Add path: an existing key is still replaced rather than duplicated, through the
            // check in Insert.
            Insert(key, value, true);
        }

        /// <summary>
        /// 向当前 Json 对象内添加一个 Json 对象
        /// <remarks>
        /// 如果该 Json 对象是一个值， 则运行该方法后， 该 Json 对象变为一个对象并将指定的 Json 添加至该 Json 对象
        /// 如果该 Json 对象是一个对象， 则直接将指定的 Json 对象添加到该 Json 对象
        /// 如果该 Json 对象是一个集合， 则该方法将 json对象 json 添加至集合中
        /// </remarks>
        /// </summary>
        /// <param name="json">指定的Json对象</param>
        public void Add(JsonObject json)
        {
            // With a null key, the other object's text is appended as one item without a key.
            Insert(null, json.ToString(), true);
        }

        /// <summary>
        /// 移除该 Json 对象中存在的指定 key 的键值对。
        /// <remarks>
        /// 该方法仅支持对象，不支持值，也不支持集合
        /// 如果该 Json 不是一个对象，则该方法不会正确运行
        /// 如果该 Json 对象不存在指定的 key , 则该方法不会正确运行
        /// </remarks>
        /// </summary>
		public void Remove(string key)
        {
            // Does nothing when the key is missing.
            if (!this.ContainsKey(key)) return;
            string valuestr = GetValue(key);
            if (valuestr == null) valuestr = "";
            //移除 key
            int lastindex = IndexOfKey(key);
            string fromlast = rawjson.Substring(0, lastindex);
            // The cut spans the quoted key, the colon, any spaces after it, the quotes of a string
            // value and the value text as GetValue returns it; for {"a":1,"b":2}, removing a gives
            // 1+1+1+1+2 = 6, so the tail is ,"b":2}.
            lastindex = lastindex + key.Length + 1 + 2;
            while (char.IsWhiteSpace(rawjson[lastindex])) lastindex++;
            if (rawjson.Substring(lastindex).StartsWith("\"")) lastindex += 2;
            lastindex += valuestr.Length;
            string back = rawjson.Substring(lastindex, rawjson.Length - lastindex);
            // Only one neighbouring comma is removed: the following one if present, otherwise the
            // preceding one with the spaces after it. Removing b from {"a":1,"b":2} leaves
            // {"a":1,"} + "}" → {"a":1}.
            bool flag = true;
            if (back.StartsWith(",") && flag)
            {
                back = back.Substring(1);
                flag = false;
            }
            if (fromlast.TrimEnd().EndsWith(",") && flag)
                fromlast = fromlast.TrimEnd().Substring(0, fromlast.TrimEnd().Length - 1);
            rawjson = fromlast + back;
        }
        /// <summary>
        /// 移除该 Json 对象中存在的指定的 Josn , 该 Json 可以是一个值， 也可是一个对象或集合。
        /// <remarks>
        /// 如果指定的 json 为对象或集合， 则必须与 Json 中的格式能匹配(但不区行缩)		
        /// 如果 json 在当前 Json 对象中存在多个， 则每次只删除第一个匹配的值
        /// 如果该 Json 不是一个对象， 则该方法不会正确运行
        /// 如果该 Json 对象不存在指定的 json , 则该方法不会正确运行
        /// </remarks>
        /// </summary>
        /// <param name="key">要移除的Json</param>
        public void Remove(JsonObject json)
        {
            if (!isModel)
            {
                return;
            }
            // Matches the first exact occurrence of the other object's text anywhere in this text,
            // nested values included, with spacing compared character by character.
            int index = rawjson.IndexOf(json.ToString());
            if (index < 0) return;
            string fromlast = rawjson.Substring(0, index);
            index = index + json.ToString().Length;
            string back = rawjson.Substring(index, rawjson.Length - index);
            bool flag = true;
            // Comma cleanup follows the same one-side rule as Remove(string).
            if (back.StartsWith(",") && flag)
            {
                back = back.Substring(1);
                flag = false;
            }
            if (fromlast.EndsWith(",") && flag)
                fromlast = fromlast.Substring(0, fromlast.Length - 1);
            rawjson = fromlast + back;
        }

        /// <summary>
        /// 返回该 Json 对象的 Json 字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Reflects every edit made so far.
            return rawjson;
        }

        /// <summary>
        /// 获取顶层 key 在原始字符串中的位置: the offset of the quoted key of the first top-level
        /// item that holds it, counting the outer brace and the commas that _GetCollection drops;
        /// -1 when no item holds it.
        /// </summary>
        private int IndexOfKey(string key)
        {
            int index = rawjson.Length - rawjson.TrimStart().Length + 1;
            foreach (string tempjson in _GetCollection(rawjson))
            {
                if (new JsonObject(tempjson).Key == key) return index + tempjson.IndexOf("\"" + key + "\"");
                index += tempjson.Length + 1;
            }
            return -1;
        }

        /// <summary>
        /// 插入或修改
        /// </summary>
        /// <param name="key">如果 add 为 true , 则该项必须存在， 否则正确运行</param>
        /// <param name="value">值</param>
        /// <param name="add">指定执行添加还是修改， 值为 true 并且当 key 存在时， 则该项 value 会被追加存在的 key 写入</param>
        private void Insert(object key, object value, bool add)
        {
            // Keeps the caller's key before any index-to-name conversion, and the value before
            // the add path quotes it.
            object lastkey = key;
            object lastvalue = value;
            if (!add) //如果没有指定为添加
            {
                // Replacing on empty text always turns into adding.
                if (rawjson.Trim() == "")
                {
                    Insert(key, value, true);
                    return;
                }
                if (key.GetType() == typeof(int))
                {
                    // A negative index throws instead of being treated as a missing key.
                    if ((int)key < 0) throw new Exception("索引值为负值");
                }
                if (!isModel)
                {
                    // On a value or collection, the key is not compared; everything after the
                    // first colon is replaced.
                    this.Value = value.ToString();
                    return;
                }
                if (key.GetType() == typeof(int))
                {
                    // An index on a model is mapped to the key name at that position.
                    key = this.GetKey((int)key);
                }
                // A missing key falls through to the add path.
                if (!ContainsKey(key.ToString()))
                {
                    Insert(key, value, true);
                    return;
                }
                string tempvalue = GetValue(key.ToString());
                //获取 被修改 key 位置
                int index = IndexOfKey(key.ToString());
                // Skips the quoted key, the colon and any spaces after it: for {"a":1}, setting a
                // to 5 gives 1+1+1+2 = 5, so the head is {"a": and the tail after the 1-character
                // old value is }, giving {"a":5}; a string value's two quotes are cut with it.
                index += key.ToString().Length + 1 + 2;
                while (char.IsWhiteSpace(rawjson[index])) index++;
                string fromlast = rawjson.Substring(0, index);
                if (rawjson.Substring(index).StartsWith("\"")) index += 2;
                index += tempvalue.Length;
                string back = rawjson.Substring(index, rawjson.Length - index);
                // Text containing a comma is quoted unless it starts with '{' or '[', so
                // _GetCollection keeps it as one item; other text goes in bare, so 5 stays 5.
                if (value.ToString().IndexOf(',') > -1 && !value.ToString().StartsWith("{") && !value.ToString().StartsWith("["))
                    value = "\"" + value + "\"";
                rawjson = fromlast + value + back;
            }
            else if (add)
            {
                // Same quoting rule, but only for keyed inserts; key-less text is always inserted
                // as given.
                if (value.ToString().IndexOf(',') > -1 && key != null && !value.ToString().StartsWith("{") && !value.ToString().StartsWith("["))
                    value = "\"" + value + "\"";
                string format = "\"" + (key) + "\"" + ":" + value;
                if (key == null) format = value.ToString();
                if (rawjson == "") //如果原串为空，则直接添加
                {
                    // Empty text becomes the bare pair with no braces, so it is a value until a
                    // second key arrives.
                    rawjson = format;
                }
                else //执行添加
                {
                    // A collection takes the item as it is, a key and value made into an object first.
                    if (isCollection && key != null) format = "{" + format + "}";
                    if (!isModel && !isCollection)
                    {
                        // Adding the key a value already holds replaces that value.
                        if (lastkey != null && lastkey.ToString() == this.Key)
                        {
                            this.Value = value.ToString();
                            return;
                        }
                        // A second key turns the value into an object: "a":1 becomes {"a":1}
                        // before the new pair goes in.
                        rawjson = "{" + rawjson + "}";
                    }
                    // An existing key with a value is replaced through the replace path instead of
                    // being duplicated.
                    if (isModel && lastkey != null && GetValue(lastkey.ToString()) != null)
                    {
                        Insert(lastkey, lastvalue, false);
                    }
                    else
                        rawjson = rawjson.Insert(rawjson.Length - 1, (rawjson.Length > 2 ? "," : "") + format);
                }
            }
        }
    }
}
