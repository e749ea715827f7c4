// Stand-in for Syncfusion DocIO's FormatType: the file format a WordDocument is opened in. Only
// Docx is read (through DocumentFormat.OpenXml).
namespace Syncfusion.DocIO
{
    public enum FormatType
    {
        Docx
    }
}
