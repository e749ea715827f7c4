// Stand-in for Syncfusion DocIO's ImageType. The code names it only in a using alias
// (ServiceWebRelatorio), so it holds no more than the two kinds of picture data.
namespace Syncfusion.DocIO.DLS
{
    public enum ImageType
    {
        Bitmap,
        Metafile
    }
}
