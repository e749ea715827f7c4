// Stand-in for the Syncfusion.Pdf.Graphics namespace. The code names the namespace only in using
// directives and calls nothing from it; a namespace exists in C# only with a type in it, so this
// empty class is all it holds.
namespace Syncfusion.Pdf.Graphics
{
    public static class GraphicsNamespace
    {
    }
}
