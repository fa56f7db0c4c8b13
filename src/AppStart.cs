/*
 * Gates program startup on the network and a remote control endpoint. init first pings a host and
 * exits the process if no success reply comes back. It then posts the app id, token and version as
 * form data and parses the reply into JsonGetAct. The reply can stop the app or ask for an update,
 * and an update hands each link entry to an updater executable beside the program and then exits.
 * getAppAuth is a separate call that posts software details to url + getAuth and returns the
 * parsed JsonGetAuth.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace 万图找码
{
    internal class AppStart
    {

        /// <summary>
        /// Sent as the Token form field; it is stored as Object, so it is cast to string where
        /// used.
        /// </summary>
        private Object token = "YOUR_APP_TOKEN";

        /// <summary>
        /// Separate from the urlString parameter of stopAndUpdate: this field is what gets appended
        /// to updater arguments and opened as a fallback.
        /// </summary>
        public Object urlString = "https://app.example/";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void init(string urlString, int appId, int appVer)
        {
            // netTest exits on failure, so the control request is only made after a successful
            // ping.
            netTest();
            stopAndUpdate(urlString, appId, appVer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void stopAndUpdate(string urlString, int appId, int appVer)
        {
            JsonGetAct json = null;
            bool isStop = false;
            bool isUpdate = false;

            //获取控制返回包
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("AppId", appId.ToString());
            dictionary.Add("Token", (string)token);
            dictionary.Add("AppVer", appVer.ToString());

            FormUrlEncodedContent content = new FormUrlEncodedContent(dictionary);
            Service service = new Service();
            string result = service.getHttpApi(urlString, content);   //app  stop update
            json = JsonConvert.DeserializeObject<JsonGetAct>(result);



            // Only the exact string "false" means not stopped; any other value, e.g. "0" or
            // "False", stops the app.
            isStop = json.is_stop == "false" ? false : true;

            isUpdate = json.is_update == "false" ? false : true;


            if (isStop)
            {
                MessageBox.Show("管理员不允许启动");
                Environment.Exit(0);
            }

            // Neither stopped nor updating: startup continues normally.
            if (!isUpdate)
            {
                return;
            }

            //获取更新确定url地址

            string updateUrl = Application.StartupPath + "/TallerexUpdate.exe";
            if (File.Exists(updateUrl) && (json.link_info) != null)
            {
                // link_info holds '|'-separated entries, each '#'-separated; "a#b#c|d#e#f" starts
                // the updater twice, with "a##b##c##" plus the field URL, then "d##e##f##" plus
                // the same URL.
                string[] urls = (json.link_info).Split('|');
                for (int i = 0; i < urls.Length; i++)
                {
                    string updateUrltemp = urls[i];

                    // An entry with fewer than three '#' parts throws on indexing, and the empty
                    // catch moves on to the next entry.
                    try
                    {
                        string[] array = updateUrltemp.Split('#');
                        string url = array[0] + "##" + array[1] + "##" + array[2] + "##" + this.urlString;
                        //启动更新
                        Process.Start(updateUrl, url);
                    }
                    catch
                    {
                    }
                }
                // Exits after the loop even if no updater launch succeeded.
                Environment.Exit(0);
            }
            else
            {
                MessageBox.Show("没有找到开始内容");
                try
                {
                    // Lets the shell open the field URL, and on failure starts the named program
                    // with the URL as its argument.
                    Process.Start((string)this.urlString);
                }
                catch
                {
                    Process.Start("BROWSER_PATH", (string)this.urlString);
                }
                Environment.Exit(0);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void netTest()
        {
            Ping pingSender = new Ping();
            PingReply reply = null;
            try
            {
                // The PingHost environment variable overrides the default host; the timeout is
                // 3000 ms.
                reply = pingSender.Send(Environment.GetEnvironmentVariable("PingHost") ?? "www.baidu.com", 3000);


            }
            catch (Exception)
            {
                MessageBox.Show("请打开网络后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(0);
            }
            finally
            {


                // Catches a ping that completed but did not report Success, such as a timeout.
                if (reply == null || (reply != null && reply.Status != IPStatus.Success))
                {
                    MessageBox.Show("请打开网络后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Environment.Exit(0);
                }
            }



        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JsonGetAuth getAppAuth(string url, string getAuth, string softKey, int softId, int softVer, string softName, string token)
        {
            Dictionary<string, string> dictionary2 = new Dictionary<string, string>();

            dictionary2.Add("SoftKey", softKey);
            dictionary2.Add("SoftId", softId.ToString());
            dictionary2.Add("SoftVer", softVer.ToString());
            dictionary2.Add("SoftName", softName);

            // ExeVersion comes from the environment and may be absent.
            dictionary2.Add("ExeVersion", Environment.GetEnvironmentVariable("ExeVersion"));

            dictionary2.Add("Token", token);

            FormUrlEncodedContent content2 = new FormUrlEncodedContent(dictionary2);

            string newUrl = url + getAuth;

            Service service2 = new Service();

            string result2 = service2.getHttpApi(newUrl, content2);//app auth

            JsonGetAuth json2 = null;
            // Only a non-empty, non-JSON reply exits; an empty reply just shows a message and
            // still goes on to deserialization.
            if (result2.Length != 0)
            {
                if (!JsonSplit.IsJson(result2))
                {
                    MessageBox.Show("没有权限返回数据");
                    Environment.Exit(0);
                }
            }
            else if (softKey == "YOUR_SOFT_KEY")
            {
                MessageBox.Show("软件密钥无效");
            }
            else
            {

                MessageBox.Show("没有得到权限返回");
            }

            json2 = JsonConvert.DeserializeObject<JsonGetAuth>(result2);

            return json2;

        }


    }

}
