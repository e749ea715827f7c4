/*
 * Bare latitude and longitude pair as doubles, both 0 when not set.
 */
namespace QualeMex.Global
{
    public class LatLongGoogleMapsDTO
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
