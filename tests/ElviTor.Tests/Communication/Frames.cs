/*
 * Builds the receiver output that the parser tests feed in. NovAtel wraps any payload in the
 * 28-byte binary header and appends the CRC, and the NMEA builder adds the XOR checksum to a
 * sentence. Bestpos, Satvis and Trackstat fill only the payload offsets the tests read, leave the
 * rest zero, and all stamp GPS week 2000, 345600000 ms. Join concatenates finished frames into one
 * List<byte>, like the buffer a port read would fill.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ElviTor.Tests.Communication
{
    /// <summary>
    /// Receiver output as bytes: NovAtel OEM4 binary logs and NMEA sentences.
    /// </summary>
    internal static class Frames
    {
        /// <summary>NovAtel's CRC-32: polynomial 0xEDB88320, initial 0, no final XOR.</summary>
        private static uint Crc(byte[] data, int len)
        {
            uint crc = 0;
            // The CRC covers the header and payload only (len excludes the 4 CRC bytes), so
            // flipping any earlier byte, as the bad-CRC test does at frame[40], makes the stored
            // CRC wrong.
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return crc;
        }

        /// <summary>A binary log: 28-byte header (sync, id, length, week, ms) + payload + CRC.</summary>
        public static byte[] NovAtel(ushort id, byte[] payload, ushort week, uint ms)
        {
            byte[] f = new byte[28 + payload.Length + 4];
            // Sync bytes AA 44 12, then the header length 28 at byte 3. The id goes at 4, the
            // payload length at 8, the week at 14 and the milliseconds at 16. Other header bytes
            // stay zero; BitConverter writes in host order, which is NovAtel's little-endian on
            // little-endian hosts.
            f[0] = 0xAA; f[1] = 0x44; f[2] = 0x12; f[3] = 28;
            BitConverter.GetBytes(id).CopyTo(f, 4);
            BitConverter.GetBytes((ushort)payload.Length).CopyTo(f, 8);
            BitConverter.GetBytes(week).CopyTo(f, 14);
            BitConverter.GetBytes(ms).CopyTo(f, 16);
            payload.CopyTo(f, 28);
            BitConverter.GetBytes(Crc(f, 28 + payload.Length)).CopyTo(f, 28 + payload.Length);
            return f;
        }

        /// <summary>BESTPOS (42): position in degrees, height above the geoid and the undulation.</summary>
        public static byte[] Bestpos(int solStatus, int posType, double lat, double lon, double hgt, float undulation, byte svs, byte extStatus)
        {
            // Payload offsets: status 0, type 4, latitude 8, longitude 16, height 24, undulation
            // 32, fixed sigmas 40 to 48, station id 52. Byte 64 holds the satellites tracked, 65
            // those used, and 69 the extended status.
            byte[] p = new byte[72];
            BitConverter.GetBytes(solStatus).CopyTo(p, 0);
            BitConverter.GetBytes(posType).CopyTo(p, 4);
            BitConverter.GetBytes(lat).CopyTo(p, 8);
            BitConverter.GetBytes(lon).CopyTo(p, 16);
            BitConverter.GetBytes(hgt).CopyTo(p, 24);
            BitConverter.GetBytes(undulation).CopyTo(p, 32);
            BitConverter.GetBytes(0.012f).CopyTo(p, 40);
            BitConverter.GetBytes(0.010f).CopyTo(p, 44);
            BitConverter.GetBytes(0.025f).CopyTo(p, 48);
            Encoding.ASCII.GetBytes("0001").CopyTo(p, 52);
            p[64] = svs;
            p[65] = svs;
            p[69] = extStatus;
            return NovAtel(42, p, 2000, 345600000);
        }

        /// <summary>SATVIS (48): records of PRN, elevation and azimuth.</summary>
        public static byte[] Satvis(params double[] prnElevAz)
        {
            // Three values per satellite; with 9 values n is 3 and the payload is 12 + 120 = 132
            // bytes, and a leftover value is dropped by the integer division. Each 40-byte record
            // holds the PRN at +0, the elevation double at +8 and the azimuth double at +16.
            int n = prnElevAz.Length / 3;
            byte[] p = new byte[12 + 40 * n];
            BitConverter.GetBytes(1).CopyTo(p, 0);
            BitConverter.GetBytes(1).CopyTo(p, 4);
            BitConverter.GetBytes(n).CopyTo(p, 8);
            for (int i = 0; i < n; i++)
            {
                BitConverter.GetBytes((ushort)prnElevAz[3 * i]).CopyTo(p, 12 + 40 * i);
                BitConverter.GetBytes(prnElevAz[3 * i + 1]).CopyTo(p, 12 + 40 * i + 8);
                BitConverter.GetBytes(prnElevAz[3 * i + 2]).CopyTo(p, 12 + 40 * i + 16);
            }
            return NovAtel(48, p, 2000, 345600000);
        }

        /// <summary>TRACKSTAT (83): records of PRN and C/No; a PRN repeated next is its L2 signal.</summary>
        public static byte[] Trackstat(params float[] prnCno)
        {
            // Two values per record: the count goes at byte 12, and each 40-byte record from byte
            // 16 has the PRN at +0 and the C/No float at +20.
            int n = prnCno.Length / 2;
            byte[] p = new byte[16 + 40 * n];
            BitConverter.GetBytes(n).CopyTo(p, 12);
            for (int i = 0; i < n; i++)
            {
                BitConverter.GetBytes((ushort)prnCno[2 * i]).CopyTo(p, 16 + 40 * i);
                BitConverter.GetBytes(prnCno[2 * i + 1]).CopyTo(p, 16 + 40 * i + 20);
            }
            return NovAtel(83, p, 2000, 345600000);
        }

        /// <summary>An NMEA sentence "$body*hh\r\n" with its XOR checksum.</summary>
        public static byte[] Nmea(string body)
        {
            byte sum = 0;
            // The XOR runs over the body only, without '$' and '*', and X2 prints it as two
            // upper-case hex digits.
            foreach (char c in body) sum ^= (byte)c;
            return Encoding.ASCII.GetBytes("$" + body + "*" + sum.ToString("X2") + "\r\n");
        }

        public static List<byte> Join(params byte[][] parts)
        {
            List<byte> buf = new List<byte>();
            foreach (byte[] b in parts) buf.AddRange(b);
            return buf;
        }
    }
}
