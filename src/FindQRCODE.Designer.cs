namespace 万图找码
{
    public partial class FindQRCODE : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindQRCODE));
            this.label1 = new System.Windows.Forms.Label();
            this.boxSocPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.boxDesPath = new System.Windows.Forms.TextBox();
            this.btnSelectSoc = new System.Windows.Forms.Button();
            this.btnSelectDes = new System.Windows.Forms.Button();
            this.btnGO = new System.Windows.Forms.Button();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.txtVer = new System.Windows.Forms.Label();
            this.boxRegCode = new System.Windows.Forms.TextBox();
            this.btnSaveRegCode = new System.Windows.Forms.Button();
            this.txtProsses = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.Label();
            this.txtUnreg = new System.Windows.Forms.Label();
            this.userName = new System.Windows.Forms.Label();
            this.endTime = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBlog = new System.Windows.Forms.LinkLabel();
            this.txtVerNum = new System.Windows.Forms.Label();
            this.picBuyIt = new System.Windows.Forms.PictureBox();
            this.txtNewPose = new System.Windows.Forms.LinkLabel();
            this.txtReg = new System.Windows.Forms.LinkLabel();
            this.txtRemainNum = new System.Windows.Forms.Label();
            this.checkIsInclubSub = new System.Windows.Forms.CheckBox();
            this.checkCateNoCodeFile = new System.Windows.Forms.CheckBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.picBuyIt)).BeginInit();
            this.SuspendLayout();
            // 
            // txtUnreg
            // 
            this.txtUnreg.BackColor = System.Drawing.Color.Transparent;
            this.txtUnreg.Location = new System.Drawing.Point(403, 54);
            this.txtUnreg.Name = "txtUnreg";
            this.txtUnreg.Size = new System.Drawing.Size(328, 20);
            this.txtUnreg.TabIndex = 96;
            this.txtUnreg.Text = "【点此】速获名额";
            this.txtUnreg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.txtUnreg.Click += new System.EventHandler(this.txtUnreg_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(161, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 93;
            this.label6.Text = "尚未登录,请在右侧输入注册码激活";
            // 
            // picBuyIt
            // 
            this.picBuyIt.Image = ((System.Drawing.Image)(resources.GetObject("picBuyIt.Image")));
            this.picBuyIt.Location = new System.Drawing.Point(163, 206);
            this.picBuyIt.Name = "picBuyIt";
            this.picBuyIt.Size = new System.Drawing.Size(120, 120);
            this.picBuyIt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBuyIt.TabIndex = 100;
            this.picBuyIt.TabStop = false;
            // 
            // txtNewPose
            // 
            this.txtNewPose.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNewPose.Location = new System.Drawing.Point(196, 326);
            this.txtNewPose.Name = "txtNewPose";
            this.txtNewPose.Size = new System.Drawing.Size(346, 22);
            this.txtNewPose.TabIndex = 99;
            this.txtNewPose.TabStop = true;
            this.txtNewPose.Text = "访问\"万图找码\"官网获取新版本";
            this.txtNewPose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtNewPose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtNewPose_LinkClicked);
            // 
            // btnSelectDes
            // 
            this.btnSelectDes.Location = new System.Drawing.Point(656, 150);
            this.btnSelectDes.Name = "btnSelectDes";
            this.btnSelectDes.Size = new System.Drawing.Size(75, 23);
            this.btnSelectDes.TabIndex = 5;
            this.btnSelectDes.Text = "浏览...";
            this.btnSelectDes.UseVisualStyleBackColor = true;
            this.btnSelectDes.Click += new System.EventHandler(this.btnSelectDes_Click);
            // 
            // btnSelectSoc
            // 
            this.btnSelectSoc.Location = new System.Drawing.Point(656, 116);
            this.btnSelectSoc.Name = "btnSelectSoc";
            this.btnSelectSoc.Size = new System.Drawing.Size(75, 23);
            this.btnSelectSoc.TabIndex = 4;
            this.btnSelectSoc.Text = "浏览...";
            this.btnSelectSoc.UseVisualStyleBackColor = true;
            this.btnSelectSoc.Click += new System.EventHandler(this.btnSelectSoc_Click);
            // 
            // txtProsses
            // 
            this.txtProsses.Location = new System.Drawing.Point(107, 94);
            this.txtProsses.Name = "txtProsses";
            this.txtProsses.Size = new System.Drawing.Size(542, 20);
            this.txtProsses.TabIndex = 10;
            this.txtProsses.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtVer
            // 
            this.txtVer.AutoSize = true;
            this.txtVer.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtVer.Location = new System.Drawing.Point(7, 337);
            this.txtVer.Name = "txtVer";
            this.txtVer.Size = new System.Drawing.Size(23, 12);
            this.txtVer.TabIndex = 7;
            this.txtVer.Text = "Ver";
            // 
            // userName
            // 
            this.userName.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.userName.Location = new System.Drawing.Point(399, 9);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(332, 36);
            this.userName.TabIndex = 95;
            this.userName.Text = "Name";
            this.userName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtReg
            // 
            this.txtReg.AutoSize = true;
            this.txtReg.Location = new System.Drawing.Point(64, 337);
            this.txtReg.Name = "txtReg";
            this.txtReg.Size = new System.Drawing.Size(65, 12);
            this.txtReg.TabIndex = 101;
            this.txtReg.TabStop = true;
            this.txtReg.Text = "注册为会员";
            this.txtReg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtReg_LinkClicked);
            // 
            // btnSaveRegCode
            // 
            this.btnSaveRegCode.Location = new System.Drawing.Point(498, 328);
            this.btnSaveRegCode.Name = "btnSaveRegCode";
            this.btnSaveRegCode.Size = new System.Drawing.Size(75, 22);
            this.btnSaveRegCode.TabIndex = 9;
            this.btnSaveRegCode.Text = "激活";
            this.btnSaveRegCode.UseVisualStyleBackColor = true;
            this.btnSaveRegCode.Click += new System.EventHandler(this.btnSaveRegCode_Click);
            // 
            // boxRegCode
            // 
            this.boxRegCode.Location = new System.Drawing.Point(200, 328);
            this.boxRegCode.Name = "boxRegCode";
            this.boxRegCode.Size = new System.Drawing.Size(292, 21);
            this.boxRegCode.TabIndex = 8;
            // 
            // endTime
            // 
            this.endTime.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.endTime.Location = new System.Drawing.Point(4, 9);
            this.endTime.Name = "endTime";
            this.endTime.Size = new System.Drawing.Size(368, 36);
            this.endTime.TabIndex = 94;
            this.endTime.Text = "NO";
            this.endTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(107, 76);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(542, 18);
            this.txtFileName.TabIndex = 11;
            this.txtFileName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnGO
            // 
            this.btnGO.Location = new System.Drawing.Point(320, 206);
            this.btnGO.Name = "btnGO";
            this.btnGO.Size = new System.Drawing.Size(98, 31);
            this.btnGO.TabIndex = 6;
            this.btnGO.Text = "打印图章/二维码";
            this.btnGO.UseVisualStyleBackColor = true;
            this.btnGO.Click += new System.EventHandler(this.btnGO_Click);
            // 
            // boxSocPath
            // 
            this.boxSocPath.Location = new System.Drawing.Point(107, 117);
            this.boxSocPath.Name = "boxSocPath";
            this.boxSocPath.Size = new System.Drawing.Size(543, 21);
            this.boxSocPath.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 116);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "填印模板(图片)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkIsInclubSub
            // 
            this.checkIsInclubSub.AutoSize = true;
            this.checkIsInclubSub.Location = new System.Drawing.Point(107, 177);
            this.checkIsInclubSub.Name = "checkIsInclubSub";
            this.checkIsInclubSub.Size = new System.Drawing.Size(156, 16);
            this.checkIsInclubSub.TabIndex = 103;
            this.checkIsInclubSub.Text = "仅处理文件夹内的子文件";
            this.checkIsInclubSub.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 150);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "目标进程文件夹";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // boxDesPath
            // 
            this.boxDesPath.Location = new System.Drawing.Point(107, 151);
            this.boxDesPath.Name = "boxDesPath";
            this.boxDesPath.Size = new System.Drawing.Size(542, 21);
            this.boxDesPath.TabIndex = 3;
            // 
            // txtVerNum
            // 
            this.txtVerNum.AutoSize = true;
            this.txtVerNum.Location = new System.Drawing.Point(36, 337);
            this.txtVerNum.Name = "txtVerNum";
            this.txtVerNum.Size = new System.Drawing.Size(11, 12);
            this.txtVerNum.TabIndex = 98;
            this.txtVerNum.Text = "NO";
            // 
            // txtRemainNum
            // 
            this.txtRemainNum.Location = new System.Drawing.Point(9, 320);
            this.txtRemainNum.Name = "txtRemainNum";
            this.txtRemainNum.Size = new System.Drawing.Size(120, 15);
            this.txtRemainNum.TabIndex = 102;
            // 
            // txtBlog
            // 
            this.txtBlog.AutoSize = true;
            this.txtBlog.Location = new System.Drawing.Point(642, 338);
            this.txtBlog.Name = "txtBlog";
            this.txtBlog.Size = new System.Drawing.Size(89, 12);
            this.txtBlog.TabIndex = 97;
            this.txtBlog.TabStop = true;
            this.txtBlog.Text = "防泄密小技巧！";
            this.txtBlog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtBlog_LinkClicked);
            // 
            // checkCateNoCodeFile
            // 
            this.checkCateNoCodeFile.AutoSize = true;
            this.checkCateNoCodeFile.Location = new System.Drawing.Point(269, 177);
            this.checkCateNoCodeFile.Name = "checkCateNoCodeFile";
            this.checkCateNoCodeFile.Size = new System.Drawing.Size(168, 16);
            this.checkCateNoCodeFile.TabIndex = 103;
            this.checkCateNoCodeFile.Text = "不处理无压缩码的文件";
            this.checkCateNoCodeFile.UseVisualStyleBackColor = true;
            // 
            // FindQRCODE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 360);
            this.Controls.Add(this.checkCateNoCodeFile);
            this.Controls.Add(this.checkIsInclubSub);
            this.Controls.Add(this.btnSaveRegCode);
            this.Controls.Add(this.boxRegCode);
            this.Controls.Add(this.txtRemainNum);
            this.Controls.Add(this.txtReg);
            this.Controls.Add(this.picBuyIt);
            this.Controls.Add(this.txtNewPose);
            this.Controls.Add(this.txtVerNum);
            this.Controls.Add(this.txtBlog);
            this.Controls.Add(this.txtUnreg);
            this.Controls.Add(this.userName);
            this.Controls.Add(this.endTime);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.txtProsses);
            this.Controls.Add(this.txtVer);
            this.Controls.Add(this.btnGO);
            this.Controls.Add(this.btnSelectDes);
            this.Controls.Add(this.btnSelectSoc);
            this.Controls.Add(this.boxDesPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.boxSocPath);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FindQRCODE";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WPS万图找码";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FindQRCODE_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FindQRCODE_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picBuyIt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button btnSelectDes;
        private System.Windows.Forms.Button btnSelectSoc;
        private System.Windows.Forms.Label txtVer;
        private System.Windows.Forms.Label txtVerNum;
        private System.Windows.Forms.Label txtProsses;
        private System.Windows.Forms.Label txtRemainNum;
        private System.Windows.Forms.Label txtUnreg;
        private System.Windows.Forms.Label userName;
        private System.Windows.Forms.LinkLabel txtReg;
        private System.Windows.Forms.Button btnSaveRegCode;
        private System.Windows.Forms.TextBox boxRegCode;
        private System.Windows.Forms.Label endTime;
        private System.Windows.Forms.Label txtFileName;
        private System.Windows.Forms.Button btnGO;
        private System.Windows.Forms.LinkLabel txtNewPose;
        private System.Windows.Forms.TextBox boxSocPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkIsInclubSub;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox boxDesPath;
        private System.Windows.Forms.PictureBox picBuyIt;
        private System.Windows.Forms.LinkLabel txtBlog;
        private System.Windows.Forms.CheckBox checkCateNoCodeFile;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
