namespace PDFSuperToolkit
{
    /// <summary>
    /// PDF to XML: the PDF to Word dialog, saving through XmlSaveOptions.
    /// </summary>
    public partial class frmPDF2XML : frmPDF2WORD
    {
        public frmPDF2XML()
        {
            mstrTargetFormat = "XML";
            mstrOutputExtension = ".xml";
            mstrOutputFilter = "XML File (*.xml)|*.xml";
            this.Name = "frmPDF2XML";
            this.Text = "PDF to XML";
        }

        protected override void DoSaveAs(Aspose.Pdf.Document doc, string strOutputFile)
        {
            doc.Save(strOutputFile, new Aspose.Pdf.XmlSaveOptions());
        }
    }
}
