/*
 * Feeds hand-built receiver output into the protocol parsers and checks what they publish. Each
 * test builds a parser over a new SystemSerialPort, hands a byte buffer to SearchOne to pick out
 * complete frames, then calls Analyze to decode them into p.Msg. Position, Ephemeris, Time and the
 * DOP members of p.Msg each carry a Data value and a GetNew flag. The NovAtel tests use binary
 * logs and the others NMEA sentences. The cases cover fix-type mapping, checksum rejection, a
 * frame split across two reads, grouped satellite sentences and a comma-decimal culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using QUADATIA;
using QUADATIA.CommunicationLibrary;
using Xunit;

namespace ElviTor.Tests.Communication
{
    public class ParserTests
    {
        /// <summary>
        /// Converts degrees to radians, the unit the parsers use for Blh84.B and Blh84.L; 31.5 *
        /// Deg is about 0.5498.
        /// </summary>
        private const double Deg = Math.PI / 180;

        private static ProtocolNovatel Novatel()
        {
            return new ProtocolNovatel(new SystemSerialPort());
        }

        [Fact]
        public void BestposGivesPositionSolutionAndTime()
        {
            ProtocolNovatel p = Novatel();
            // NARROW_INT (50), solution computed.
            p.SearchOne(Frames.Join(Frames.Bestpos(0, 50, 31.5, 121.25, 10.0, 5.0f, 12, 1)));
            p.Analyze();

            GpsPoint pos = p.Msg.Position.Data;
            Assert.True(p.Msg.Position.GetNew);
            Assert.Equal(31.5 * Deg, pos.Blh84.B, 12);
            Assert.Equal(121.25 * Deg, pos.Blh84.L, 12);
            // The expected 15.0 is the 10.0 and 5.0 passed to Bestpos added together, the height
            // plus the undulation.
            Assert.Equal(15.0, pos.Blh84.H, 6);
            Assert.Equal(GpsPositionType.RTKFix, pos.PositionType);
            // 12 is the satellite count passed to Bestpos.
            Assert.Equal(12, pos.TrackNum[0]);
            // GPS week 2000 began on 2018-05-06; 345600 s later is four days on.
            Assert.Equal(new DateTime(2018, 5, 10), p.Msg.Time.Data);
        }

        [Fact]
        public void BestposSinglePointAndUnverifiedFix()
        {
            ProtocolNovatel p = Novatel();
            // Solution type 16 maps to Simple, a single-point fix.
            p.SearchOne(Frames.Join(Frames.Bestpos(0, 16, 31.5, 121.25, 10.0, 5.0f, 8, 0)));
            p.Analyze();
            Assert.Equal(GpsPositionType.Simple, p.Msg.Position.Data.PositionType);

            // With verification asked for, a narrow-lane fix without the verified bit is float.
            p.Msg.IsVerified = true;
            // The same parser and message object are reused, so the IsVerified setting applies to
            // this frame.
            p.SearchOne(Frames.Join(Frames.Bestpos(0, 50, 31.5, 121.25, 10.0, 5.0f, 8, 0)));
            p.Analyze();
            Assert.Equal(GpsPositionType.RTKFloat, p.Msg.Position.Data.PositionType);
        }

        [Fact]
        public void FrameWithBadCrcIsDropped()
        {
            ProtocolNovatel p = Novatel();
            byte[] frame = Frames.Bestpos(0, 50, 31.5, 121.25, 10.0, 5.0f, 12, 1);
            // Flipping one bit after the frame is built leaves its stored CRC stale, so SearchOne
            // must discard the frame and Position.GetNew stays false.
            frame[40] ^= 0x01;
            p.SearchOne(Frames.Join(frame));
            p.Analyze();
            Assert.False(p.Msg.Position.GetNew);
        }

        [Fact]
        public void FrameSplitOverTwoReadsIsDecodedOnce()
        {
            ProtocolNovatel p = Novatel();
            byte[] frame = Frames.Bestpos(0, 50, 31.5, 121.25, 10.0, 5.0f, 12, 1);
            List<byte> buf = new List<byte>();
            // Only the first 60 bytes arrive, too few for a whole frame; SearchOne has to leave
            // them in buf rather than drop them, or the second read could never complete the
            // frame.
            buf.AddRange(new ArraySegment<byte>(frame, 0, 60));
            p.SearchOne(buf);
            p.Analyze();
            Assert.False(p.Msg.Position.GetNew);

            // The rest of the same frame is appended to the same list, so the next SearchOne sees
            // the whole frame, starting with the bytes kept from the first call.
            buf.AddRange(new ArraySegment<byte>(frame, 60, frame.Length - 60));
            p.SearchOne(buf);
            p.Analyze();
            Assert.True(p.Msg.Position.GetNew);
            Assert.Equal(31.5 * Deg, p.Msg.Position.Data.Blh84.B, 12);
        }

        [Fact]
        public void SatvisAndTrackstatGiveSatellites()
        {
            ProtocolNovatel p = Novatel();
            // Satvis lists PRNs 5, 12 and 40, each with an elevation and an azimuth; Trackstat
            // gives three tracking records, two for PRN 5 and one for PRN 12, each with an SNR.
            p.SearchOne(Frames.Join(
                Frames.Satvis(5, 45.7, 120.2, 12, 30.0, 200.0, 40, 20.0, 90.0),
                Frames.Trackstat(5, 48f, 5, 41f, 12, 44f)));
            p.Analyze();

            Dictionary<int, satellite> sats = p.Msg.Ephemeris.Data;
            Assert.True(p.Msg.Ephemeris.GetNew);
            // Only GPS PRNs go into the sky plot.
            Assert.Equal(new[] { 5, 12 }, new List<int>(sats.Keys).ToArray());
            // Elevation 45.7 and azimuth 120.2 come back as 45 and 120, so the fractions are
            // dropped, not rounded (45.7 would round to 46).
            Assert.Equal(45, sats[5].Elevation);
            Assert.Equal(120, sats[5].Azimuth);
            // The second record of PRN 5 is its L2 signal.
            Assert.Equal(41, sats[5].SignalToNoiseL2);
            NovAtelData msg = (NovAtelData)p.Msg;
            // The three tracking records become two entries, one per PRN; the first holds PRN 5's
            // L1 SNR of 48.
            Assert.Equal(2, msg.TrackSts.Data.Count);
            Assert.Equal(48.0, msg.TrackSts.Data[0].L1Snr);
        }

        /// <summary>
        /// A visibility log made without the complete almanac, as after a start, skips the sky
        /// plot only: the tracking log that comes with it is still read.
        /// </summary>
        [Fact]
        public void SatvisWithoutTheFullAlmanacLeavesTrackstatRead()
        {
            ProtocolNovatel p = Novatel();
            // The body for message 48 is three 4-byte fields; only the first is set to 1 and the
            // other two stay zero.
            byte[] satvis = new byte[12];
            BitConverter.GetBytes(1).CopyTo(satvis, 0);
            p.SearchOne(Frames.Join(Frames.NovAtel(48, satvis, 2000, 345600000), Frames.Trackstat(5, 48f, 12, 44f)));
            p.Analyze();
            // Both tracking records, for PRNs 5 and 12, are still read.
            Assert.Equal(2, ((NovAtelData)p.Msg).TrackSts.Data.Count);
        }

        [Fact]
        public void NmeaGgaGivesPositionAndSolution()
        {
            ProtocolCSI p = new ProtocolCSI(new SystemSerialPort());
            // Latitude 4807.038 is ddmm.mmm, 48° 7.038'; W makes the longitude negative; quality 4
            // is an RTK fixed solution; 08 is the satellite count; the height is altitude 545.4
            // plus geoid separation 46.9.
            p.SearchOne(Frames.Join(Frames.Nmea("GPGGA,123519,4807.038,N,01131.000,W,4,08,0.9,545.4,M,46.9,M,1.0,0001")));
            p.Analyze();

            GpsPoint pos = p.Msg.Position.Data;
            Assert.True(p.Msg.Position.GetNew);
            Assert.Equal((48 + 7.038 / 60) * Deg, pos.Blh84.B, 12);
            Assert.Equal(-(11 + 31.0 / 60) * Deg, pos.Blh84.L, 12);
            Assert.Equal(545.4 + 46.9, pos.Blh84.H, 6);
            Assert.Equal(GpsPositionType.RTKFix, pos.PositionType);
            Assert.Equal(8, pos.TrackNum[0]);
        }

        [Fact]
        public void NmeaWithBadChecksumIsDropped()
        {
            ProtocolCSI p = new ProtocolCSI(new SystemSerialPort());
            byte[] gga = Frames.Nmea("GPGGA,123519,4807.038,N,01131.000,E,4,08,0.9,545.4,M,46.9,M,1.0,0001");
            // Swaps one character near the end of the sentence between '0' and '1', so the
            // checksum no longer matches the text and the sentence is ignored.
            gga[gga.Length - 4] = (byte)(gga[gga.Length - 4] == (byte)'0' ? '1' : '0');
            p.SearchOne(Frames.Join(gga));
            p.Analyze();
            Assert.False(p.Msg.Position.GetNew);
        }

        [Fact]
        public void NmeaGsvSetGivesSatellitesAndGsaTheDop()
        {
            ProtocolCSI p = new ProtocolCSI(new SystemSerialPort());
            // The first GSV sentence is part 1 of 2 and announces 5 satellites but carries only
            // four (PRNs 1, 2, 12, 14); the GSA sentence ends with PDOP 2.5, HDOP 1.3 and VDOP
            // 2.1.
            List<byte> buf = Frames.Join(
                Frames.Nmea("GPGSV,2,1,05,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45"),
                Frames.Nmea("GPGSA,A,3,01,02,12,14,31,,,,,,,,2.5,1.3,2.1"));
            p.SearchOne(buf);
            p.Analyze();
            // Half a GSV set changes nothing yet.
            Assert.False(p.Msg.Ephemeris.GetNew);
            // The DOP values from GSA are published at once, whether or not the GSV set is
            // complete.
            Assert.Equal(2.5, p.Msg.Pdop.Data);
            Assert.Equal(1.3, p.Msg.DOP.Data.HDop);

            // Part 2 of 2 adds PRN 31 and completes the set; only then is the whole satellite list
            // published.
            buf.AddRange(Frames.Nmea("GPGSV,2,2,05,31,61,050,48"));
            p.SearchOne(buf);
            p.Analyze();
            Assert.True(p.Msg.Ephemeris.GetNew);
            Assert.Equal(5, p.Msg.Ephemeris.Data.Count);
            Assert.Equal(61, p.Msg.Ephemeris.Data[31].Elevation);
            Assert.Equal(308, p.Msg.Ephemeris.Data[2].Azimuth);
            // Each satellite keeps the SNR from its own group: PRN 1's 46 goes to SignalToNoiseL1.
            Assert.Equal(46, p.Msg.Ephemeris.Data[1].SignalToNoiseL1);
        }

        [Fact]
        public void K5KeepsThePositionReadWithTheHeading()
        {
            ProtocolK5 p = new ProtocolK5(new SystemSerialPort());
            // A position and a true heading in one buffer must both be decoded, the heading of
            // 123.4 into AziDegree, without the heading replacing the position.
            p.SearchOne(Frames.Join(
                Frames.Nmea("GPGGA,123519,4807.038,N,01131.000,E,4,08,0.9,545.4,M,46.9,M,1.0,0001"),
                Frames.Nmea("GPHDT,123.4,T")));
            p.Analyze();
            Assert.True(p.Msg.Position.GetNew);
            Assert.Equal((48 + 7.038 / 60) * Deg, p.Msg.Position.Data.Blh84.B, 12);
            Assert.Equal(123.4, p.Msg.AziDegree.Data);
        }

        [Fact]
        public void TrimbleRoverTakesRmsFromGst()
        {
            ProtocolTrimble p = new ProtocolTrimble(new SystemSerialPort());
            // After the time, the GST fields are the RMS, the error-ellipse semi-major and
            // semi-minor axes and orientation, then the latitude, longitude and height standard
            // deviations (0.011, 0.012, 0.027), which become XRms, YRms and HRms.
            p.SearchOne(Frames.Join(
                Frames.Nmea("GPGGA,123519,4807.038,N,01131.000,E,4,08,0.9,545.4,M,46.9,M,1.0,0001"),
                Frames.Nmea("GPGST,123519,0.006,0.023,0.020,273.6,0.011,0.012,0.027")));
            p.Analyze();
            Assert.Equal(0.011, p.Msg.Position.Data.XRms);
            Assert.Equal(0.012, p.Msg.Position.Data.YRms);
            Assert.Equal(0.027, p.Msg.Position.Data.HRms);
        }

        [Fact]
        public void ISuiteGgaOnACommaDecimalSystem()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture uses a comma as the decimal separator, so a culture-dependent parse
            // of "545.4" would go wrong; finally restores the culture so later tests on this
            // thread are unaffected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ProtocolISuite p = new ProtocolISuite(new SystemSerialPort());
                p.SearchOne(Frames.Join(Frames.Nmea("GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,1.0,0001")));
                p.Analyze();
                Assert.Equal(545.4 + 46.9, p.Msg.Position.Data.Blh84.H, 6);
                // Fix quality 1 maps to Autonomous.
                Assert.Equal(GpsPositionType.Autonomous, p.Msg.Position.Data.PositionType);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
