namespace PDFSuperToolkit {
    partial class frmPDFtoTxt {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new global::System.ComponentModel.Container();
            rgPageRange = new global::DevExpress.XtraEditors.RadioGroup();
            labelControl5 = new global::DevExpress.XtraEditors.LabelControl();
            spePageFrom = new global::DevExpress.XtraEditors.SpinEdit();
            spePageTo = new global::DevExpress.XtraEditors.SpinEdit();
            progressBar = new global::DevExpress.XtraEditors.MarqueeProgressBarControl();
            btnBrowseOutputFile = new global::DevExpress.XtraEditors.SimpleButton();
            txtOutputFile = new global::DevExpress.XtraEditors.TextEdit();
            labelControl7 = new global::DevExpress.XtraEditors.LabelControl();
            separatorControl1 = new global::DevExpress.XtraEditors.SeparatorControl();
            btnProcess = new global::DevExpress.XtraEditors.SimpleButton();
            btnClose = new global::DevExpress.XtraEditors.SimpleButton();
            txtPageCount = new global::DevExpress.XtraEditors.TextEdit();
            labelControl6 = new global::DevExpress.XtraEditors.LabelControl();
            btnBrowseSourceFile = new global::DevExpress.XtraEditors.SimpleButton();
            txtSourcePDFFile = new global::DevExpress.XtraEditors.TextEdit();
            labelControl1 = new global::DevExpress.XtraEditors.LabelControl();
            chkWithoutFormatting = new global::DevExpress.XtraEditors.CheckEdit();
            ((global::System.ComponentModel.ISupportInitialize)(rgPageRange.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(spePageFrom.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(spePageTo.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(progressBar.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(txtOutputFile.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(txtPageCount.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(txtSourcePDFFile.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(chkWithoutFormatting.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // rgPageRange
            // 
            rgPageRange.EditValue = 0;
            rgPageRange.Location = new global::System.Drawing.Point(12, 164);
            rgPageRange.Name = "rgPageRange";
            rgPageRange.Properties.Items.AddRange(new global::DevExpress.XtraEditors.Controls.RadioGroupItem[] { new global::DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Convert All Pages"), new global::DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Convert Only Given Page Numbers") });
            rgPageRange.Properties.Orientation = global::System.Windows.Forms.Orientation.Vertical;
            rgPageRange.Size = new global::System.Drawing.Size(411, 39);
            rgPageRange.TabIndex = 3;
            rgPageRange.SelectedIndexChanged += new global::System.EventHandler(rgPageRange_SelectedIndexChanged);
            // 
            // labelControl5
            // 
            labelControl5.Appearance.Options.UseTextOptions = true;
            labelControl5.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            labelControl5.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            labelControl5.Location = new global::System.Drawing.Point(37, 211);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new global::System.Drawing.Size(27, 13);
            labelControl5.TabIndex = 5;
            labelControl5.Text = "Page:";
            // 
            // spePageFrom
            // 
            spePageFrom.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spePageFrom.Location = new global::System.Drawing.Point(70, 209);
            spePageFrom.Name = "spePageFrom";
            spePageFrom.Properties.Appearance.Options.UseTextOptions = true;
            spePageFrom.Properties.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            spePageFrom.Properties.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            spePageFrom.Properties.AutoHeight = false;
            spePageFrom.Size = new global::System.Drawing.Size(71, 25);
            spePageFrom.TabIndex = 6;
            // 
            // spePageTo
            // 
            spePageTo.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spePageTo.Location = new global::System.Drawing.Point(218, 209);
            spePageTo.Name = "spePageTo";
            spePageTo.Properties.Appearance.Options.UseTextOptions = true;
            spePageTo.Properties.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            spePageTo.Properties.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            spePageTo.Properties.AutoHeight = false;
            spePageTo.Size = new global::System.Drawing.Size(71, 25);
            spePageTo.TabIndex = 7;
            // 
            // progressBar
            // 
            progressBar.EditValue = 0;
            progressBar.Location = new global::System.Drawing.Point(12, 257);
            progressBar.Name = "progressBar";
            progressBar.Properties.Appearance.Options.UseTextOptions = true;
            progressBar.Properties.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            progressBar.Properties.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            progressBar.Properties.ShowTitle = true;
            progressBar.Size = new global::System.Drawing.Size(411, 23);
            progressBar.TabIndex = 11;
            // 
            // btnBrowseOutputFile
            // 
            btnBrowseOutputFile.Appearance.Options.UseTextOptions = true;
            btnBrowseOutputFile.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            btnBrowseOutputFile.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            btnBrowseOutputFile.Enabled = false;
            btnBrowseOutputFile.Location = new global::System.Drawing.Point(360, 131);
            btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            btnBrowseOutputFile.Size = new global::System.Drawing.Size(23, 21);
            btnBrowseOutputFile.TabIndex = 2;
            btnBrowseOutputFile.Text = "...";
            btnBrowseOutputFile.Click += new global::System.EventHandler(btnBrowseOutputFile_Click);
            // 
            // txtOutputFile
            // 
            txtOutputFile.EditValue = "";
            txtOutputFile.Enabled = false;
            txtOutputFile.Location = new global::System.Drawing.Point(12, 131);
            txtOutputFile.Name = "txtOutputFile";
            txtOutputFile.Properties.Appearance.Options.UseTextOptions = true;
            txtOutputFile.Properties.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            txtOutputFile.Properties.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            txtOutputFile.Properties.AutoHeight = false;
            txtOutputFile.Properties.ReadOnly = true;
            txtOutputFile.Size = new global::System.Drawing.Size(342, 21);
            txtOutputFile.TabIndex = 1;
            // 
            // labelControl7
            // 
            labelControl7.Appearance.Options.UseTextOptions = true;
            labelControl7.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            labelControl7.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            labelControl7.Location = new global::System.Drawing.Point(13, 115);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new global::System.Drawing.Size(50, 13);
            labelControl7.TabIndex = 9;
            labelControl7.Text = "Output File";
            // 
            // separatorControl1
            // 
            separatorControl1.LineColor = global::System.Drawing.Color.Silver;
            separatorControl1.LineStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
            separatorControl1.Location = new global::System.Drawing.Point(12, 71);
            separatorControl1.Name = "separatorControl1";
            separatorControl1.Size = new global::System.Drawing.Size(411, 10);
            separatorControl1.TabIndex = 12;
            // 
            // btnProcess
            // 
            btnProcess.Appearance.ForeColor = global::System.Drawing.Color.DarkBlue;
            btnProcess.Appearance.Options.UseForeColor = true;
            btnProcess.Appearance.Options.UseTextOptions = true;
            btnProcess.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            btnProcess.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            btnProcess.Location = new global::System.Drawing.Point(8, 305);
            btnProcess.Name = "btnProcess";
            btnProcess.Size = new global::System.Drawing.Size(94, 22);
            btnProcess.TabIndex = 12;
            btnProcess.Text = "&Convert";
            btnProcess.Click += new global::System.EventHandler(btnProcess_Click);
            // 
            // btnClose
            // 
            btnClose.Appearance.ForeColor = global::System.Drawing.Color.Blue;
            btnClose.Appearance.Options.UseForeColor = true;
            btnClose.Appearance.Options.UseTextOptions = true;
            btnClose.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            btnClose.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            btnClose.CausesValidation = false;
            btnClose.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            btnClose.Location = new global::System.Drawing.Point(116, 305);
            btnClose.Name = "btnClose";
            btnClose.Size = new global::System.Drawing.Size(94, 22);
            btnClose.TabIndex = 13;
            btnClose.Text = "&Close";
            btnClose.Click += new global::System.EventHandler(btnClose_Click);
            // 
            // txtPageCount
            // 
            txtPageCount.EditValue = "";
            txtPageCount.Location = new global::System.Drawing.Point(88, 38);
            txtPageCount.Name = "txtPageCount";
            txtPageCount.Properties.AppearanceReadOnly.ForeColor = global::System.Drawing.Color.SlateGray;
            txtPageCount.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtPageCount.Properties.AutoHeight = false;
            txtPageCount.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            txtPageCount.Properties.ReadOnly = true;
            txtPageCount.Size = new global::System.Drawing.Size(333, 25);
            txtPageCount.TabIndex = 10;
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Options.UseTextOptions = true;
            labelControl6.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            labelControl6.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            labelControl6.Location = new global::System.Drawing.Point(11, 41);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new global::System.Drawing.Size(61, 13);
            labelControl6.TabIndex = 17;
            labelControl6.Text = "Document : ";
            // 
            // btnBrowseSourceFile
            // 
            btnBrowseSourceFile.Appearance.Options.UseTextOptions = true;
            btnBrowseSourceFile.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            btnBrowseSourceFile.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            btnBrowseSourceFile.Location = new global::System.Drawing.Point(360, 12);
            btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            btnBrowseSourceFile.Size = new global::System.Drawing.Size(23, 21);
            btnBrowseSourceFile.TabIndex = 0;
            btnBrowseSourceFile.Text = "...";
            btnBrowseSourceFile.Click += new global::System.EventHandler(btnBrowseSourceFile_Click);
            // 
            // txtSourcePDFFile
            // 
            txtSourcePDFFile.EditValue = "";
            txtSourcePDFFile.Location = new global::System.Drawing.Point(12, 12);
            txtSourcePDFFile.Name = "txtSourcePDFFile";
            txtSourcePDFFile.Properties.Appearance.Options.UseTextOptions = true;
            txtSourcePDFFile.Properties.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            txtSourcePDFFile.Properties.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            txtSourcePDFFile.Properties.AutoHeight = false;
            txtSourcePDFFile.Properties.ReadOnly = true;
            txtSourcePDFFile.Size = new global::System.Drawing.Size(342, 21);
            txtSourcePDFFile.TabIndex = 0;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Options.UseTextOptions = true;
            labelControl1.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            labelControl1.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            labelControl1.Location = new global::System.Drawing.Point(13, -4);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new global::System.Drawing.Size(60, 13);
            labelControl1.TabIndex = 19;
            labelControl1.Text = "Source File :";
            // 
            // chkWithoutFormatting
            // 
            chkWithoutFormatting.Location = new global::System.Drawing.Point(10, 89);
            chkWithoutFormatting.Name = "chkWithoutFormatting";
            chkWithoutFormatting.Properties.Appearance.Options.UseTextOptions = true;
            chkWithoutFormatting.Properties.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            chkWithoutFormatting.Properties.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            chkWithoutFormatting.Properties.Caption = "Convert without Preserving Text Format and Position";
            chkWithoutFormatting.Size = new global::System.Drawing.Size(342, 19);
            chkWithoutFormatting.TabIndex = 20;
            // 
            // frmPDFtoTxt
            // 
            AcceptButton = btnProcess;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.Trimming = global::DevExpress.Utils.Trimming.None;
            this.Appearance.TextOptions.WordWrap = global::DevExpress.Utils.WordWrap.NoWrap;
            CancelButton = btnClose;
            this.ClientSize = new global::System.Drawing.Size(433, 336);
            this.Controls.Add(chkWithoutFormatting);
            this.Controls.Add(labelControl1);
            this.Controls.Add(txtSourcePDFFile);
            this.Controls.Add(btnBrowseSourceFile);
            this.Controls.Add(labelControl6);
            this.Controls.Add(txtPageCount);
            this.Controls.Add(btnClose);
            this.Controls.Add(btnProcess);
            this.Controls.Add(separatorControl1);
            this.Controls.Add(labelControl7);
            this.Controls.Add(txtOutputFile);
            this.Controls.Add(btnBrowseOutputFile);
            this.Controls.Add(progressBar);
            this.Controls.Add(spePageTo);
            this.Controls.Add(spePageFrom);
            this.Controls.Add(labelControl5);
            this.Controls.Add(rgPageRange);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPDFtoTxt";
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Convert PDF to Text";
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(frmPDFtoTxt_FormClosing);
            ((global::System.ComponentModel.ISupportInitialize)(rgPageRange.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(spePageFrom.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(spePageTo.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(progressBar.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(txtOutputFile.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(txtPageCount.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(txtSourcePDFFile.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(chkWithoutFormatting.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.RadioGroup rgPageRange;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit spePageFrom;
        private DevExpress.XtraEditors.SpinEdit spePageTo;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFile;
        private DevExpress.XtraEditors.TextEdit txtOutputFile;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.TextEdit txtPageCount;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnBrowseSourceFile;
        private DevExpress.XtraEditors.TextEdit txtSourcePDFFile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkWithoutFormatting;

    }
}
