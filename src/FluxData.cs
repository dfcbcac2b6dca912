/*
 * Holds one result record: acquisition time, integer data type, spatial resolution, value and
 * direction arrays, and location.
 */
using System;
using LidarWare.Tools;

namespace Flux.Data
{
    public class FluxData
    {
        public DateTime AcquiredTime { get; set; }
        public int DataType { get; set; }
        public float SpaceResolution { get; set; }
        public float[] Value { get; set; }
        public float[] Direction { get; set; }
        public GeoLocation Location { get; set; }
    }
}
