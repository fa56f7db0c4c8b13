/*
 * Posts form content to a URL and blocks until the reply body is read; a non-success status still
 * returns its body, and any exception gives an empty string.
 */
using System.Net.Http;

namespace 万图找码
{
    class Service
    {
        /// <summary>
        /// 提交表单并返回服务器的应答，连不上服务器则返回空串
        /// </summary>
        public string getHttpApi(string url, FormUrlEncodedContent content)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    return client.PostAsync(url, content).Result.Content.ReadAsStringAsync().Result;
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
