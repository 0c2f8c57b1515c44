using DevExpress.XtraEditors;

namespace PDFSuperToolkit
{
	partial class frmDeletePage
	{
		private DebenuPDFLibraryDLL1811.PDFLibrary mPL;
		private string mstrOpenPassword;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeletePage));
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.txtPageCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.spePageTo = new DevExpress.XtraEditors.SpinEdit();
            this.spePageFrom = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowseOutputFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtOutputPDFFile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtSourcePDFFile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputPDFFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ImageOptions.ImageIndex = 29;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnProcess
            // 
            resources.ApplyResources(this.btnProcess, "btnProcess");
            this.btnProcess.ImageOptions.ImageIndex = 39;
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // separatorControl1
            // 
            resources.ApplyResources(this.separatorControl1, "separatorControl1");
            this.separatorControl1.Name = "separatorControl1";
            // 
            // txtPageCount
            // 
            this.txtPageCount.EditValue = "0";
            resources.ApplyResources(this.txtPageCount, "txtPageCount");
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // spePageTo
            // 
            resources.ApplyResources(this.spePageTo, "spePageTo");
            this.spePageTo.Name = "spePageTo";
            this.spePageTo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("spePageTo.Properties.Appearance.Font")));
            this.spePageTo.Properties.Appearance.Options.UseFont = true;
            this.spePageTo.Properties.AppearanceReadOnly.Font = ((System.Drawing.Font)(resources.GetObject("spePageTo.Properties.AppearanceReadOnly.Font")));
            this.spePageTo.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.spePageTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spePageTo.Properties.Buttons"))))});
            this.spePageTo.Properties.IsFloatValue = false;
            this.spePageTo.Properties.Mask.EditMask = resources.GetString("spePageTo.Properties.Mask.EditMask");
            this.spePageTo.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.spePageTo.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spePageTo.EditValue = 1;
            // 
            // spePageFrom
            // 
            resources.ApplyResources(this.spePageFrom, "spePageFrom");
            this.spePageFrom.Name = "spePageFrom";
            this.spePageFrom.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("spePageFrom.Properties.Appearance.Font")));
            this.spePageFrom.Properties.Appearance.Options.UseFont = true;
            this.spePageFrom.Properties.AppearanceReadOnly.Font = ((System.Drawing.Font)(resources.GetObject("spePageFrom.Properties.AppearanceReadOnly.Font")));
            this.spePageFrom.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.spePageFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spePageFrom.Properties.Buttons"))))});
            this.spePageFrom.Properties.IsFloatValue = false;
            this.spePageFrom.Properties.Mask.EditMask = resources.GetString("spePageFrom.Properties.Mask.EditMask");
            this.spePageFrom.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.spePageFrom.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spePageFrom.EditValue = 1;
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // btnBrowseOutputFile
            // 
            resources.ApplyResources(this.btnBrowseOutputFile, "btnBrowseOutputFile");
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
            // 
            // txtOutputPDFFile
            // 
            resources.ApplyResources(this.txtOutputPDFFile, "txtOutputPDFFile");
            this.txtOutputPDFFile.Name = "txtOutputPDFFile";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // btnBrowseSourceFile
            // 
            resources.ApplyResources(this.btnBrowseSourceFile, "btnBrowseSourceFile");
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            // 
            // txtSourcePDFFile
            // 
            resources.ApplyResources(this.txtSourcePDFFile, "txtSourcePDFFile");
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // frmDeletePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.txtPageCount);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.spePageTo);
            this.Controls.Add(this.spePageFrom);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.txtOutputPDFFile);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl5);
            this.Name = "frmDeletePage";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputPDFFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private SimpleButton btnBrowseOutputFile;
		private TextEdit txtOutputPDFFile;
		private LabelControl labelControl7;
		private SpinEdit spePageFrom;
		private SpinEdit spePageTo;
		private LabelControl labelControl4;
		private SeparatorControl separatorControl1;
		private SimpleButton btnProcess;
		private SimpleButton btnClose;
		private TextEdit txtPageCount;
		private LabelControl labelControl6;
		private SimpleButton btnBrowseSourceFile;
		private TextEdit txtSourcePDFFile;
		private LabelControl labelControl1;
		private LabelControl labelControl5;
	}
}
