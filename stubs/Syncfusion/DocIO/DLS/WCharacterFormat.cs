// Stand-in for Syncfusion DocIO's WCharacterFormat: the font of a text range. A null FontName or a
// zero FontSize means the document's default.
namespace Syncfusion.DocIO.DLS
{
    public class WCharacterFormat
    {
        public string FontName { get; set; }

        public float FontSize { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        internal WCharacterFormat Copiar()
        {
            return (WCharacterFormat)MemberwiseClone();
        }
    }
}
