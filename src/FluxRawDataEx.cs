/*
 * Holds one acquisition in memory: time, location, side angle, a wind profile, the A and B arrays,
 * the PMT fields, and temperature, humidity and BAR readings.
 */
using System;
using LidarWare.Tools;

namespace Flux.Data
{
    public class FluxRawDataEx
    {
        public DateTime AcquiredAt { get; set; }

        public GeoLocation Location { get; set; }
        public float SideAngle { get; set; }

        public WindSimpleData[] Wind { get; set; }

        /// <summary>
        /// A and B are integer arrays here, while Flux_raw_data stores columns of the same names as
        /// Binary.
        /// </summary>
        public int[] A { get; set; }
        public int[] B { get; set; }

        /// <summary>
        /// PM粒子数
        /// </summary>
        public int PMTNumberOfPhoton { get; set; }
        /// <summary>
        /// PM空间分辨率
        /// </summary>
        public float PMTResolution { get; set; }
        /// <summary>
        /// 激光能量
        /// </summary>
        public float PMTLaserEnergy { get; set; }

        public float Temperature { get; set; }
        public float Humidity { get; set; }
        public float BAR { get; set; }
    }
}
