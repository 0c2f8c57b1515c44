namespace PDFSuperToolkit {
    partial class frmConvertFromPDF {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConvertFromPDF));
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddFiles = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlFile = new DevExpress.XtraGrid.GridControl();
            this.gridViewFile = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTargetFormat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxTargetFormat = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumnOutputFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnDeleteFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearFiles = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.xtraTabOutput = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageOut = new DevExpress.XtraTab.XtraTabPage();
            this.txtOutputFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseOutputFolder = new DevExpress.XtraEditors.SimpleButton();
            this.chkCustomFolder = new DevExpress.XtraEditors.CheckEdit();
            this.chkOriginalFolder = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPageOptionsWord = new DevExpress.XtraTab.XtraTabPage();
            this.chkDocFormat = new DevExpress.XtraEditors.CheckEdit();
            this.cmbTargetFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageOptionsImage = new DevExpress.XtraTab.XtraTabPage();
            this.cmbImageDPI = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cmbImageFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageOptionsTxt = new DevExpress.XtraTab.XtraTabPage();
            this.chkWithoutFormatting = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPageOptionsPPTX = new DevExpress.XtraTab.XtraTabPage();
            this.chkSlideAsImage = new DevExpress.XtraEditors.CheckEdit();
            this.rgConversionMode = new DevExpress.XtraEditors.RadioGroup();
            this.gridColumnStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxTargetFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabOutput)).BeginInit();
            this.xtraTabOutput.SuspendLayout();
            this.xtraTabPageOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOriginalFolder.Properties)).BeginInit();
            this.xtraTabPageOptionsWord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDocFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTargetFormat.Properties)).BeginInit();
            this.xtraTabPageOptionsImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageDPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageFormat.Properties)).BeginInit();
            this.xtraTabPageOptionsTxt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkWithoutFormatting.Properties)).BeginInit();
            this.xtraTabPageOptionsPPTX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSlideAsImage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgConversionMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(222, 412);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(96, 28);
            this.btnClose.TabIndex = 48;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnProcess.Location = new System.Drawing.Point(120, 412);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(96, 28);
            this.btnProcess.TabIndex = 49;
            this.btnProcess.Text = "Start &Process";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFiles.Image")));
            this.btnAddFiles.ImageAlignment = DevExpress.XtraEditors.ImageAlignment.MiddleLeft;
            this.btnAddFiles.Location = new System.Drawing.Point(324, 12);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Size = new System.Drawing.Size(76, 24);
            this.btnAddFiles.TabIndex = 51;
            this.btnAddFiles.Text = "&Add";
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // gridControlFile
            // 
            this.gridControlFile.Location = new System.Drawing.Point(12, 44);
            this.gridControlFile.MainView = this.gridViewFile;
            this.gridControlFile.Name = "gridControlFile";
            this.gridControlFile.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxTargetFormat});
            this.gridControlFile.Size = new System.Drawing.Size(606, 232);
            this.gridControlFile.TabIndex = 52;
            this.gridControlFile.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFile});
            // 
            // gridViewFile
            // 
            this.gridViewFile.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnFile,
            this.gridColumnTargetFormat,
            this.gridColumnOutputFile,
            this.gridColumnStatus});
            this.gridViewFile.GridControl = this.gridControlFile;
            this.gridViewFile.Name = "gridViewFile";
            this.gridViewFile.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewFile.OptionsBehavior.Editable = false;
            this.gridViewFile.OptionsCustomization.AllowFilter = false;
            this.gridViewFile.OptionsCustomization.AllowGroup = false;
            this.gridViewFile.OptionsView.ColumnAutoWidth = false;
            this.gridViewFile.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewFile.OptionsView.ShowGroupPanel = false;
            this.gridViewFile.OptionsView.ShowIndicator = false;
            this.gridViewFile.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewFile_CellValueChanging);
            // 
            // gridColumnFile
            // 
            this.gridColumnFile.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnFile.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnFile.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumnFile.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnFile.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnFile.Caption = "Source File";
            this.gridColumnFile.FieldName = "File";
            this.gridColumnFile.Name = "gridColumnFile";
            this.gridColumnFile.Visible = true;
            this.gridColumnFile.VisibleIndex = 0;
            this.gridColumnFile.Width = 108;
            // 
            // gridColumnTargetFormat
            // 
            this.gridColumnTargetFormat.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnTargetFormat.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnTargetFormat.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumnTargetFormat.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnTargetFormat.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnTargetFormat.Caption = "Target Format";
            this.gridColumnTargetFormat.ColumnEdit = this.repositoryItemComboBoxTargetFormat;
            this.gridColumnTargetFormat.FieldName = "TargetFormat";
            this.gridColumnTargetFormat.Name = "gridColumnTargetFormat";
            this.gridColumnTargetFormat.OptionsColumn.AllowEdit = false;
            this.gridColumnTargetFormat.Visible = true;
            this.gridColumnTargetFormat.VisibleIndex = 1;
            this.gridColumnTargetFormat.Width = 84;
            // 
            // repositoryItemComboBoxTargetFormat
            // 
            this.repositoryItemComboBoxTargetFormat.AutoHeight = false;
            this.repositoryItemComboBoxTargetFormat.Name = "repositoryItemComboBoxTargetFormat";
            // 
            // gridColumnOutputFile
            // 
            this.gridColumnOutputFile.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnOutputFile.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnOutputFile.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumnOutputFile.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnOutputFile.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnOutputFile.Caption = "Output File";
            this.gridColumnOutputFile.FieldName = "OutputPath";
            this.gridColumnOutputFile.Name = "gridColumnOutputFile";
            this.gridColumnOutputFile.Visible = true;
            this.gridColumnOutputFile.VisibleIndex = 2;
            this.gridColumnOutputFile.Width = 100;
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteFile.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteFile.Image")));
            this.btnDeleteFile.ImageAlignment = DevExpress.XtraEditors.ImageAlignment.MiddleLeft;
            this.btnDeleteFile.ImageIndex = 3;
            this.btnDeleteFile.Location = new System.Drawing.Point(408, 12);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(106, 24);
            this.btnDeleteFile.TabIndex = 53;
            this.btnDeleteFile.Text = "&Delete Selected";
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            // 
            // btnClearFiles
            // 
            this.btnClearFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnClearFiles.Image")));
            this.btnClearFiles.ImageAlignment = DevExpress.XtraEditors.ImageAlignment.MiddleLeft;
            this.btnClearFiles.ImageIndex = 1;
            this.btnClearFiles.Location = new System.Drawing.Point(520, 12);
            this.btnClearFiles.Name = "btnClearFiles";
            this.btnClearFiles.Size = new System.Drawing.Size(96, 24);
            this.btnClearFiles.TabIndex = 54;
            this.btnClearFiles.Text = "&Clear";
            this.btnClearFiles.Click += new System.EventHandler(this.btnClearFiles_Click);
            // 
            // progressBar
            // 
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(324, 12);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.MarqueeAnimationSpeed = 50;
            this.progressBar.Properties.PercentView = false;
            this.progressBar.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBar.Size = new System.Drawing.Size(292, 24);
            this.progressBar.TabIndex = 55;
            this.progressBar.Visible = false;
            // 
            // xtraTabOutput
            // 
            this.xtraTabOutput.Location = new System.Drawing.Point(12, 284);
            this.xtraTabOutput.Name = "xtraTabOutput";
            this.xtraTabOutput.Padding = new System.Windows.Forms.Padding(2);
            this.xtraTabOutput.SelectedTabPage = this.xtraTabPageOut;
            this.xtraTabOutput.Size = new System.Drawing.Size(606, 120);
            this.xtraTabOutput.TabIndex = 56;
            this.xtraTabOutput.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageOut,
            this.xtraTabPageOptionsWord,
            this.xtraTabPageOptionsImage,
            this.xtraTabPageOptionsTxt,
            this.xtraTabPageOptionsPPTX});
            // 
            // xtraTabPageOut
            // 
            this.xtraTabPageOut.Controls.Add(this.txtOutputFolder);
            this.xtraTabPageOut.Controls.Add(this.btnBrowseOutputFolder);
            this.xtraTabPageOut.Controls.Add(this.chkCustomFolder);
            this.xtraTabPageOut.Controls.Add(this.chkOriginalFolder);
            this.xtraTabPageOut.Name = "xtraTabPageOut";
            this.xtraTabPageOut.Size = new System.Drawing.Size(604, 92);
            this.xtraTabPageOut.Text = "Output";
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFolder.Enabled = false;
            this.txtOutputFolder.Location = new System.Drawing.Point(28, 60);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(528, 20);
            this.txtOutputFolder.TabIndex = 54;
            this.txtOutputFolder.EditValueChanged += new System.EventHandler(this.txtOutputFolder_EditValueChanged);
            // 
            // btnBrowseOutputFolder
            // 
            this.btnBrowseOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseOutputFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseOutputFolder.Image")));
            this.btnBrowseOutputFolder.ImageAlignment = DevExpress.XtraEditors.ImageAlignment.MiddleLeft;
            this.btnBrowseOutputFolder.Location = new System.Drawing.Point(560, 24);
            this.btnBrowseOutputFolder.Name = "btnBrowseOutputFolder";
            this.btnBrowseOutputFolder.Size = new System.Drawing.Size(36, 28);
            this.btnBrowseOutputFolder.TabIndex = 53;
            this.btnBrowseOutputFolder.Click += new System.EventHandler(this.btnBrowseOutputFolder_Click);
            // 
            // chkCustomFolder
            // 
            this.chkCustomFolder.Location = new System.Drawing.Point(12, 38);
            this.chkCustomFolder.Name = "chkCustomFolder";
            this.chkCustomFolder.Properties.Caption = "Custom Output Folder";
            this.chkCustomFolder.Size = new System.Drawing.Size(144, 19);
            this.chkCustomFolder.TabIndex = 52;
            this.chkCustomFolder.CheckedChanged += new System.EventHandler(this.chkCustomFolder_CheckedChanged);
            // 
            // chkOriginalFolder
            // 
            this.chkOriginalFolder.Location = new System.Drawing.Point(12, 10);
            this.chkOriginalFolder.Name = "chkOriginalFolder";
            this.chkOriginalFolder.Properties.Caption = "Same as Input File Folder";
            this.chkOriginalFolder.Size = new System.Drawing.Size(148, 19);
            this.chkOriginalFolder.TabIndex = 51;
            this.chkOriginalFolder.CheckedChanged += new System.EventHandler(this.chkOriginalFolder_CheckedChanged);
            // 
            // xtraTabPageOptionsWord
            // 
            this.xtraTabPageOptionsWord.Controls.Add(this.chkDocFormat);
            this.xtraTabPageOptionsWord.Controls.Add(this.cmbTargetFormat);
            this.xtraTabPageOptionsWord.Controls.Add(this.labelControl3);
            this.xtraTabPageOptionsWord.Name = "xtraTabPageOptionsWord";
            this.xtraTabPageOptionsWord.Size = new System.Drawing.Size(604, 92);
            this.xtraTabPageOptionsWord.Text = "Options For Word/Excel";
            // 
            // chkDocFormat
            // 
            this.chkDocFormat.Location = new System.Drawing.Point(12, 38);
            this.chkDocFormat.Name = "chkDocFormat";
            this.chkDocFormat.Properties.Caption = "Microsoft Word 97-2003 Document (*.doc)";
            this.chkDocFormat.Size = new System.Drawing.Size(288, 19);
            this.chkDocFormat.TabIndex = 75;
            this.chkDocFormat.CheckedChanged += new System.EventHandler(this.chkDocFormat_CheckedChanged);
            // 
            // cmbTargetFormat
            // 
            this.cmbTargetFormat.EditValue = "Reflow Mode";
            this.cmbTargetFormat.Location = new System.Drawing.Point(88, 12);
            this.cmbTargetFormat.Name = "cmbTargetFormat";
            this.cmbTargetFormat.Properties.Appearance.BackColor = System.Drawing.SystemColors.Menu;
            this.cmbTargetFormat.Properties.Appearance.Options.UseBackColor = true;
            this.cmbTargetFormat.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmbTargetFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTargetFormat.Properties.DropDownRows = 10;
            this.cmbTargetFormat.Properties.Items.AddRange(new object[] {
            "Text only (*.txt)",
            "Text flowing (*.txt)",
            "Reflow Mode"});
            this.cmbTargetFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbTargetFormat.Size = new System.Drawing.Size(240, 18);
            this.cmbTargetFormat.TabIndex = 73;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 14);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(71, 13);
            this.labelControl3.TabIndex = 74;
            this.labelControl3.Text = "Target Format:";
            // 
            // xtraTabPageOptionsImage
            // 
            this.xtraTabPageOptionsImage.Controls.Add(this.cmbImageDPI);
            this.xtraTabPageOptionsImage.Controls.Add(this.labelControl4);
            this.xtraTabPageOptionsImage.Controls.Add(this.cmbImageFormat);
            this.xtraTabPageOptionsImage.Controls.Add(this.labelControl2);
            this.xtraTabPageOptionsImage.Name = "xtraTabPageOptionsImage";
            this.xtraTabPageOptionsImage.Size = new System.Drawing.Size(604, 92);
            this.xtraTabPageOptionsImage.Text = "Options For Image";
            // 
            // cmbImageDPI
            // 
            this.cmbImageDPI.EditValue = "96 dpi";
            this.cmbImageDPI.Location = new System.Drawing.Point(88, 38);
            this.cmbImageDPI.Name = "cmbImageDPI";
            this.cmbImageDPI.Properties.Appearance.BackColor = System.Drawing.SystemColors.Menu;
            this.cmbImageDPI.Properties.Appearance.Options.UseBackColor = true;
            this.cmbImageDPI.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmbImageDPI.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbImageDPI.Properties.DropDownRows = 10;
            this.cmbImageDPI.Properties.Items.AddRange(new object[] {
            "72 dpi",
            "96 dpi",
            "120 dpi",
            "150 dpi",
            "200 dpi",
            "300 dpi",
            "400 dpi",
            "600 dpi",
            "800 dpi",
            "1200 dpi"});
            this.cmbImageDPI.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbImageDPI.Size = new System.Drawing.Size(108, 18);
            this.cmbImageDPI.TabIndex = 80;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 41);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(24, 13);
            this.labelControl4.TabIndex = 81;
            this.labelControl4.Text = "DPI:";
            // 
            // cmbImageFormat
            // 
            this.cmbImageFormat.EditValue = "JPEG Image (*.jpg)";
            this.cmbImageFormat.Location = new System.Drawing.Point(88, 12);
            this.cmbImageFormat.Name = "cmbImageFormat";
            this.cmbImageFormat.Properties.Appearance.BackColor = System.Drawing.SystemColors.Menu;
            this.cmbImageFormat.Properties.Appearance.Options.UseBackColor = true;
            this.cmbImageFormat.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmbImageFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbImageFormat.Properties.DropDownRows = 10;
            this.cmbImageFormat.Properties.Items.AddRange(new object[] {
            "JPEG Image (*.jpg)",
            "Zipped JPEG Format (*.png)",
            "Lossless Compression PNG",
            "Tagged Image File Format (*.tif)"});
            this.cmbImageFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbImageFormat.Size = new System.Drawing.Size(240, 18);
            this.cmbImageFormat.TabIndex = 78;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 14);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 13);
            this.labelControl2.TabIndex = 79;
            this.labelControl2.Text = "Image Format:";
            // 
            // xtraTabPageOptionsTxt
            // 
            this.xtraTabPageOptionsTxt.Controls.Add(this.chkWithoutFormatting);
            this.xtraTabPageOptionsTxt.Name = "xtraTabPageOptionsTxt";
            this.xtraTabPageOptionsTxt.Size = new System.Drawing.Size(604, 92);
            this.xtraTabPageOptionsTxt.Text = "Options For Text";
            // 
            // chkWithoutFormatting
            // 
            this.chkWithoutFormatting.Location = new System.Drawing.Point(12, 10);
            this.chkWithoutFormatting.Name = "chkWithoutFormatting";
            this.chkWithoutFormatting.Properties.Caption = "Without Original Formatting";
            this.chkWithoutFormatting.Size = new System.Drawing.Size(160, 19);
            this.chkWithoutFormatting.TabIndex = 83;
            // 
            // xtraTabPageOptionsPPTX
            // 
            this.xtraTabPageOptionsPPTX.Controls.Add(this.chkSlideAsImage);
            this.xtraTabPageOptionsPPTX.Controls.Add(this.rgConversionMode);
            this.xtraTabPageOptionsPPTX.Name = "xtraTabPageOptionsPPTX";
            this.xtraTabPageOptionsPPTX.Size = new System.Drawing.Size(604, 92);
            this.xtraTabPageOptionsPPTX.Text = "Options For Powerpoint";
            // 
            // chkSlideAsImage
            // 
            this.chkSlideAsImage.Location = new System.Drawing.Point(0, 0);
            this.chkSlideAsImage.Name = "chkSlideAsImage";
            this.chkSlideAsImage.Properties.Caption = "1 Slide Per Image";
            this.chkSlideAsImage.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkSlideAsImage.Properties.RadioGroupIndex = 0;
            this.chkSlideAsImage.Size = new System.Drawing.Size(180, 19);
            this.chkSlideAsImage.TabIndex = 87;
            // 
            // rgConversionMode
            // 
            this.rgConversionMode.Location = new System.Drawing.Point(235, -2);
            this.rgConversionMode.Name = "rgConversionMode";
            this.rgConversionMode.Properties.BeginUpdate();
            this.rgConversionMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Pptx", "Pptx(.pptx)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Ppt", "Ppt(.ppt)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Ppsx", "Ppsx(.ppsx)")});
            this.rgConversionMode.Properties.EndUpdate();
            this.rgConversionMode.Size = new System.Drawing.Size(232, 98);
            this.rgConversionMode.TabIndex = 86;
            // 
            // gridColumnStatus
            // 
            this.gridColumnStatus.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnStatus.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumnStatus.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumnStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnStatus.Caption = "Status";
            this.gridColumnStatus.FieldName = "Status";
            this.gridColumnStatus.Name = "gridColumnStatus";
            this.gridColumnStatus.Visible = true;
            this.gridColumnStatus.VisibleIndex = 3;
            this.gridColumnStatus.Width = 94;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Image = ((System.Drawing.Image)(resources.GetObject("btnApply.Image")));
            this.btnApply.ImageAlignment = DevExpress.XtraEditors.ImageAlignment.MiddleLeft;
            this.btnApply.Location = new System.Drawing.Point(522, 412);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(96, 28);
            this.btnApply.TabIndex = 80;
            this.btnApply.Text = "Apply Changes";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // frmConvertFromPDF
            // 
            this.AcceptButton = this.btnProcess;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(630, 452);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.xtraTabOutput);
            this.Controls.Add(this.btnClearFiles);
            this.Controls.Add(this.btnDeleteFile);
            this.Controls.Add(this.gridControlFile);
            this.Controls.Add(this.btnAddFiles);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 800);
            this.MinimumSize = new System.Drawing.Size(630, 365);
            this.Name = "frmConvertFromPDF";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF Super Toolkit - Convert From PDF";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConvertFromPDF_FormClosing);
            this.Load += new System.EventHandler(this.frmConvertFromPDF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxTargetFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabOutput)).EndInit();
            this.xtraTabOutput.ResumeLayout(false);
            this.xtraTabPageOut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOriginalFolder.Properties)).EndInit();
            this.xtraTabPageOptionsWord.ResumeLayout(false);
            this.xtraTabPageOptionsWord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDocFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTargetFormat.Properties)).EndInit();
            this.xtraTabPageOptionsImage.ResumeLayout(false);
            this.xtraTabPageOptionsImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageDPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageFormat.Properties)).EndInit();
            this.xtraTabPageOptionsTxt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkWithoutFormatting.Properties)).EndInit();
            this.xtraTabPageOptionsPPTX.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSlideAsImage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgConversionMode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnAddFiles;
        private DevExpress.XtraGrid.GridControl gridControlFile;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFile;
        private DevExpress.XtraEditors.SimpleButton btnDeleteFile;
        private DevExpress.XtraEditors.SimpleButton btnClearFiles;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
        private DevExpress.XtraTab.XtraTabControl xtraTabOutput;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOut;
        private DevExpress.XtraEditors.CheckEdit chkCustomFolder;
        private DevExpress.XtraEditors.CheckEdit chkOriginalFolder;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFolder;
        private DevExpress.XtraEditors.TextEdit txtOutputFolder;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOptionsWord;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFile;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTargetFormat;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxTargetFormat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOutputFile;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOptionsImage;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOptionsTxt;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOptionsPPTX;
        private DevExpress.XtraEditors.RadioGroup rgConversionMode;
        private DevExpress.XtraEditors.ComboBoxEdit cmbImageDPI;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit cmbImageFormat;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit chkWithoutFormatting;
        private DevExpress.XtraEditors.CheckEdit chkSlideAsImage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnStatus;
        private DevExpress.XtraEditors.CheckEdit chkDocFormat;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTargetFormat;
        private DevExpress.XtraEditors.SimpleButton btnApply;
    }
}
