namespace LidarWare.Tools
{
    /// <summary>
    /// A position: the longitude, latitude and altitude that the tables store beside each record.
    /// </summary>
    public class GeoLocation
    {
        public float Longitude { get; set; }
        public float Latitude { get; set; }
        public float Altitude { get; set; }
    }
}
