// Stand-in for Syncfusion DocIO's WPicture: a picture in a paragraph, kept as PNG/JPEG bytes and
// sized in points.
namespace Syncfusion.DocIO.DLS
{
    public class WPicture : ParagraphItem, IWPicture
    {
        public float Width { get; set; }

        public float Height { get; set; }

        /// <summary>
        /// Os bytes da imagem (PNG, JPEG ou BMP).
        /// </summary>
        internal byte[] Dados { get; set; }

        internal override Entity Copiar()
        {
            return new WPicture { Width = Width, Height = Height, Dados = Dados };
        }
    }
}
