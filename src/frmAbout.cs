/*
 * About dialog showing the product name, a version built from the major, minor and revision
 * numbers in globals, and the business website as a link that opens in the desktop's browser.
 */
using System;
using System.Windows.Forms;

namespace PDFSuperToolkit
{
    public partial class frmAbout : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblProductName;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private System.Windows.Forms.LinkLabel lnkWebsite;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public frmAbout()
        {
            InitializeComponent();
            // For example, 2, 1 and 5 give "Version 2.1.5".
            lblVersion.Text = "Version " + globals.intMajorVersion + "." + globals.intMinorVersion + "." + globals.intRevisionNumber;
            lnkWebsite.Text = globals.strBusinessWebsite;
        }

        private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens globals.strBusinessWebsite rather than reading the label, so the label and the
            // target match only because the constructor copied the same value.
            WinAPI.OpenInShell(globals.strBusinessWebsite);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.lblProductName = new DevExpress.XtraEditors.LabelControl();
            this.lblVersion = new DevExpress.XtraEditors.LabelControl();
            this.lnkWebsite = new System.Windows.Forms.LinkLabel();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblProductName.Location = new System.Drawing.Point(12, 12);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Text = "PDF Super Toolkit";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 42);
            this.lblVersion.Name = "lblVersion";
            // 
            // lnkWebsite
            // 
            this.lnkWebsite.AutoSize = true;
            this.lnkWebsite.Location = new System.Drawing.Point(12, 64);
            this.lnkWebsite.Name = "lnkWebsite";
            this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(217, 92);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmAbout
            // 
            this.ClientSize = new System.Drawing.Size(304, 127);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lnkWebsite);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About PDF Super Toolkit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
