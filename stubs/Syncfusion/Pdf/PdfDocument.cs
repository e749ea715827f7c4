// Stand-in for Syncfusion's PdfDocument: the PDF that DocToPDFConverter makes, held as a PDFsharp
// document until it is saved.
using System;
using System.IO;

namespace Syncfusion.Pdf
{
    public class PdfDocument : IDisposable
    {
        private PdfSharp.Pdf.PdfDocument documento;

        internal PdfDocument(PdfSharp.Pdf.PdfDocument documento)
        {
            this.documento = documento;
        }

        /// <summary>
        /// Grava o PDF no fluxo, que continua aberto.
        /// </summary>
        public void Save(Stream stream)
        {
            if (documento == null)
                throw new ObjectDisposedException(nameof(PdfDocument));
            documento.Save(stream, false);
        }

        /// <summary>
        /// Grava o PDF no arquivo do caminho dado.
        /// </summary>
        public void Save(string fileName)
        {
            using (var fluxo = File.Create(fileName))
                Save(fluxo);
        }

        public void Close()
        {
            if (documento != null)
            {
                documento.Dispose();
                documento = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
