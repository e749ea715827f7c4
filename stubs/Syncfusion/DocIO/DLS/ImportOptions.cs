// Stand-in for Syncfusion DocIO's ImportOptions: how WordDocument.ImportContent treats styles. The
// stand-in keeps each piece's own direct format, so the option changes nothing.
namespace Syncfusion.DocIO.DLS
{
    public enum ImportOptions
    {
        UseDestinationStyles
    }
}
