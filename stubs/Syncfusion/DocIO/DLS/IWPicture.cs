// Stand-in for Syncfusion DocIO's IWPicture: a picture in a paragraph, sized in points.
namespace Syncfusion.DocIO.DLS
{
    public interface IWPicture
    {
        float Width { get; set; }

        float Height { get; set; }
    }
}
