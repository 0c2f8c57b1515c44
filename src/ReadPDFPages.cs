namespace PDFSuperToolkit
{
    public class ReadPDFPages
    {
    }
}
