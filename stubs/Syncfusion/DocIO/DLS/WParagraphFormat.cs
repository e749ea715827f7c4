// Stand-in for Syncfusion DocIO's WParagraphFormat: alignment and spacing of a paragraph (points).
namespace Syncfusion.DocIO.DLS
{
    public class WParagraphFormat
    {
        public HorizontalAlignment HorizontalAlignment { get; set; }

        public float BeforeSpacing { get; set; }

        public float AfterSpacing { get; set; }

        internal WParagraphFormat Copiar()
        {
            return (WParagraphFormat)MemberwiseClone();
        }
    }
}
