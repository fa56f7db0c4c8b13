/*
 * Drives the FindQRCODE window in-process against the AppServer process that the StandIn fixture
 * starts, and checks what the window sends, what it moves on disk and what it stores in the
 * registry. Each test gets its own temporary root folder, which Dispose deletes. Each test also
 * gets a timer that closes every open form other than FindQRCODE and records its text in messages.
 * The timer ticks only while messages are pumped, so tests wait through Wait, which calls
 * Application.DoEvents. Folders are typed into the window's text boxes, runs are started by
 * calling btnGO_Click directly, and private members are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZXing;
using ZXing.Common;

namespace 万图找码.Tests
{
    public class FindQRCODETests : IClassFixture<StandIn>, IDisposable
    {
        readonly StandIn standIn;
        /// <summary>
        /// A GUID makes the folder unique to this test instance, so tests and repeated runs don't
        /// share files.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "FindQRCODE.Tests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds box texts in the order the boxes were closed; xUnit builds a new instance for each
        /// test, so indexes count from the first box of that test.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// A Forms timer raises Tick on the UI thread, and only while messages are pumped, either
        /// by a modal box's own loop or by Wait.
        /// </summary>
        readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };

        public FindQRCODETests(StandIn standIn)
        {
            this.standIn = standIn;
            Directory.CreateDirectory(root);
            // The program's message boxes are modal: close each one as it opens and keep its text.
            closer.Tick += (sender, e) =>
            {
                // ToList copies the list first because Close removes each box from
                // Application.OpenForms while the loop runs.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is FindQRCODE)).ToList())
                {
                    // When the box's type has a private msgbox_text field, that field's value is
                    // recorded; any other form gives its caption.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    messages.Add(text == null ? box.Text : (string)text.GetValue(box));
                    box.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            // This is a recursive delete; the registry values that the tests write are left in
            // place.
            Directory.Delete(root, true);
        }

        [Fact]
        public void StartShowsTheTrialAndRestoresTheLastFolders()
        {
            // These values are written before the window is built, and the asserts below expect
            // its constructor to read them back into the folder boxes.
            Settings().SetValue("lastOpenPath", Path.Combine(root, "soc"));
            Settings().SetValue("lastDesPath", Path.Combine(root, "des"));
            using (FindQRCODE form = new FindQRCODE())
            {
                Assert.Equal("7", form.Controls["txtVerNum"].Text);
                Assert.Equal("未授权", form.Controls["userName"].Text);
                Assert.Equal(101, (int)typeof(FindQRCODE).GetField("remainNum", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                Assert.Equal(Path.Combine(root, "soc"), form.Controls["boxSocPath"].Text);
                Assert.Equal(Path.Combine(root, "des"), form.Controls["boxDesPath"].Text);
            }
            // The server prints each request's fields in the order they were sent, so the start
            // request is compared field by field.
            Assert.Equal("start control: AppId=10 Token=YOUR_APP_TOKEN AppVer=7", standIn.Last("start control"));
            Assert.StartsWith("licence request: SoftKey=", standIn.Last("licence request"));
            // A box shown during construction would have pumped the timer and been recorded, so an
            // empty list means no box opened.
            Assert.Empty(messages);
        }

        [Fact]
        public void GoMovesEachImageUnderItsCodesPrefixAndReportsTheCount()
        {
            string soc = Path.Combine(root, "FILTER_1");
            // The output folder ends with a separator and does not exist yet, so the run has to
            // create it.
            string des = Path.Combine(root, "des") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(soc);
            // Two images hold numeric codes, one holds a text code and one holds no code; the
            // expected names show hello.png filed with the uncoded image.
            Image("1", Path.Combine(soc, "one.png"));
            Image("22", Path.Combine(soc, "two.png"));
            Image("hello", Path.Combine(soc, "hello.png"));
            Image(null, Path.Combine(soc, "blank.png"));
            using (FindQRCODE form = Start(soc, des))
            {
                ((CheckBox)form.Controls["checkCateNoCodeFile"]).Checked = true;
                // Wait pumps messages until a box whose text is MESSAGE_1 has been closed and
                // recorded.
                form.btnGO_Click(null, EventArgs.Empty);
                Wait(() => messages.Contains("MESSAGE_1"));

                // Each new name is the prefix, the code or NOCODE, one or more digits, a hyphen
                // and the old name; for example, one.png with code 1 becomes PREFIX_1, then
                // digits, then -one.png.
                AssertMoved(des, @"PREFIX_1\d+-one\.png", @"PREFIX_22\d+-two\.png", @"PREFIX_NOCODE\d+-blank\.png", @"PREFIX_NOCODE\d+-hello\.png");
                Assert.Empty(Directory.GetFiles(soc));
                // Four images were handled, and the usage report ends with that count as KEY_7.
                Assert.EndsWith(" KEY_7=4", standIn.Last("usage report"));
                Assert.True(form.Controls["btnGO"].Enabled && form.Visible);
                // The first box recorded is the prompt asking for a code, so MESSAGE_1 sits at
                // index 1.
                Assert.Equal("请输入正确的神秘代码以启动程序", messages[0]);
                // Both folders are stored exactly as typed, trailing separator included.
                Assert.Equal(soc, Settings().GetValue("lastOpenPath"));
                Assert.Equal(des, Settings().GetValue("lastDesPath"));

                // Unlicensed, a second run in the same start is refused.
                Image("1", Path.Combine(soc, "again.png"));
                // The second run is refused before anything moves: a third box appears and
                // again.png stays in the source folder.
                form.btnGO_Click(null, EventArgs.Empty);
                Wait(() => messages.Count == 3);
                Assert.StartsWith("请确保启用程序时", messages[2]);
                Assert.True(File.Exists(Path.Combine(soc, "again.png")));
            }
        }

        [Fact]
        public void GoWithTheSubfoldersTickedFindsEachImageOnceAtAnyDepth()
        {
            string soc = Path.Combine(root, "FILTER_1");
            string des = Path.Combine(root, "des") + Path.DirectorySeparatorChar;
            // The image sits two levels down, so the search must recurse more than once, and its
            // name deep.PNG requires the extension match to ignore case.
            Directory.CreateDirectory(Path.Combine(soc, "a", "b"));
            Image("3", Path.Combine(soc, "top.png"));
            Image("11", Path.Combine(soc, "a", "b", "deep.PNG"));
            using (FindQRCODE form = Start(soc, des))
            {
                ((CheckBox)form.Controls["checkIsInclubSub"]).Checked = true;
                form.btnGO_Click(null, EventArgs.Empty);
                Wait(() => messages.Contains("MESSAGE_1"));
                // AssertMoved checks the total count as well, so an image found twice would fail
                // here.
                AssertMoved(des, @"PREFIX_11\d+-deep\.PNG", @"PREFIX_3\d+-top\.png");
                Assert.EndsWith(" KEY_7=2", standIn.Last("usage report"));
            }
        }

        [Fact]
        public void GoLeavesAnImageWhoseNewNameIsTakenAndFinishesTheRun()
        {
            string soc = Path.Combine(root, "FILTER_1");
            string des = Path.Combine(root, "des") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(soc, "a"));
            Directory.CreateDirectory(des);
            // The top folder's files come first: one.png gets number 0, the uncoded images in a number 1.
            Image("1", Path.Combine(soc, "one.png"));
            Image(null, Path.Combine(soc, "a", "blank.png"));
            Image("hello", Path.Combine(soc, "a", "hello.png"));
            // Files already occupy all three target names, so every move collides, and their
            // content shows afterwards that none was overwritten.
            string[] taken = { des + "PREFIX_10-one.png", des + "PREFIX_NOCODE1-blank.png", des + "PREFIX_NOCODE1-hello.png" };
            foreach (string name in taken) File.WriteAllText(name, "kept");
            using (FindQRCODE form = Start(soc, des))
            {
                ((CheckBox)form.Controls["checkIsInclubSub"]).Checked = true;
                ((CheckBox)form.Controls["checkCateNoCodeFile"]).Checked = true;
                form.btnGO_Click(null, EventArgs.Empty);
                Wait(() => messages.Contains("MESSAGE_1"));
                Assert.All(taken, name => Assert.Equal("kept", File.ReadAllText(name)));
                // All three images stay in the source tree, yet the usage report still counts
                // three and the button comes back on.
                Assert.Equal(3, Directory.GetFiles(soc, "*.png", SearchOption.AllDirectories).Length);
                Assert.EndsWith(" KEY_7=3", standIn.Last("usage report"));
                Assert.True(form.Controls["btnGO"].Enabled);
            }
        }

        [Fact]
        public void GoWithAnEmptySourceSaysSoAndMovesNothing()
        {
            string des = Path.Combine(root, "des") + Path.DirectorySeparatorChar;
            // With an empty source path, the run must refuse with a box and create no output
            // folder.
            using (FindQRCODE form = Start("", des))
            {
                form.btnGO_Click(null, EventArgs.Empty);
                Wait(() => messages.Count == 2);
                // Index 0 holds the start prompt, so the refusal is the second box.
                Assert.Equal("请选择存在的图片文件夹和输出文件夹", messages[1]);
                Assert.True(form.Controls["btnGO"].Enabled);
                Assert.False(Directory.Exists(des));
            }
        }

        [Fact]
        public void CtrlF10ShowsActivationAndTheCodeIsStoredAndChecked()
        {
            // A fresh code for each run keeps the asserts from matching a value left in the shared
            // registry key by earlier runs.
            string code = "CODE-" + Guid.NewGuid().ToString("N");
            using (FindQRCODE form = new FindQRCODE())
            {
                form.Show();
                // Form_KeyDown is private, so it is invoked by reflection with Ctrl+F10, which
                // must make the code box and the save button visible.
                Call(form, "Form_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.F10));
                Assert.True(form.Controls["boxRegCode"].Visible);
                Assert.True(form.Controls["btnSaveRegCode"].Visible);
                form.Controls["boxRegCode"].Text = code;
                Call(form, "btnSaveRegCode_Click", null, EventArgs.Empty);
                // The code is the first field of the licence request, and the trailing space shows
                // that more fields follow; the server answers every licence request with null, so
                // the label stays unlicensed while the code is still stored.
                Assert.StartsWith("licence request: SoftKey=" + code + " ", standIn.Last("licence request"));
                Assert.Equal(code, Settings().GetValue("appKey"));
                Assert.Equal("未授权", form.Controls["userName"].Text);
            }
        }

        [Fact]
        public void LinksAreReportedThenOpened()
        {
            string opened = Path.Combine(root, "opened.txt");
            string browser = Path.Combine(root, "browser.sh");
            // The script appends its first argument to opened.txt, and BROWSER points at it, so
            // the test expects each opened link to reach that file; chmod assumes a Unix host.
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" >> \"" + opened + "\"\n");
            Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", browser);
            using (FindQRCODE form = new FindQRCODE())
            {
                // Each handler must report the link with a single Link field before opening it.
                Call(form, "txtReg_LinkClicked", null, null);
                Assert.Equal("link report: Link=" + standIn.Url + "shop", standIn.Last("link report"));
                Call(form, "txtBlog_LinkClicked", null, null);
                Assert.Equal("link report: Link=https://app.example/", standIn.Last("link report"));
            }
            // Links open in other processes, so the test waits for both lines without checking
            // their order.
            Wait(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2);
            Assert.Contains(standIn.Url + "shop", File.ReadAllLines(opened));
            Assert.Contains("https://app.example/", File.ReadAllLines(opened));
        }

        /// <summary>Pumps the form's messages until done holds.</summary>
        internal static void Wait(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                // The test fails after 60 seconds; DoEvents lets the timer close boxes and the
                // window handle its events, and the sleep keeps the loop from spinning.
                Assert.True(watch.Elapsed.TotalSeconds < 60, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static RegistryKey Settings()
        {
            // Every test reads and writes this same key, and nothing deletes it, so its values
            // persist across tests and runs.
            return Registry.CurrentUser.CreateSubKey(@"Software\11");
        }

        /// <summary>A new program window with soc and des typed into its folder boxes.</summary>
        static FindQRCODE Start(string soc, string des)
        {
            FindQRCODE form = new FindQRCODE();
            form.Show();
            // Controls["name"] searches only the form's direct children, so every control the
            // tests use must sit directly on the form.
            form.Controls["boxSocPath"].Text = soc;
            form.Controls["boxDesPath"].Text = des;
            return form;
        }

        static void Call(FindQRCODE form, string method, params object[] args)
        {
            // Only non-public instance methods are found; the name must exist and have one
            // overload, or the call fails.
            typeof(FindQRCODE).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        /// <summary>Writes a PNG holding a QR code of text, or a blank one for null.</summary>
        static void Image(string text, string file)
        {
            BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = new EncodingOptions { Width = 200, Height = 200 } };
            // A null text gives an empty bitmap of the same size, which holds no code.
            using (Bitmap image = text == null ? new Bitmap(200, 200) : writer.Write(text))
            {
                image.Save(file, ImageFormat.Png);
            }
        }

        /// <summary>The files in des are one for each pattern.</summary>
        static void AssertMoved(string des, params string[] patterns)
        {
            // Only file names are compared; the count check together with Single for each anchored
            // pattern means each pattern matches exactly one file and no file is left over.
            string[] names = Directory.GetFiles(des).Select(Path.GetFileName).ToArray();
            Assert.Equal(patterns.Length, names.Length);
            foreach (string pattern in patterns)
            {
                Assert.Single(names, name => Regex.IsMatch(name, "^" + pattern + "$"));
            }
        }
    }
}
