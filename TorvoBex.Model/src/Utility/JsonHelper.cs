/*
 * Wraps Json.NET deserialization so that null, empty or whitespace text yields default(T), which
 * is null for reference types, instead of an exception.
 */
using Newtonsoft.Json;

namespace TorvoBex.Utility
{
    public static class JsonHelper
    {
        /// <summary>
        /// 反序列化, 空文本返回默认值
        /// </summary>
        public static T DeserializeObject<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
