/*
 * Loads a saved activation code, asks a remote service for the licence state and shows it, and
 * lets the user pick or drop source and destination folders. The constructor sets every field
 * before InitializeComponent and then calls startIni. startIni reads the stored code with
 * getKeyVarByName, builds the activation address with doPostIni and passes the auth result to
 * setUserInfo, which sets remainNum. The store returned by reg.RegKey(appName) keeps the code and
 * the last folder paths, so reg and appName must be assigned before any of these reads. openLink
 * sends each opened shop or website link to a logging endpoint before opening it.
 */
using Newtonsoft.Json;
using Spire.Barcode;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;
using ZXing;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace 万图找码
{
    public partial class FindQRCODE : Form
    {
        // 软件开始时就需要检查授权情况，默认是没有授权的，然后提示状态，然后检查过期时间
        private string decoderStr;
        private string url;
        private string getAuth;
        private string getAct;
        private string sendUseNum;
        private string sendLinkLog;
        private string getFakaLink;
        private int appId;
        private int appVer;
        private string appName;
        private string appToken;
        private int decodeNum;
        private int remainNum;
        private int useFlag;
        string appKey;

        Reg reg;
        string realTimeResult;
        string resultList;
        public FindQRCODE()
        {
            //初始化变量 防止App未正确分发时直接使用软件
            decoderStr = "";
            url = "6XqUgq60bCI2DsGWdklyK0aAmri9g6EN4FoWbJ7pVfc5W9kIlz7RG504b0iJv7bW5rVIiFJx/LBPkLo8IsiU7w==";
            // When the AppUrl environment variable is set, it replaces the built-in base address,
            // and the endpoint strings below are appended to it.
            url = Environment.GetEnvironmentVariable("AppUrl") ?? url;
            getAuth = "6Yf6DNGBj6Wr+1Suxl8Vo4fISye7ez7PWwahRynjY3SMJglwzdjnJYTMpXKkKxi4Zw==";
            getAct = "DuYAaQyMxdtv4ogJcaMH+xHIC4OZXBZNEyeAc+H/QZJtLtYgpmbPAzsTFod50j99";
            sendUseNum = "nnBDQaRhb8LD9qsJcHFbxULzGn7BJQyn0rjld84JCc9ocMsz3WxD9yZAOZYvtJeS";
            sendLinkLog = "LnEU2UQ7GBY2vUVl0x/KFYSOpwtPCQMqnmZS72LSZXPySyLTflcYda90SPpmJP/K";
            getFakaLink = "P9NywEo5qoPLvFgPn2jnaoOH6S7+nPWFJ/f3tv5oTJLME1cU4/+iWM7x/X4cAeB4";
            appId = 10;
            appVer = 7;
            appName = "11";
            appToken = "YOUR_APP_TOKEN";
            decodeNum = 0;
            remainNum = 0;
            useFlag = 0; // 标识已经检查授权过了
            reg = new Reg();
            realTimeResult = "error";
            resultList = "";
            InitializeComponent();
            AllowDrop = true;
            // The registration box and its save button start hidden; only Ctrl+F10 in Form_KeyDown
            // shows them.
            btnSaveRegCode.Hide();
            boxRegCode.Hide();
            txtProsses.Hide();
            txtFileName.Hide();
            // KeyPreview sends key presses to the form before the focused control, so Ctrl+F10
            // works wherever focus is.
            KeyPreview = true; // 设置键盘响应
            this.KeyDown += new KeyEventHandler(Form_KeyDown); // 为表单的 keydown 事件分配一个事件处理方法
            // This read needs reg and appName assigned above; with no stored code the box shows an
            // empty string.
            boxRegCode.Text = getKeyVarByName();
            // 检验当前用户是否已经激活
            this.startIni();
            // doChange is async void, so the constructor does not wait for changeColor, which runs
            // on a thread-pool thread.
            doChange();
        }



        private void FindQRCODE_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == true)
            {
                String[] filenames = (String[])e.Data.GetData(DataFormats.FileDrop);
                // The first drop fills the source path while it is empty, and every later drop
                // overwrites the destination path; of several dropped entries only the first is
                // used.
                if ((boxSocPath.Text == ""))
                { boxSocPath.Text = filenames[0]; }
                else
                { boxDesPath.Text = filenames[0]; }
            }
            else
            {
                return;
            }
        }

        private void FindQRCODE_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The Copy effect allows DragDrop to fire for files; any other data gets the
                // no-drop cursor.
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void startIni()
        {
            if (getKeyVarByName() == "" || getKeyVarByName() == null)
            {
                // "EMPTY" is stored without a server check, so appKey below becomes "EMPTY" rather
                // than an empty string.
                setKey("EMPTY", false);
            }
            this.txtVerNum.Text = appVer.ToString();
            // The activation address is url with getAct appended; init receives it with appId and
            // appVer before getAppAuth is called.
            var getUrlJson = doPostIni(url, getAct);
            AppStart app_start = new AppStart();
            app_start.init(getUrlJson, appId, appVer);
            appKey = getKeyVarByName();
            JsonGetAuth response = app_start.getAppAuth(url, getAuth, appKey, appId, appVer, appName, appToken);
            this.setUserInfo(response);
            try
            {
                // The source path is read first, so if it throws, the empty catch also skips the
                // destination path and both boxes keep their current text.
                this.boxSocPath.Text = reg.RegKey(appName).GetValue("lastOpenPath").ToString();
                this.boxDesPath.Text = reg.RegKey(appName).GetValue("lastDesPath").ToString();
            }
            catch { }
        }

        private async void doChange()
        {
            await Task.Run(() =>
            {
                this.changeColor();
            });
        }

        private void setUserInfo(JsonGetAuth rb)
        {
            // 是否未授权
            if (rb == null)
            {
                this.endTime.Text = "error";
                this.userName.Text = "未授权";
                // Both unlicensed branches set remainNum to 101; txtRemainNum is not updated here,
                // so it keeps its previous text.
                this.remainNum = 101;
                this.txtNewPose.Show();
                this.picBuyIt.Show();
                this.txtUnreg.Show();
                return;
            }

            //已经授权
            this.endTime.Text = rb.end_time;
            this.userName.Text = rb.order_man;
            this.remainNum = rb.remain_num;
            this.txtRemainNum.Text = rb.remain_num.ToString();
            this.txtNewPose.Hide();
            this.picBuyIt.Hide();
            this.txtUnreg.Hide();

            //是否过期
            if (rb.remain_num <= 0)
            {
                showMessageBox("会员过期啦！将为您打开续费页面，输入您的授权码可解除限制哦，~(●'◡'●)ﾉ");
                this.txtNewPose.Show();
                this.picBuyIt.Show();
                this.txtUnreg.Show();
                this.remainNum = 101;
            }

        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                // Modifiers must equal Control exactly, so Ctrl+Shift+F10 does not match.
                if (e.KeyCode == Keys.F10)
                {
                    btnSaveRegCode.Show();
                    boxRegCode.Show();
                }
            }

        }


        /// <summary>
        /// 启动控制的接口地址
        /// </summary>
        private string doPostIni(string url, string getAct)
        {
            // This is plain concatenation with no separator, so url must end exactly where getAct
            // begins.
            return url + getAct;
        }

        /// <summary>
        /// 读取保存的激活码，没有则返回空串
        /// </summary>
        private string getKeyVarByName()
        {
            object key = reg.RegKey(appName).GetValue("appKey");
            // A missing value returns an empty string rather than null.
            return key == null ? "" : key.ToString();
        }

        /// <summary>
        /// 保存激活码，checkNow 为真时立即向服务器验证并显示结果
        /// </summary>
        private void setKey(string key, bool checkNow)
        {
            // The code is written before the check, so it is kept even if the server rejects it.
            reg.RegKey(appName).SetValue("appKey", key);
            if (checkNow)
            {
                appKey = key;
                AppStart app_start = new AppStart();
                this.setUserInfo(app_start.getAppAuth(url, getAuth, appKey, appId, appVer, appName, appToken));
            }
        }

        private void showMessageBox(string message)
        {
            MessageBox.Show(message);
        }

        #region 激活和链接

        private void btnSaveRegCode_Click(object sender, EventArgs e)
        {
            setKey(boxRegCode.Text, true);
        }

        /// <summary>
        /// 记录点击后打开链接，isShop 为真时打开商店，否则打开官网
        /// </summary>
        private void openLink(bool isShop)
        {
            Service service = new Service();
            // The website link comes from AppStart.urlString; for the shop it is replaced by the
            // response from the getFakaLink endpoint, sent with AppId and Token form fields.
            string link = (string)new AppStart().urlString;
            if (isShop)
            {
                link = service.getHttpApi(url + getFakaLink, new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "AppId", appId.ToString() },
                    { "Token", appToken }
                }));
            }
            // The link is logged before it is opened, and the response is ignored.
            service.getHttpApi(url + sendLinkLog, new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "Link", link }
            }));
            try
            {
                // If starting the link directly throws, the catch retries with xdg-open.
                Process.Start(link);
            }
            catch
            {
                // 没有默认打开方式时（如 Mono）用 xdg-open
                Process.Start("xdg-open", link);
            }
        }

        private void txtUnreg_Click(object sender, EventArgs e)
        {
            // txtUnreg and txtReg open the shop; txtNewPose and txtBlog open the website.
            openLink(true);
        }

        private void txtReg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            openLink(true);
        }

        private void txtNewPose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            openLink(false);
        }

        private void txtBlog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            openLink(false);
        }

        #endregion

        #region 选择按钮

        private void btnSelectSoc_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog folder;
            folder = new FolderBrowserDialog();

            //按确定按钮
            if (folder.ShowDialog() == DialogResult.OK)
            {
                this.boxSocPath.Text = folder.SelectedPath;
                // The path is saved at once under lastOpenPath, which startIni restores on the
                // next start; paths set by drag and drop are not saved.
                reg.RegKey(appName).SetValue("lastOpenPath", boxSocPath.Text);
            }
        }

        private void btnSelectDes_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog folder;

            //初始化

            folder = new FolderBrowserDialog();

            //按确定按钮
            if (folder.ShowDialog() == DialogResult.OK)
            {
                this.boxDesPath.Text = folder.SelectedPath;
                // Stored under lastDesPath, which startIni reads on the next start.
                reg.RegKey(appName).SetValue("lastDesPath", boxDesPath.Text);
            }
        }

        #endregion

        /// <summary>
        /// 创建文件夹
        /// </summary>
        private void mkDir(string path)
        {
            try
            {
                // Any exception from the check or the creation is swallowed, so callers cannot
                // tell whether the folder exists afterwards.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch
            {
                return;
            }

        }





        #region 程序开始只有页面数据什么的
        /// <summary>
        /// Component container for the designer-generated part of the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
