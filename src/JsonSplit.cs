/*
 * Reports whether text parses as JSON by trying JToken.Parse, and turns any exception it throws
 * into false.
 */
using Newtonsoft.Json.Linq;

namespace 万图找码
{
    class JsonSplit
    {
        /// <summary>
        /// 文本是否为JSON
        /// </summary>
        public static bool IsJson(string text)
        {
            try
            {
                JToken.Parse(text);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
