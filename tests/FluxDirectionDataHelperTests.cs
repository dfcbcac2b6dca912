/*
 * Pins how FluxDirectionData arrays pack into bytes and back: eight bytes per entry, a trailing
 * partial entry dropped, and an empty array giving zero bytes. A second class pins the starting
 * values of FluxDetectingSettings.
 */
using System.Data.Linq;
using Xunit;

namespace Flux.Data.Tests
{
    public class FluxDirectionDataHelperTests
    {
        [Fact]
        public void PacksEightBytesAnEntryAndReadsThemBackFromBinaryAndBytes()
        {
            // -2.25 and 359.5 are exact in float, so the round trip can be checked with plain
            // equality.
            FluxDirectionData[] data =
            {
                new FluxDirectionData { Value = 1.5f, Direction = 90f },
                new FluxDirectionData { Value = -2.25f, Direction = 180f },
                new FluxDirectionData { Value = 3f, Direction = 359.5f }
            };

            Binary bin = data.ToBinary();

            Assert.Equal(24, bin.Length);
            // Both unpack paths, from Binary and from byte[], must give back the same three
            // entries.
            foreach (FluxDirectionData[] back in new[] { bin.ToFluxDirectionData(), bin.ToArray().ToFluxDirectionData() })
            {
                Assert.Equal(3, back.Length);
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(data[i].Value, back[i].Value);
                    Assert.Equal(data[i].Direction, back[i].Direction);
                }
            }
        }

        [Fact]
        public void DropsTrailingBytesThatDoNotFillAnEntry()
        {
            // 20 bytes hold two whole entries plus 4 spare bytes, which are dropped. Entry 1
            // starts at byte 8, with Value there and Direction at byte 12, in BitConverter's byte
            // order; entry 0 stays all zero.
            byte[] buf = new byte[20];
            System.BitConverter.GetBytes(4f).CopyTo(buf, 8);
            System.BitConverter.GetBytes(45f).CopyTo(buf, 12);

            FluxDirectionData[] back = buf.ToFluxDirectionData();

            Assert.Equal(2, back.Length);
            Assert.Equal(4f, back[1].Value);
            Assert.Equal(45f, back[1].Direction);
        }

        [Fact]
        public void EmptyArrayPacksToZeroLengthBinaryAndBack()
        {
            Binary bin = new FluxDirectionData[0].ToBinary();

            Assert.Equal(0, bin.Length);
            Assert.Empty(bin.ToFluxDirectionData());
        }
    }

    public class FluxDetectingSettingsTests
    {
        [Fact]
        public void StartsAtTheDocumentedDefaults()
        {
            // Changing any starting value in FluxDetectingSettings must be matched by these
            // assertions.
            FluxDetectingSettings settings = new FluxDetectingSettings();

            Assert.Equal(180, settings.PMTDataDuration);
            Assert.Equal(15.0f, settings.PMTSpatialResolution);
            Assert.Equal(2500, settings.PMTFrequency);
            Assert.Equal(0f, settings.SideDirection);
        }
    }
}
