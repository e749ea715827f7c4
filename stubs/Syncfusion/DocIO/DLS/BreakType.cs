// Stand-in for Syncfusion DocIO's BreakType: the kinds of break a paragraph holds.
namespace Syncfusion.DocIO.DLS
{
    public enum BreakType
    {
        LineBreak,
        PageBreak
    }
}
