using DebenuPDFLibraryDLL1811;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace PDFSuperToolkit
{
	public partial class frmDeletePage : XtraForm
	{
		public frmDeletePage()
		{
			InitializeComponent();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword)
		{
			bool bReturn = false;

			Cursor.Current = Cursors.WaitCursor;

			bReturn = true;

			Cursor.Current = Cursors.Default;
			return bReturn;
		}

		private void btnBrowseSourceFile_Click(object sender, EventArgs e)
		{
		}

		private void btnBrowseOutputFile_Click(object sender, EventArgs e)
		{
		}

		private void btnProcess_Click(object sender, EventArgs e)
		{

		}
	}
}
