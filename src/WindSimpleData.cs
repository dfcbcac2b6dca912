/*
 * Holds one wind sample at a range; the Tm subclass adds each sample's own acquisition time.
 */
using System;

namespace Flux.Data
{
    public class WindSimpleData
    {
        public float Range { get; set; }
        public float WindSpeed { get; set; }
        public float WindDirection { get; set; }
        public float VerticalAirFlow { get; set; }
    }

    public class WindSimpleDataTm : WindSimpleData
    {
        public DateTime AcquiredAt { set; get; }
    }

}
