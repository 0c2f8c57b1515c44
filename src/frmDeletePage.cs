/*
 * Lets the user pick a source PDF, an inclusive page range and an output file, then saves a copy
 * of the source with that range removed. Browsing for the source opens it once through the shared
 * mPL instance to get the page count, asking for a password if one is required. The count goes
 * into the read-only txtPageCount and the accepted password into mstrOpenPassword. Processing
 * reloads the source with that stored password, deletes the range, saves to the output path and
 * closes the file. Chosen folders are written back to the settings as the starting folders for
 * later dialogs.
 */
using DebenuPDFLibraryDLL1811;
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;

namespace PDFSuperToolkit
{
	public partial class frmDeletePage : XtraForm
	{
		public frmDeletePage()
		{
			InitializeComponent();
			mPL = new PDFLibrary();
			// Read-only so the count can only come from a loaded file, which btnProcess_Click
			// relies on when it checks the range.
			txtPageCount.Properties.ReadOnly = true;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Returns true only when the file opens; on a user-password error it shows
		/// frmPasswordObtain and retries once with the entered password. On success it resets the
		/// range to the whole document (1 to count) and closes the file, so later steps must load
		/// it again.
		/// </summary>
		private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword)
		{
			bool bReturn = false;

			Cursor.Current = Cursors.WaitCursor;

			int intErrorCode = mPL.LoadFromFile(strPDFFile, strPassword);
			if (intErrorCode == (int)Constants.kDPL_UserPasswordRequired)
			{
				frmPasswordObtain frmPO = new frmPasswordObtain();
				frmPO.strPDFFile = strPDFFile;
				frmPO.mPL = mPL;
				if (frmPO.ShowDialog(this) == DialogResult.OK)
				{
					strPassword = frmPO.mstrOpenPassword;
					intErrorCode = mPL.LoadFromFile(strPDFFile, strPassword);
				}
			}

			if (intErrorCode == 0)
			{
				mstrOpenPassword = strPassword;
				txtPageCount.Text = mPL.GetPageCount().ToString();
				spePageFrom.Value = 1;
				spePageTo.Value = mPL.GetPageCount();
				mPL.CloseFile();
				bReturn = true;
			}
			else if (intErrorCode != (int)Constants.kDPL_UserPasswordRequired)
			{
				// Reached for any other error; a cancelled password prompt keeps the
				// password-required code and returns false with no message.
				XtraMessageBox.Show("Unable to open the file: " + mPL.GetErrorText(intErrorCode), "Error: Get Page Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			Cursor.Current = Cursors.Default;
			return bReturn;
		}

		private void btnBrowseSourceFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog pdfOpenDlg = new OpenFileDialog();
			pdfOpenDlg.Title = "Open Source PDF";
			pdfOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
			pdfOpenDlg.Filter = "PDF File (*.pdf)|*.pdf";
			if (pdfOpenDlg.ShowDialog() == DialogResult.OK)
			{
				Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
				// Reset first so a failed load leaves a count of 0 and a blank source path rather
				// than values from the previous file.
				txtPageCount.Text = "0";
				txtSourcePDFFile.Text = DoCheckPasswordAndGetPageCount(pdfOpenDlg.FileName, "") ? pdfOpenDlg.FileName : "";
			}
		}

		private void btnBrowseOutputFile_Click(object sender, EventArgs e)
		{
			SaveFileDialog pdfSaveFileDialog = new SaveFileDialog();
			pdfSaveFileDialog.Title = "Select Output PDF File";
			pdfSaveFileDialog.Filter = "PDF File|*.pdf";
			pdfSaveFileDialog.InitialDirectory = Properties.Settings.Default.OutputPath;
			pdfSaveFileDialog.RestoreDirectory = true;
			if (pdfSaveFileDialog.ShowDialog() == DialogResult.OK)
			{
				txtOutputPDFFile.Text = pdfSaveFileDialog.FileName;
				Properties.Settings.Default.OutputPath = Path.GetDirectoryName(pdfSaveFileDialog.FileName);
			}
		}

		private void btnProcess_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(txtSourcePDFFile.Text))
			{
				XtraMessageBox.Show("Source PDF File cannot be blank", "Invalid Source PDF File", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (string.IsNullOrWhiteSpace(txtOutputPDFFile.Text))
			{
				XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (spePageFrom.Value > spePageTo.Value)
			{
				XtraMessageBox.Show("Page To has to be greater than or equal to Page From", "Invalid Page Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			int intPageCount = Convert.ToInt32(txtPageCount.Text);
			if (spePageTo.Value > intPageCount)
			{
				XtraMessageBox.Show("The page number you specified is greater than total page count (" + intPageCount + ").", "Invalid Page Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// For a 10-page file, 1–10 would delete every page and is refused, while 1–9 or 2–10
			// pass.
			if (spePageFrom.Value == 1 && spePageTo.Value == intPageCount)
			{
				XtraMessageBox.Show("At least one page has to remain in the document", "Invalid Page Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			int intPageFrom = Convert.ToInt32(spePageFrom.Value);
			int intErrorCode = mPL.LoadFromFile(txtSourcePDFFile.Text, mstrOpenPassword);
			// DeletePages takes a start page and a count, so range 3–5 gives 5 - 3 + 1 = 3 pages.
			// Each step runs only if the one before returned 0, and the first nonzero code is the
			// one reported below.
			if (intErrorCode == 0) intErrorCode = mPL.DeletePages(intPageFrom, Convert.ToInt32(spePageTo.Value) - intPageFrom + 1);
			if (intErrorCode == 0) intErrorCode = mPL.SaveToFile(txtOutputPDFFile.Text);
			// Runs after a failure as well as after success, pairing with the load above just as
			// DoCheckPasswordAndGetPageCount closes what it opens.
			mPL.CloseFile();
			Cursor.Current = Cursors.Default;

			if (intErrorCode == 0)
				XtraMessageBox.Show("Delete Successful", "Deleted Page(s)", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				XtraMessageBox.Show("Problem deleting pages from the selected document: " + mPL.GetErrorText(intErrorCode), "Problem Deleting", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
