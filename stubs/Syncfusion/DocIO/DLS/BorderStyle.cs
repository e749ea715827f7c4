// Stand-in for Syncfusion DocIO's BorderStyle: whether a table's borders are drawn.
namespace Syncfusion.DocIO.DLS
{
    public enum BorderStyle
    {
        None,
        Single
    }
}
