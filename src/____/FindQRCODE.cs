using Newtonsoft.Json;
using Spire.Barcode;
using System;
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
            btnSaveRegCode.Hide();
            boxRegCode.Hide();
            txtProsses.Hide();
            txtFileName.Hide();
            KeyPreview = true; // 设置键盘响应
            this.KeyDown += new KeyEventHandler(Form_KeyDown); // 为表单的 keydown 事件分配一个事件处理方法
            boxRegCode.Text = getKeyVarByName();
            // 检验当前用户是否已经激活
            this.startIni();
            doChange();
        }



        private void boxSocPath_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) == true)
            {
                String[] filenames = (String[])e.Data.GetData(DataFormats.FileDrop);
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

        private void Form1_DragEnter_1(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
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
                setKey("EMPTY", false);
            }
            this.txtVerNum.Text = appVer.ToString();
            var getUrlJson = doPostIni(url, getAct);
            AppStart app_start = new AppStart();
            app_start.checkUpdate(getUrlJson, appId, appVer);
            appKey = getKeyVarByName();
            JsonGetAuth response = app_start.getServerApi(url, getAuth, appKey, appId, appVer, appName, appToken);
            this.setUserInfo(response);
            try
            {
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
                this.remainNum = 101;
                this.txtNewPose.Show();
                this.picBuyIt.Show();
                this.txtUnreg.Show();
                return;
            }

            //已经授权
            this.endTime.Text = rb.end_time;
            this.userName.Text = rb.remark;
            this.remainNum = rb.day_remain;
            this.txtRemainNum.Text = rb.day_remain.ToString();
            this.txtNewPose.Hide();
            this.picBuyIt.Hide();
            this.txtUnreg.Hide();

            //是否过期
            if (rb.day_remain <= 0)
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
                if (e.KeyCode == Keys.F10)
                {
                    btnSaveRegCode.Show();
                    boxRegCode.Show();
                }
            }

        }


        #region 选择按钮

        private void btnSelectSoc_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog folder;
            folder = new FolderBrowserDialog();

            //按确定按钮
            if (folder.ShowDialog() == DialogResult.OK)
            {
                this.boxSocPath.Text = folder.SelectedPath;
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
        private System.ComponentModel.IContainer components = null;
        #endregion
    }
}
