// Stand-in for the maker's server (start control, licence check, usage report, shop and link log), which can't be had.
// It tells the program's requests apart by the form fields they carry. The licence check always refuses and the
// shop sells nothing. Usage: AppServer <prefix, e.g. http://127.0.0.1:8123/> [--latest N] [--stop]
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace AppServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            string prefix = args[0];
            int at = Array.IndexOf(args, "--latest");
            int latest = at >= 0 ? int.Parse(args[at + 1]) : 7;
            bool stop = Array.IndexOf(args, "--stop") >= 0;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("stand-in server on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string answer;
                if (context.Request.HttpMethod == "GET")
                {
                    answer = "<html><body>Stand-in shop: nothing can be bought here.</body></html>";
                    context.Response.ContentType = "text/html; charset=utf-8";
                }
                else
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    answer = Answer(HttpUtility.ParseQueryString(body), prefix, latest, stop);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static string Answer(NameValueCollection form, string prefix, int latest, bool stop)
        {
            if (form["SoftKey"] != null)
            {
                Print("licence request", form);
                return "null";
            }
            if (form["Link"] != null)
            {
                Print("link report", form);
                return "{}";
            }
            if (form["KEY_7"] != null)
            {
                Print("usage report", form);
                return "{}";
            }
            if (form["AppVer"] == null)
            {
                Print("shop request", form);
                return prefix + "shop";
            }
            Print("start control", form);
            bool update = int.Parse(form["AppVer"]) < latest;
            return JsonConvert.SerializeObject(new
            {
                app_id = form["AppId"],
                is_stop = stop ? "true" : "false",
                is_update = update ? "true" : "false",
                link_info = update ? form["AppId"] + "#" + prefix + "update#" + latest : null
            });
        }

        static void Print(string what, NameValueCollection form)
        {
            StringBuilder line = new StringBuilder(what + ":");
            foreach (string key in form.AllKeys)
            {
                line.Append(" " + key + "=" + form[key]);
            }
            Console.WriteLine(line);
        }
    }
}
