/*
 * Tests GpsAntenna: turning a pole slant height into a vertical height and an antenna height, and
 * round-tripping its settings line.
 */
using QUADATIA.Data;
using Xunit;

namespace ElviTor.Tests.Data
{
    public class AntennaTests
    {
        [Fact]
        public void SlantHeightGivesThePhaseCentreHeight()
        {
            GpsAntenna ant = new GpsAntenna();
            ant.AntSet = new AntennaSetting("t", 0.05, 0.09, 0.1);
            ant.PoleSlantHeight = 1.5;
            // Slant 1.5 with 0.09 from the setting gives sqrt(2.25 - 0.0081) ≈ 1.49730, and AntH
            // adds the 0.05; reading PoleSlantHeight back must return 1.5.
            Assert.Equal(System.Math.Sqrt(1.5 * 1.5 - 0.09 * 0.09), ant.PoleVerticalHeight, 12);
            Assert.Equal(ant.PoleVerticalHeight + 0.05, ant.AntH, 12);
            Assert.Equal(1.5, ant.PoleSlantHeight, 12);
        }

        [Fact]
        public void SettingLineReadsBack()
        {
            GpsAntenna ant = new GpsAntenna();
            ant.AntSet = AntennaSetting.AntennaSettingList[1];
            ant.Isbase = true;
            ant.PoleVerticalHeight = 1.8;
            GpsAntenna read;
            Assert.True(GpsAntenna.TryParse(ant.ToString(), out read));
            Assert.True(read.Equals(ant));
            // An unknown antenna name makes TryParse fail, and read still comes out with the first
            // entry of AntennaSettingList.
            Assert.False(GpsAntenna.TryParse("没有这种天线,0,0,0,1.8", out read));
            Assert.Same(AntennaSetting.AntennaSettingList[0], read.AntSet);
        }
    }
}
