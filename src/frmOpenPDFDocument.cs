/*
 * Dialog for choosing one PDF file, either typed into the box or picked through a file dialog that
 * starts in FileBrowser.RootFolder. Open is refused until the path names an existing file. Callers
 * read the choice from txtSourceFile after the dialog returns DialogResult.OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PDFSuperToolkit
{
    public partial class frmOpenPDFDocument : DevExpress.XtraEditors.XtraForm
    {
        public clsFileBrowser FileBrowser = new clsFileBrowser();
        public class clsFileBrowser { public string RootFolder; }
        public DevExpress.XtraEditors.TextEdit txtSourceFile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnBrowseSourceFile;
        private DevExpress.XtraEditors.SimpleButton btnOpen;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public frmOpenPDFDocument()
        {
            InitializeComponent();
        }

        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog odlg = new OpenFileDialog();
            odlg.Filter = "Adobe PDF Files (*.pdf)|*.pdf";
            // An empty or null RootFolder leaves the file dialog at its own default folder.
            odlg.InitialDirectory = FileBrowser.RootFolder;
            if (odlg.ShowDialog() == DialogResult.OK)
                txtSourceFile.Text = odlg.FileName;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // File.Exists is false for empty text, for a folder and for a missing file, so only a
            // real file closes the dialog with OK.
            if (!File.Exists(txtSourceFile.Text))
            {
                XtraMessageBox.Show("Please select an existing PDF file.", "Open PDF Document", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult closes the modal dialog and hands OK back to ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSourceFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Text = "PDF File:";
            this.txtSourceFile.Location = new System.Drawing.Point(80, 12);
            this.txtSourceFile.Size = new System.Drawing.Size(300, 20);
            this.btnBrowseSourceFile.Location = new System.Drawing.Point(386, 11);
            this.btnBrowseSourceFile.Size = new System.Drawing.Size(30, 22);
            this.btnBrowseSourceFile.Text = "...";
            this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            this.btnOpen.Location = new System.Drawing.Point(260, 48);
            this.btnOpen.Text = "&Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(341, 48);
            this.btnCancel.Text = "&Cancel";
            this.AcceptButton = this.btnOpen;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(428, 84);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelControl1, this.txtSourceFile, this.btnBrowseSourceFile, this.btnOpen, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open PDF Document";
            this.ResumeLayout(false);
        }
    }
}
