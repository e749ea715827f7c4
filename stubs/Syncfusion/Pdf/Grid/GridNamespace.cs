// Stand-in for the Syncfusion.Pdf.Grid namespace. The code names the namespace only in a using
// directive (ServiceWebRelatorio) and calls nothing from it; a namespace exists in C# only with a
// type in it, so this empty class is all it holds.
namespace Syncfusion.Pdf.Grid
{
    public static class GridNamespace
    {
    }
}
