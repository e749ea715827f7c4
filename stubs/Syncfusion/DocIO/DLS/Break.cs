// Stand-in for Syncfusion DocIO's Break: a line or page break inside a paragraph.
namespace Syncfusion.DocIO.DLS
{
    public class Break : ParagraphItem
    {
        public Break(BreakType breakType)
        {
            BreakType = breakType;
        }

        public BreakType BreakType { get; }

        internal override Entity Copiar()
        {
            return new Break(BreakType);
        }
    }
}
