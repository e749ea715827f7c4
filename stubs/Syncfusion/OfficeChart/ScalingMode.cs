// Stand-in for Syncfusion OfficeChart's ScalingMode: the quality a chart is turned into an image at.
namespace Syncfusion.OfficeChart
{
    public enum ScalingMode
    {
        Normal,
        Best
    }
}
