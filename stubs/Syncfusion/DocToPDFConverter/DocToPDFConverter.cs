// Stand-in for Syncfusion's DocToPDFConverter: renders a WordDocument into a PDF with PDFsharp
// (RenderizadorPdf), a simple layout of paragraphs, tables and pictures, page by page.
using Syncfusion.DocIO.DLS;
using System;

namespace Syncfusion.DocToPDFConverter
{
    public class DocToPDFConverter : IDisposable
    {
        public DocToPDFConverterSettings Settings { get; } = new DocToPDFConverterSettings();

        public Syncfusion.Pdf.PdfDocument ConvertToPDF(WordDocument wordDocument)
        {
            if (wordDocument == null)
                throw new ArgumentNullException(nameof(wordDocument));
            return new Syncfusion.Pdf.PdfDocument(new RenderizadorPdf(wordDocument).Renderizar());
        }

        public void Dispose()
        {
        }
    }
}
