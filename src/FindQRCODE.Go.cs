/*
 * Runs the form's start button: it saves the chosen folders, checks the userName and txtRemainNum
 * fields and the folder paths, creates the result subfolders, gathers the source files and passes
 * them to MoveFilesByCode. With checkIsInclubSub ticked, files come from a recursive scan filtered
 * by image and PDF extensions; otherwise they are the top-level files of the source folder. The
 * work goes through Task.Run but is marshalled back to the form thread with Invoke, so
 * MoveFilesByCode runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using ZXing;
using ZXing.Common;
using Spire.Barcode;
using System.Drawing.Imaging;
using ZXing.QrCode.Internal;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace 万图找码
{
    public partial class FindQRCODE : System.Windows.Forms.Form
    {
        private async void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                await changeColor();
            }
        }
        public async void btnGO_Click(object sender, EventArgs e)
        {
            reg.RegKey(appName).SetValue("lastDesPath", boxDesPath.Text);
            reg.RegKey(appName).SetValue("lastOpenPath", boxSocPath.Text);
            btnGO.Enabled = false;

            // When either field is empty, a first click (useFlag 0) only shows a message and
            // carries on; once useFlag is above zero the click returns without running.
            if (userName.Text == "" || txtRemainNum.Text == "")
            {
                if (useFlag > 0)
                {
                    MessageBox.Show("请确保启用程序时输入了正确的神秘代码,继续使用请重新使用付款的神秘代码启动程序"); return;
                }
                else
                {
                    MessageBox.Show("请输入正确的神秘代码以启动程序");
                }
            }
            // Counts the clicks that got past the field check, which decides the branch above on
            // the next click.
            useFlag++;

            //输出结果目录不存在则创建
            if (checkDir() == 0) { return; }
            // mkDir is called for seven fixed subfolders, plus an eighth when checkCateNoCodeFile
            // is ticked.
            mkDir(boxDesPath.Text + "\\识别成功");
            mkDir(boxDesPath.Text + "\\识别成功带文件名");
            mkDir(boxDesPath.Text + "\\隔离文件");
            mkDir(boxDesPath.Text + "\\隔离文件带文件名");
            mkDir(boxDesPath.Text + "\\加密文件");
            mkDir(boxDesPath.Text + "\\加密文件带文件名");
            mkDir(boxDesPath.Text + "\\二维码无对应文件夹");
            if (checkCateNoCodeFile.Checked) mkDir(boxDesPath.Text + "\\二维码无对应单据编号文件夹");//是否生成单据文件夹

            FileInfo[] files;
            //遍历所有子目录
            if (checkIsInclubSub.Checked)
            {
                List<string> filesDir = new List<string>();

                GetFiles(boxSocPath.Text, @".jpg$", ref filesDir);

                GetFiles(boxSocPath.Text, @".jpeg$", ref filesDir);

                GetFiles(boxSocPath.Text, @".bmp$", ref filesDir);

                GetFiles(boxSocPath.Text, @".gif$", ref filesDir);

                GetFiles(boxSocPath.Text, @".tif$", ref filesDir);

                GetFiles(boxSocPath.Text, @".tiff$", ref filesDir);

                GetFiles(boxSocPath.Text, @".png$", ref filesDir);
                GetFiles(boxSocPath.Text, @".pdf$", ref filesDir);

                // The first loop counts the collected paths and the second fills an array of that
                // size. For example, three .jpg files and one .pdf give num 4 and four FileInfo
                // entries.
                int num = 0;
                foreach (string fileDir in filesDir)
                {
                    num++;
                }
                FileInfo[] allFiles = new FileInfo[num];
                num = 0;
                foreach (string fileDir in filesDir)
                {
                    Console.WriteLine(fileDir);
                    allFiles[num++] = new FileInfo(fileDir);
                }
                files = allFiles;

            }
            else//只遍历各方孩子节点的文件
            {
                // GetFiles() here applies no extension filter, so every top-level file in the
                // source folder is passed on.
                files = getFilesName();
            }


            await doMoveAndRecord(files, files.Length);
        }

        #region 遍历文件夹识别文件
        /// <summary>
        /// 遍历文件夹识别文件
        /// </summary>
        /// <param name="files"></param>
        /// <param name="filesNum"></param>
        /// <returns></returns>
        public async Task<int> doMoveAndRecord(FileInfo[] files, int filesNum)
        {
            txtProsses.Show();
            txtFileName.Show();
            return await Task.Run(() => getBareCode(files, files.Length, 0, this));
        }

        /// <summary>
        /// 在窗体线程上识别并移动文件
        /// </summary>
        private int getBareCode(FileInfo[] files, int filesNum, int start, FindQRCODE form)
        {
            // Invoke blocks the Task.Run thread until MoveFilesByCode returns on the form thread,
            // then passes its int result back.
            return (int)form.Invoke(new Func<int>(() => MoveFilesByCode(files)));
        }
        #endregion

        /// <summary>
        /// 检查源目录和输出目录，输出目录不存在则创建
        /// </summary>
        private int checkDir()
        {
            // Returns 0 and re-enables btnGO when the source folder is empty or missing or the
            // output path is empty, so the caller stops.
            if (boxSocPath.Text == "" || !Directory.Exists(boxSocPath.Text) || boxDesPath.Text == "")
            {
                MessageBox.Show("请选择存在的图片文件夹和输出文件夹");
                btnGO.Enabled = true;
                return 0;
            }
            mkDir(boxDesPath.Text);
            return 1;
        }

        /// <summary>
        /// 源目录下的文件（不含子目录）
        /// </summary>
        private FileInfo[] getFilesName()
        {
            return new DirectoryInfo(boxSocPath.Text).GetFiles();
        }

        /// <summary>
        /// 递归查找文件名匹配 pattern（不分大小写）的文件，完整路径加入 filesDir
        /// </summary>
        private void GetFiles(string path, string pattern, ref List<string> filesDir)
        {
            // Clears the static fileList shared through DirectoryModel before each scan, because
            // btnGO_Click calls this once per extension.
            GetSubDirFiles.DirectoryModel.fileList.Clear();
            foreach (GetSubDirFiles.FileModel file in new GetSubDirFiles.DirectoryModel(path).GetFiles())
            {
                // Matching ignores case, so "scan.JPG" passes the ".jpg$" pattern.
                if (Regex.IsMatch(file.FileName, pattern, RegexOptions.IgnoreCase))
                {
                    filesDir.Add(Path.Combine(file.DirectoryName, file.FileName));
                }
            }
        }

        public async Task<int> changeColor()
        {
            //修改二维码颜色
            return await Task.Run(() =>
            {
                // RunWorkerAsync throws if the worker is already running, so a second tick while
                // busy does nothing and the method still returns 0.
                if (!backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.RunWorkerAsync();
                }//执行工作线程
                return 0;
            });
        }
    }
}
