/*
 * Holds acquisition settings; the constructor sets duration to 180, spatial resolution to 15.0 and
 * frequency to 2500, and SideDirection starts at 0.
 */
using LidarWare.Tools;

namespace Flux.Data
{
    public class FluxDetectingSettings
    {
        public FluxDetectingSettings()
        {
            this.PMTDataDuration = 180;
            this.PMTSpatialResolution = 15.0f;
            this.PMTFrequency = 2500;
        }

        public int PMTDataDuration { set; get; }
        public float PMTSpatialResolution { set; get; }
        public int PMTFrequency { set; get; }

        public float SideDirection { set; get; }
    }
}
