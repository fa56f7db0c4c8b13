/*
 * Walks a batch of image files, reads a QR code from each path that contains a filter marker, and
 * moves the file into the folder typed in boxDesPath. The new file name gets a prefix chosen by
 * the integer stored in the code, or a no-code prefix when the option is checked. The form's text
 * boxes show progress as the loop runs. Afterwards the visit count is stored in decodeNum and
 * posted with the app's identifiers, and the Go button is enabled again.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using ZXing;
using ZXing.Common;
using Newtonsoft.Json;
using ZXing.QrCode;
using System.Collections.Generic;
using System.Drawing;
using Spire.Barcode;

namespace 万图找码
{
    public partial class FindQRCODE : Form
    {
        private int MoveFilesByCode(FileInfo[] files)
        {
            // Counts every file visited, not only decoded ones; this is the figure stored in
            // decodeNum and sent at the end.
            int sucnum = 0;
            int movedNum = 0;
            // Sequence number placed in moved names; it advances only for files that reach the
            // type switch.
            int num = 0;
            foreach (FileInfo file in files)
            {
                txtFileName.Text = file.Name;
                sucnum++;
                // The counter rises before this test, so with remainNum 3 only the first two files
                // are examined; later files just flash their name in the box.
                if (sucnum >= remainNum)
                {
                    continue;
                }
                txtProsses.Text = @"整理图片中共" + files.Length.ToString() + @"张，成功找到二维码" + sucnum.ToString() + @",入库图片" + movedNum.ToString();

                string fullName = file.FullName;
                // Case-sensitive substring test on the full path; files without any marker are
                // left where they are.
                bool isImage = fullName.Contains("FILTER_1")
                    || fullName.Contains("FILTER_2")
                    || fullName.Contains("FILTER_3")
                    || fullName.Contains("FILTER_4")
                    || fullName.Contains("FILTER_5")
                    || fullName.Contains("FILTER_6")
                    || fullName.Contains("FILTER_7")
                    || fullName.Contains("FILTER_8")
                    || fullName.Contains("FILTER_9")
                    || fullName.Contains("FILTER_10");
                if (!isImage)
                {
                    continue;
                }

                int codeType;
                try
                {
                    codeType = imgReadQRCode(fullName);
                }
                catch
                {
                    // Reached when the image cannot be opened or the code text is not an integer,
                    // so both are handled like an image with no code.
                    if (checkCateNoCodeFile.Checked)
                    {
                        try
                        {
                            // The destination is plain string concatenation, so boxDesPath must
                            // end with a path separator; num is not advanced here, so several
                            // no-code files can share a number.
                            file.MoveTo(boxDesPath.Text + "PREFIX_NOCODE" + num.ToString() + "-" + file.Name);
                        }
                        catch (IOException) { } // 同名文件已存在时留在原处
                    }
                    continue;
                }

                if (codeType == 0)
                {
                    if (checkCateNoCodeFile.Checked)
                    {
                        try
                        {
                            file.MoveTo(boxDesPath.Text + "PREFIX_NOCODE" + num.ToString() + "-" + file.Name);
                        }
                        catch (IOException) { } // 同名文件已存在时留在原处
                    }
                    continue;
                }

                string prefix = null;
                // A type not listed below leaves prefix null, so the file stays put, but num still
                // advances.
                switch (codeType)
                {
                    case 1:
                        prefix = "PREFIX_1";
                        break;
                    case 2:
                        prefix = "PREFIX_2";
                        break;
                    case 3:
                        prefix = "PREFIX_3";
                        break;
                    case 4:
                        prefix = "PREFIX_4";
                        break;
                    case 5:
                        prefix = "PREFIX_5";
                        break;
                    case 6:
                        prefix = "PREFIX_6";
                        break;
                    case 7:
                        prefix = "PREFIX_7";
                        break;
                    case 11:
                        prefix = "PREFIX_11";
                        break;
                    case 22:
                        prefix = "PREFIX_22";
                        break;
                    case 33:
                        prefix = "PREFIX_33";
                        break;
                    case 44:
                        prefix = "PREFIX_44";
                        break;
                    case 55:
                        prefix = "PREFIX_55";
                        break;
                    case 66:
                        prefix = "PREFIX_66";
                        break;
                }
                if (prefix != null)
                {
                    try
                    {
                        file.MoveTo(boxDesPath.Text + prefix + num.ToString() + "-" + file.Name);
                        // Counts only moves that succeeded; a clash with an existing name skips
                        // this line.
                        movedNum++;
                    }
                    catch (IOException) { } // 同名文件已存在时留在原处
                }
                num++;
            }

            // Publishes the visit count, including skipped files, to the field sent in the form
            // below.
            decodeNum = sucnum;
            Service service = new Service();
            string errMsg = Environment.GetEnvironmentVariable("errMsg");
            string requestUri = url + sendUseNum;
            FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "KEY_1", appKey },
                { "KEY_2", appId.ToString() },
                { "KEY_3", appVer.ToString() },
                { "KEY_4", appName },
                { "KEY_5", errMsg },
                { "KEY_6", appToken },
                { "KEY_7", decodeNum.ToString() }
            });
            // The call's return value is not used, and the dialog below appears whatever the
            // request does.
            service.getHttpApi(requestUri, content);
            MessageBox.Show("MESSAGE_1");
            txtFileName.Hide();
            btnGO.Enabled = true;
            // Every path through the method returns 1.
            return 1;
        }

        /// <summary>
        /// 识别图片中的二维码，无码返回0，有码返回码中的类型数字
        /// </summary>
        private int imgReadQRCode(string fileName)
        {
            Result result;
            using (Bitmap image = new Bitmap(fileName))
            {
                // Decode returns null when no barcode is found, which becomes type 0.
                result = new BarcodeReader().Decode(image);
            }
            if (result == null)
            {
                return 0;
            }
            // Code text "22" yields 22 and the PREFIX_22 name; text such as "abc" throws
            // FormatException, which MoveFilesByCode catches.
            return int.Parse(result.Text);
        }
    }
}
