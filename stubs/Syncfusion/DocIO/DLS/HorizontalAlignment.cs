// Stand-in for Syncfusion DocIO's HorizontalAlignment: the alignment of a paragraph's lines.
namespace Syncfusion.DocIO.DLS
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        Justify
    }
}
