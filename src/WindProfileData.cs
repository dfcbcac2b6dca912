/*
 * Pairs one acquisition time with its array of wind samples.
 */
using System;
using LidarWare.Tools;

namespace Flux.Data
{
    public class WindProfileData
    {
        public DateTime AcquiredAt { set; get; }
        public WindSimpleData[] ProfileData { get; set; }
    }
}
