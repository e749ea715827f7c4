// Stand-in for the Syncfusion.Pdf.Parsing namespace. The code names the namespace only in using
// directives and calls nothing from it; a namespace exists in C# only with a type in it, so this
// empty class is all it holds.
namespace Syncfusion.Pdf.Parsing
{
    public static class ParsingNamespace
    {
    }
}
