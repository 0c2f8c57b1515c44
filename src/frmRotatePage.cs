using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PDFSuperToolkit
{
	public partial class frmRotatePage : DevExpress.XtraEditors.XtraForm
	{
		private DebenuPDFLibraryDLL1811.PDFLibrary mPL;
		private string mstrOpenPassword;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private bool mblnErrorOccurred = false;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFile;
		private DevExpress.XtraEditors.TextEdit txtOutputFile;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.SpinEdit spePageFrom;
		private DevExpress.XtraEditors.SpinEdit spePageTo;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.SeparatorControl separatorControl1;
		private DevExpress.XtraEditors.SimpleButton btnProcess;
		private DevExpress.XtraEditors.SimpleButton btnClose;
		private DevExpress.XtraEditors.TextEdit txtPageCount;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.SimpleButton btnBrowseSourceFile;
		private DevExpress.XtraEditors.TextEdit txtSourcePDFFile;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.RadioGroup rgPageRange;
		private DevExpress.XtraEditors.RadioGroup rgRotateAngle;
		private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
		private bool m_blnSearchSubFoldersForPDFFiles = false;
		private bool m_blnOpenTargetFolderWhenFinished = false;
		private bool m_blnOverrideExistingFile = false;
		private bool mblnSucceeded = false;
		private string m_strPasswords = "";
		private SaveFileDialog sfdSaveAsPDF = new SaveFileDialog();
		/// <summary>
		/// Turns a non-zero PDFLibrary result code into readable text for the message box.
		/// </summary>
		private string GetDebenuPDFLibraryDLLErrorMessage(int intErrorCode) { return mPL.GetErrorText(intErrorCode); }
		private System.Diagnostics.FileVersionInfo m_prdtInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(frmRotatePage).Assembly.Location);

		public frmRotatePage()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// One PDFLibrary instance is shared by the UI-thread password check and the worker
			// thread, which uses the document that the check loaded.
			mPL = new DebenuPDFLibraryDLL1811.PDFLibrary();

			InitializeBackgroundWorker();
		}

        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
        }

        //The DoWork method will contain the code that will actually be running on a background thread.
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Each run starts with no known password. On success the check overwrites this, and
            // the later LoadFromFile call depends on that value.
            mstrOpenPassword = "";

            string strSourcePDFFile = "", strOutputFolder = "";
            decimal decPageFrom = 1, decPageTo = 1;
            int intPageRange = 0, intRotateAngle = 0;
            // DoWork runs on a worker thread, so control values must be read on the UI thread
            // through Invoke.
            this.Invoke((MethodInvoker)delegate
            {
                strSourcePDFFile = txtSourcePDFFile.Text;
                strOutputFolder = txtOutputFile.Text;
                decPageFrom = spePageFrom.Value;
                decPageTo = spePageTo.Value;
                intPageRange = rgPageRange.SelectedIndex;
                // EditValue is the item value in degrees: 90, 180 or 270.
                intRotateAngle = System.Convert.ToInt32(rgRotateAngle.EditValue);
            });
            if (m_blnSearchSubFoldersForPDFFiles == false)
            {
                // DoCheckPasswordAndGetPageCount runs on the UI thread through Invoke because it
                // may show a password dialog and writes txtPageCount. When it succeeds, the
                // document is loaded in mPL and mstrOpenPassword holds the password that opened
                // it.
                if ((bool)this.Invoke(new Func<bool>(() => DoCheckPasswordAndGetPageCount(strSourcePDFFile, mstrOpenPassword))) == false)
                {
                    FileInfo fi = new FileInfo(strSourcePDFFile);
                    if ((DialogResult)this.Invoke(new Func<DialogResult>(() => DevExpress.XtraEditors.XtraMessageBox.Show(
                        fi.Name + " is password protected, " + m_prdtInfo.ProductName + " is unable to " +
                        "process this file. Do you want to continue to process the other files?", m_prdtInfo.ProductName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))) == DialogResult.Yes)
                    {
                        return;
                    }

                    return;
                }

                // This relies on the document that the check just loaded into mPL.
                int intPageCount = mPL.GetPageCount();
                // Convert.ToInt32 rounds a decimal, but the spin edits only allow whole numbers
                // from 1 to 100000.
                int intPageFrom = System.Convert.ToInt32(decPageFrom);
                int intPageTo = System.Convert.ToInt32(decPageTo);

                if (intPageRange == 0)
                {
                    // "All pages" (index 0) ignores the spin edits. For example, a 12-page file
                    // rotates pages 1 to 12.
                    intPageFrom = 1;
                    intPageTo = intPageCount;
                }

                // Only the upper bound needs checking, because both spin edits have a minimum of
                // 1.
                if (intPageFrom > intPageCount || intPageTo > intPageCount)
                {
                    this.Invoke((MethodInvoker)delegate { DevExpress.XtraEditors.XtraMessageBox.Show(this,
                        "The page number you specified is greater than total page count (" + intPageCount + ").",
                        "Debenu PDF Library", MessageBoxButtons.OK, MessageBoxIcon.Information); });
                    return;
                }

                int intErrorCode = 0;
                // The file is loaded again with the password that the check found, so a
                // password-protected file opens without prompting a second time.
                intErrorCode = mPL.LoadFromFile(strSourcePDFFile, mstrOpenPassword);
                if (intErrorCode != 0)
                {
                    this.Invoke((MethodInvoker)delegate { DevExpress.XtraEditors.XtraMessageBox.Show(this,
                        GetDebenuPDFLibraryDLLErrorMessage(intErrorCode), "Debenu PDF Library",
                        MessageBoxButtons.OK, MessageBoxIcon.Information); });
                    return;
                }

                // The range is inclusive at both ends. Each page is set to the chosen angle rather
                // than turned by it.
                for (int i = intPageFrom; i <= intPageTo; ++i)
                {
                    mPL.SetPageRotation(i, intRotateAngle);
                }

                // sfdSaveAsPDF.FileName is only set in btnProcess_Click in single-file mode, after
                // the output path has been checked.
                intErrorCode = mPL.SaveToFile(sfdSaveAsPDF.FileName);
                if (intErrorCode != 0)
                {
                    this.Invoke((MethodInvoker)delegate { DevExpress.XtraEditors.XtraMessageBox.Show(this,
                        GetDebenuPDFLibraryDLLErrorMessage(intErrorCode), "Debenu PDF Library",
                        MessageBoxButtons.OK, MessageBoxIcon.Information); });
                    return;
                }

                if (m_blnOpenTargetFolderWhenFinished == true)
                {
                    FileInfo outFile = new FileInfo(sfdSaveAsPDF.FileName);
                    // Opens the folder that contains the saved file, not the file itself.
                    WinAPI.ShowInExplorer(outFile.DirectoryName);
                }

                mblnSucceeded = true;
            }
            else
            {
                // In folder mode the range is read once before the loop. With "All pages" the
                // range is overwritten for each file, so every file uses its own page count.
                int intPageFrom = System.Convert.ToInt32(decPageFrom);
                int intPageTo = System.Convert.ToInt32(decPageTo);
                // In this mode the source text box holds a folder, and PDF files are collected
                // from it recursively.
                List<string> lstPDFFiles = FileUtil.GetAllFiles(strSourcePDFFile, true, "*.pdf");
                foreach (string strPDFFile in lstPDFFiles)
                {
                    // After the first file opens, mstrOpenPassword holds that file's password and
                    // is passed to the next check. A non-empty password that fails with 149 or 150
                    // marks an error and returns false without prompting.
                    if ((bool)this.Invoke(new Func<bool>(() => DoCheckPasswordAndGetPageCount(strPDFFile, mstrOpenPassword))) == false)
                    {
                        FileInfo fi = new FileInfo(strPDFFile);
                        if ((DialogResult)this.Invoke(new Func<DialogResult>(() => DevExpress.XtraEditors.XtraMessageBox.Show(
                            fi.Name + " is password protected, " + m_prdtInfo.ProductName + " is unable to " +
                            "process this file. Do you want to continue to process the other files?", m_prdtInfo.ProductName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question))) == DialogResult.Yes)
                        {
                            // Yes skips this file and goes on to the next one. No ends the whole
                            // batch, and mblnSucceeded stays false.
                            continue;
                        }

                        return;
                    }

                    int intPageCount = mPL.GetPageCount();
                    if (intPageRange == 0)
                    {
                        intPageFrom = 1;
                        intPageTo = intPageCount;
                    }

                    // This and the other returns in the loop end the whole batch without a
                    // message, and mblnSucceeded stays false.
                    if (intPageFrom > intPageCount || intPageTo > intPageCount)
                    {
                        return;
                    }

                    int intErrorCode = 0;
                    intErrorCode = mPL.LoadFromFile(strPDFFile, mstrOpenPassword);
                    if (intErrorCode != 0)
                    {
                        return;
                    }

                    for (int i = intPageFrom; i <= intPageTo; ++i)
                    {
                        mPL.SetPageRotation(i, intRotateAngle);
                    }

                    // Output keeps only the file name, so all results land directly in
                    // strOutputFolder with no subfolders.
                    string strOutputPDFFile = Path.Combine(strOutputFolder, Path.GetFileName(strPDFFile));
                    // The existing file is deleted only when overriding is on. Otherwise
                    // SaveToFile is given the existing path.
                    if (m_blnOverrideExistingFile == true)
                    {
                        if (System.IO.File.Exists(strOutputPDFFile))
                        {
                            System.IO.File.Delete(strOutputPDFFile);
                        }
                    }

                    intErrorCode = mPL.SaveToFile(strOutputPDFFile);
                    if (intErrorCode != 0)
                    {
                        return;
                    }
                }

                if (m_blnOpenTargetFolderWhenFinished == true)
                {
                    WinAPI.ShowInExplorer(strOutputFolder);
                }

                mblnSucceeded = true;
            }
        }

        //this event handler deals with the results of the background operation.
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            progressBar.Visible = false;
            btnProcess.Enabled = true;
            btnClose.Enabled = true;
            btnBrowseSourceFile.Enabled = true;
            btnBrowseOutputFile.Enabled = true;
            rgPageRange.Enabled = true;
            rgRotateAngle.Enabled = true;
            spePageFrom.Enabled = true;
            spePageTo.Enabled = true;

            UIUtil.ToggleWaitCursor(false);

            if (mblnSucceeded == true)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this,
                    "Your document has been saved to " + sfdSaveAsPDF.FileName, m_prdtInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // A success message and this error message can both appear for the same run.
            if (mblnErrorOccurred == true || e.Error != null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this,
                    "Unexpected error occurred during processing, please try again", m_prdtInfo.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword)
        {
            int intErrorCode = 0;
            intErrorCode = mPL.LoadFromFile(strPDFFile, strPassword);
            if (intErrorCode != 0)
            {
                if (intErrorCode == 149 || //The document is encrypted. An owner password is required. An owner password can also be specified instead of the user password.
                    intErrorCode == 150) //The document is encrypted. A correct user or owner password is required.
                {
                    if (strPassword.Length != 0)
                    {
                        //The password if any has already been provided by the user, however,
                        //it is still incorrect, therefore skip this file and go on to the next one
                        mblnErrorOccurred = true;
                    }
                    else
                    {
                        //See whether any password has been provided in the frmOpenPdfPassword form previously
                        strPassword = m_strPasswords;
                        // A password collected earlier is tried before prompting the user.
                        intErrorCode = mPL.LoadFromFile(strPDFFile, strPassword);
                        if (intErrorCode != 0)
                        {
                            // A new dialog is shown for each attempt. The loop ends only when the
                            // file loads or the user cancels.
                            while (intErrorCode != 0)
                            {
                                frmOpenPasswordProtectedFile frmOpenPDFPassword = new frmOpenPasswordProtectedFile();
                                if (frmOpenPDFPassword.lblPDFFiles.Text.Length != 0)
                                {
                                    frmOpenPDFPassword.lblPDFFiles.Text += "\n";
                                }
                                frmOpenPDFPassword.lblPDFFiles.Text += (new FileInfo(strPDFFile)).Name;
                                frmOpenPDFPassword.ShowDialog(UIUtil.GetDialogOwner(true));
                                if (frmOpenPDFPassword.mblnCancelled == true)
                                {
                                    //Password not provided by the user, therefore skip this file and
                                    //go on to the next one
                                    mblnErrorOccurred = true;
                                    break;
                                }

                                strPassword = frmOpenPDFPassword.txtPassword.Text;
                                intErrorCode = mPL.LoadFromFile(strPDFFile, strPassword);
                            }
                        }
                    }
                }
                else
                {
                    // Error codes other than 149 and 150 fail the file without a password prompt.
                    mblnErrorOccurred = true;
                }
            }

            //If other error codes, e.g. OutOfMemory occurred, either we skip this file
            //Or we end the whole process altogether
            if (intErrorCode != 0)
            {
                return false;
            }
            else
            {
                // txtPageCount is a control, so this method must run on the UI thread.
                mstrOpenPassword = strPassword;
                txtPageCount.Text = System.Convert.ToString(mPL.GetPageCount());

                return true;
            }
        }

        private void btnBrowseSourceFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = txtSourcePDFFile.Text;
            dialog.Filter = "Adobe Acrobat PDF Documents(*.pdf)|*.pdf|All Files (*.*)|*.*";
            dialog.AddExtension = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtSourcePDFFile.Text = dialog.FileName;
            }
        }

        private void btnBrowseOutputFile_Click(object sender, System.EventArgs e)
        {
            string strSourcePDFFile = txtSourcePDFFile.Text;
            if (m_blnSearchSubFoldersForPDFFiles == true)
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.Description = "Please select the folder to save the rotated PDF documents";
                dlg.ShowNewFolderButton = true;
                dlg.RootFolder = Environment.SpecialFolder.Desktop;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtOutputFile.Text = dlg.SelectedPath;
                }
            }
            else
            {
                // In single-file mode the save dialog starts in the source file's folder with the
                // source file's name.
                FileInfo fileInfo = new FileInfo(txtSourcePDFFile.Text);
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = fileInfo.DirectoryName;
                saveFileDialog.Filter = "Adobe Acrobat PDF Documents(*.pdf)|*.pdf";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.FileName = fileInfo.Name;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    txtOutputFile.Text = saveFileDialog.FileName;
                }
            }
        }

		private void btnProcess_Click(object sender, System.EventArgs e)
		{
            if (txtSourcePDFFile.Text.Trim().Length == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Please specify source PDF document and try again", m_prdtInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnBrowseSourceFile.Focus();
                return;
            }

            // The range is only validated when "Pages" (index 1) is chosen.
            if (rgPageRange.SelectedIndex == 1 && spePageFrom.Value > spePageTo.Value)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Page To has to be greater than or equal to Page From", m_prdtInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                spePageFrom.Focus();
                return;
            }

            // The output checks apply only in single-file mode. Folder mode does not check the
            // output folder here.
            if (m_blnSearchSubFoldersForPDFFiles == false)
            {
                if ((txtOutputFile.Text).Trim().Length == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Please specify output file and try again", m_prdtInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    btnBrowseOutputFile.Focus();
                    return;
                }

                // The prompt is shown only when overriding is off. When it is on, the existing
                // file is written over without asking.
                if (m_blnOverrideExistingFile == false)
                {
                    if (System.IO.File.Exists((txtOutputFile.Text).Trim()))
                    {
                        FileInfo fileInfo = new FileInfo((txtOutputFile.Text).Trim());
                        if (DevExpress.XtraEditors.XtraMessageBox.Show(fileInfo.Name + " already exists in the destination folder, do you want to override it?", m_prdtInfo.ProductName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            btnBrowseOutputFile.Focus();
                            return;
                        }
                    }
                }

                // DoWork saves the single output file to this path, not to the text box value it
                // reads.
                sfdSaveAsPDF.FileName = (txtOutputFile.Text).Trim();
            }
            
            // RunWorkerCompleted reads these flags, so they are reset before every run.
            mblnSucceeded = false;
            mblnErrorOccurred = false;

            UIUtil.ToggleWaitCursor(true);

            // Inputs stay disabled while the worker runs and are re-enabled in RunWorkerCompleted.
            // Disabling btnProcess also prevents RunWorkerAsync being called while the worker is
            // busy, which would throw.
            btnClose.Enabled = false;
            btnProcess.Enabled = false;
            btnBrowseSourceFile.Enabled = false;
            btnBrowseOutputFile.Enabled = false;
            rgPageRange.Enabled = false;
            rgRotateAngle.Enabled = false;
            spePageFrom.Enabled = false;
            spePageTo.Enabled = false;

            progressBar.Visible = true;

            //Start the asynchronous operation.
            backgroundWorker1.RunWorkerAsync();
        }

		/// <summary>
		/// The spin edits and the "to" label are enabled only for "Pages" (index 1).
		/// </summary>
		private void rgRotateType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (rgPageRange.SelectedIndex == 0)
			{
				labelControl4.Enabled = false;
				spePageFrom.Enabled = false;
				spePageTo.Enabled = false;
			}
			else
			{
				labelControl4.Enabled = true;
				spePageFrom.Enabled = true;
				spePageTo.Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.txtSourcePDFFile = new DevExpress.XtraEditors.TextEdit();
			this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.txtPageCount = new DevExpress.XtraEditors.TextEdit();
			this.rgPageRange = new DevExpress.XtraEditors.RadioGroup();
			this.spePageFrom = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.spePageTo = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.rgRotateAngle = new DevExpress.XtraEditors.RadioGroup();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.txtOutputFile = new DevExpress.XtraEditors.TextEdit();
			this.btnBrowseOutputFile = new DevExpress.XtraEditors.SimpleButton();
			this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
			this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
			this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgPageRange.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgRotateAngle.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOutputFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
			this.SuspendLayout();
			//
			// labelControl1
			//
			this.labelControl1.Location = new System.Drawing.Point(12, 15);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(80, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Source PDF file:";
			//
			// txtSourcePDFFile
			//
			this.txtSourcePDFFile.Location = new System.Drawing.Point(110, 12);
			this.txtSourcePDFFile.Name = "txtSourcePDFFile";
			this.txtSourcePDFFile.Size = new System.Drawing.Size(330, 20);
			this.txtSourcePDFFile.TabIndex = 1;
			//
			// btnBrowseSourceFile
			//
			this.btnBrowseSourceFile.Location = new System.Drawing.Point(446, 10);
			this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
			this.btnBrowseSourceFile.Size = new System.Drawing.Size(75, 23);
			this.btnBrowseSourceFile.TabIndex = 2;
			this.btnBrowseSourceFile.Text = "Browse...";
			this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
			//
			// labelControl6
			//
			this.labelControl6.Location = new System.Drawing.Point(12, 41);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(60, 13);
			this.labelControl6.TabIndex = 3;
			this.labelControl6.Text = "Page count:";
			//
			// txtPageCount
			//
			this.txtPageCount.Location = new System.Drawing.Point(110, 38);
			this.txtPageCount.Name = "txtPageCount";
			this.txtPageCount.Properties.ReadOnly = true;
			this.txtPageCount.Size = new System.Drawing.Size(80, 20);
			this.txtPageCount.TabIndex = 4;
			//
			// rgPageRange
			//
			this.rgPageRange.EditValue = 0;
			this.rgPageRange.Location = new System.Drawing.Point(12, 64);
			this.rgPageRange.Name = "rgPageRange";
			this.rgPageRange.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "All pages"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Pages")});
			this.rgPageRange.Size = new System.Drawing.Size(90, 50);
			this.rgPageRange.TabIndex = 5;
			this.rgPageRange.SelectedIndexChanged += new System.EventHandler(this.rgRotateType_SelectedIndexChanged);
			//
			// spePageFrom
			//
			this.spePageFrom.EditValue = new decimal(1);
			this.spePageFrom.Enabled = false;
			this.spePageFrom.Location = new System.Drawing.Point(110, 92);
			this.spePageFrom.Name = "spePageFrom";
			this.spePageFrom.Properties.IsFloatValue = false;
			this.spePageFrom.Properties.MinValue = new decimal(1);
			this.spePageFrom.Properties.MaxValue = new decimal(100000);
			this.spePageFrom.Size = new System.Drawing.Size(80, 20);
			this.spePageFrom.TabIndex = 6;
			//
			// labelControl4
			//
			this.labelControl4.Enabled = false;
			this.labelControl4.Location = new System.Drawing.Point(196, 95);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(12, 13);
			this.labelControl4.TabIndex = 7;
			this.labelControl4.Text = "to";
			//
			// spePageTo
			//
			this.spePageTo.EditValue = new decimal(1);
			this.spePageTo.Enabled = false;
			this.spePageTo.Location = new System.Drawing.Point(214, 92);
			this.spePageTo.Name = "spePageTo";
			this.spePageTo.Properties.IsFloatValue = false;
			this.spePageTo.Properties.MinValue = new decimal(1);
			this.spePageTo.Properties.MaxValue = new decimal(100000);
			this.spePageTo.Size = new System.Drawing.Size(80, 20);
			this.spePageTo.TabIndex = 8;
			//
			// labelControl7
			//
			this.labelControl7.Location = new System.Drawing.Point(12, 127);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(50, 13);
			this.labelControl7.TabIndex = 9;
			this.labelControl7.Text = "Rotate by:";
			//
			// rgRotateAngle
			//
			this.rgRotateAngle.EditValue = 90;
			this.rgRotateAngle.Location = new System.Drawing.Point(110, 122);
			this.rgRotateAngle.Name = "rgRotateAngle";
			this.rgRotateAngle.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(90, "90 degrees"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(180, "180 degrees"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(270, "270 degrees")});
			this.rgRotateAngle.Size = new System.Drawing.Size(330, 28);
			this.rgRotateAngle.TabIndex = 10;
			//
			// labelControl5
			//
			this.labelControl5.Location = new System.Drawing.Point(12, 161);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(60, 13);
			this.labelControl5.TabIndex = 11;
			this.labelControl5.Text = "Output file:";
			//
			// txtOutputFile
			//
			this.txtOutputFile.Location = new System.Drawing.Point(110, 158);
			this.txtOutputFile.Name = "txtOutputFile";
			this.txtOutputFile.Size = new System.Drawing.Size(330, 20);
			this.txtOutputFile.TabIndex = 12;
			//
			// btnBrowseOutputFile
			//
			this.btnBrowseOutputFile.Location = new System.Drawing.Point(446, 156);
			this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
			this.btnBrowseOutputFile.Size = new System.Drawing.Size(75, 23);
			this.btnBrowseOutputFile.TabIndex = 13;
			this.btnBrowseOutputFile.Text = "Browse...";
			this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
			//
			// separatorControl1
			//
			this.separatorControl1.Location = new System.Drawing.Point(12, 184);
			this.separatorControl1.Name = "separatorControl1";
			this.separatorControl1.Size = new System.Drawing.Size(509, 20);
			this.separatorControl1.TabIndex = 14;
			//
			// progressBar
			//
			this.progressBar.EditValue = 0;
			this.progressBar.Location = new System.Drawing.Point(12, 212);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(347, 18);
			this.progressBar.TabIndex = 15;
			this.progressBar.Visible = false;
			//
			// btnProcess
			//
			this.btnProcess.Location = new System.Drawing.Point(365, 210);
			this.btnProcess.Name = "btnProcess";
			this.btnProcess.Size = new System.Drawing.Size(75, 23);
			this.btnProcess.TabIndex = 16;
			this.btnProcess.Text = "Process";
			this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
			//
			// btnClose
			//
			this.btnClose.Location = new System.Drawing.Point(446, 210);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 17;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			//
			// frmRotatePage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(533, 245);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnProcess);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.separatorControl1);
			this.Controls.Add(this.btnBrowseOutputFile);
			this.Controls.Add(this.txtOutputFile);
			this.Controls.Add(this.labelControl5);
			this.Controls.Add(this.rgRotateAngle);
			this.Controls.Add(this.labelControl7);
			this.Controls.Add(this.spePageTo);
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.spePageFrom);
			this.Controls.Add(this.rgPageRange);
			this.Controls.Add(this.txtPageCount);
			this.Controls.Add(this.labelControl6);
			this.Controls.Add(this.btnBrowseSourceFile);
			this.Controls.Add(this.txtSourcePDFFile);
			this.Controls.Add(this.labelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRotatePage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rotate Pages";
			((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgPageRange.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgRotateAngle.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOutputFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
