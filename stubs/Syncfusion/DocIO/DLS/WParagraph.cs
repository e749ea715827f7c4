// Stand-in for Syncfusion DocIO's WParagraph: a paragraph of text ranges, pictures and breaks.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Syncfusion.DocIO.DLS
{
    public class WParagraph : Entity, IWParagraph
    {
        public WParagraphFormat ParagraphFormat { get; private set; } = new WParagraphFormat();

        /// <summary>
        /// As peças do parágrafo, na ordem.
        /// </summary>
        public List<ParagraphItem> Items { get; } = new List<ParagraphItem>();

        public IWTextRange AppendText(string text)
        {
            var trecho = new WTextRange { Text = text ?? string.Empty };
            Acrescentar(trecho);
            return trecho;
        }

        public Break AppendBreak(BreakType breakType)
        {
            var quebra = new Break(breakType);
            Acrescentar(quebra);
            return quebra;
        }

        /// <summary>
        /// Acrescenta a imagem (guardada como PNG) no tamanho dela em pontos, pela resolução da imagem.
        /// </summary>
        public IWPicture AppendPicture(Image image)
        {
            byte[] dados;
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                dados = ms.ToArray();
            }

            var dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f;
            var dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96f;
            var figura = new WPicture
            {
                Dados = dados,
                Width = image.Width * 72f / dpiX,
                Height = image.Height * 72f / dpiY
            };
            Acrescentar(figura);
            return figura;
        }

        internal void Acrescentar(ParagraphItem item)
        {
            item.OwnerParagraph = this;
            Items.Add(item);
        }

        internal override Entity Copiar()
        {
            var copia = new WParagraph { ParagraphFormat = ParagraphFormat.Copiar() };
            foreach (var item in Items)
                copia.Acrescentar((ParagraphItem)item.Copiar());
            return copia;
        }
    }
}
