// Stand-in for Syncfusion's ChartToImageConverter. The document stand-in reads no charts, so this
// only holds the setting that the code gives it.
using Syncfusion.OfficeChart;

namespace Syncfusion.OfficeChartToImageConverter
{
    public class ChartToImageConverter
    {
        public ScalingMode ScalingMode { get; set; }
    }
}
