// Stand-in for Syncfusion's DocToPDFConverterSettings: the options of DocToPDFConverter. The
// rendering is one simple pass either way, so EnableFastRendering is only kept.
namespace Syncfusion.DocToPDFConverter
{
    public class DocToPDFConverterSettings
    {
        public bool EnableFastRendering { get; set; }
    }
}
