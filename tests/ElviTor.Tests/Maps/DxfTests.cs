/*
 * Writes a small ASCII DXF to a temporary file and reads it with the DXF class. The tests check
 * its layers, bounding box, tap picking, drawing, hiding by a negative layer colour and refusal of
 * a binary file. The expected values show the axes swapped on reading: CAD Y becomes x and CAD X
 * becomes y. So the ROAD line from CAD (500, 1000) to (600, 1000) comes back as x 1000, with y
 * running from 500 to 600.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using AutoDXF;
using QUADATIA.Data;
using Xunit;

namespace ElviTor.Tests.Maps
{
    public class DxfTests
    {
        // CAD X (10) is east and CAD Y (20) is north.
        private const string Sample =
            "999\r\nsample\r\n0\r\nSECTION\r\n2\r\nHEADER\r\n9\r\n$ACADVER\r\n1\r\nAC1015\r\n0\r\nENDSEC\r\n" +
            "0\r\nSECTION\r\n2\r\nTABLES\r\n0\r\nTABLE\r\n2\r\nLAYER\r\n70\r\n2\r\n" +
            "0\r\nLAYER\r\n2\r\nROAD\r\n70\r\n0\r\n62\r\n1\r\n6\r\nCONTINUOUS\r\n" +
            "0\r\nLAYER\r\n2\r\nOFF\r\n70\r\n0\r\n62\r\n-3\r\n6\r\nCONTINUOUS\r\n0\r\nENDTAB\r\n0\r\nENDSEC\r\n" +
            "0\r\nSECTION\r\n2\r\nENTITIES\r\n" +
            "0\r\nPOINT\r\n8\r\nPTS\r\n10\r\n520.0\r\n20\r\n1010.0\r\n30\r\n12.5\r\n" +
            "0\r\nLINE\r\n8\r\nROAD\r\n10\r\n500.0\r\n20\r\n1000.0\r\n30\r\n0.0\r\n11\r\n600.0\r\n21\r\n1000.0\r\n31\r\n0.0\r\n" +
            "0\r\nLINE\r\n8\r\nOFF\r\n10\r\n500.0\r\n20\r\n1004.0\r\n11\r\n600.0\r\n21\r\n1004.0\r\n" +
            "0\r\nPOLYLINE\r\n8\r\nROAD\r\n66\r\n1\r\n70\r\n1\r\n" +
            "0\r\nVERTEX\r\n8\r\nROAD\r\n10\r\n500.0\r\n20\r\n1050.0\r\n30\r\n3.0\r\n" +
            "0\r\nVERTEX\r\n8\r\nROAD\r\n10\r\n600.0\r\n20\r\n1050.0\r\n30\r\n4.0\r\n" +
            "0\r\nVERTEX\r\n8\r\nROAD\r\n10\r\n600.0\r\n20\r\n1060.0\r\n30\r\n5.0\r\n0\r\nSEQEND\r\n8\r\nROAD\r\n" +
            "0\r\nLWPOLYLINE\r\n8\r\nROAD\r\n90\r\n2\r\n70\r\n0\r\n38\r\n7.5\r\n10\r\n480.0\r\n20\r\n1100.0\r\n10\r\n550.0\r\n20\r\n1120.0\r\n" +
            "0\r\nENDSEC\r\n0\r\nEOF\r\n";

        /// <summary>
        /// A fresh file name per call keeps tests from clashing. The file is deleted straight after
        /// Read, so everything checked later comes from what Read took in.
        /// </summary>
        private static DXF ReadSample()
        {
            string path = Path.Combine(Path.GetTempPath(), "maps" + Guid.NewGuid().ToString("N") + ".dxf");
            File.WriteAllText(path, Sample);
            DXF dxf = new DXF();
            dxf.Read(path);
            File.Delete(path);
            return dxf;
        }

        /// <summary>
        /// The draw test expects x 1000 on screen row 160 and x 1004 on row 156, so with Scale 1 a
        /// larger x is drawn higher up.
        /// </summary>
        private static ScreenPointConvertor View()
        {
            // 1 pixel per metre, centred on the line.
            return new ScreenPointConvertor(240, 320) { CenterX = 1000, CenterY = 550, Scale = 1 };
        }

        [Fact]
        public void ReadsLayersAndEntitiesInSurveyAxesAndPicksTheLineNearATap()
        {
            DXF dxf = ReadSample();
            // A successful Read sets fPath; a failed one leaves it null, as the last test checks.
            Assert.NotNull(dxf.fPath);

            List<Layer> layers = dxf.ListLayer();
            // Layers come in layer-table order, followed by PTS, which only an entity names.
            Assert.Equal(new[] { "ROAD", "OFF", "PTS" }, layers.ConvertAll(l => l.name).ToArray());
            Assert.True(layers[0].IsLayerVisible);
            // OFF carries colour -3 in the layer table, and a negative colour marks a layer
            // hidden.
            Assert.False(layers[1].IsLayerVisible);

            // x spans CAD Y from 1000 (the ROAD line) to 1120 (the LWPOLYLINE's end), and y spans
            // CAD X from 480 to 600.
            Assert.Equal(1000, dxf.Boundbox.Xmin);
            Assert.Equal(1120, dxf.Boundbox.Xmax);
            Assert.Equal(480, dxf.Boundbox.Ymin);
            Assert.Equal(600, dxf.Boundbox.Ymax);

            ScreenPointConvertor view = View();
            // The window decides what a tap reaches: the first tap finds the ROAD line, while at x
            // 1020 that line lies 20 m off and nothing else is within reach.
            dxf.PickWindowLen = 7;
            // 3 m north of the ROAD line; the hidden OFF line lies 1 m from the tap.
            Line line = dxf.PickLine(1003, 550, view);
            Assert.Equal(1000, line.x1);
            Assert.Equal(500, line.y1);
            Assert.Equal(1000, line.x2);
            Assert.Equal(600, line.y2);
            Assert.Null(dxf.PickLine(1020, 550, view));

            // The point at (1010, 520) lies 1 m from the tap on each axis, and its CAD height
            // comes back as z.
            AutoDXF.Point point = dxf.PickPoint(1011, 521, view);
            Assert.Equal(1010, point.x);
            Assert.Equal(520, point.y);
            Assert.Equal(12.5, point.z);

            // The closing edge of the closed POLYLINE runs from (1060, 600) back to (1050, 500).
            AutoDXF.Polyline polyline = dxf.PickPolyLine(1058, 580, view);
            // Closing the polyline adds no vertex: its three VERTEX records come back in order,
            // the first at CAD Y 1050 and the second with height 4.
            Assert.Equal(3, polyline.vertices.Count);
            Assert.Equal(1050, polyline.vertices[0].x);
            Assert.Equal(4, polyline.vertices[1].z);

            // The tap lies halfway along the LWPOLYLINE's edge from (1100, 480) to (1120, 550),
            // and the entity's elevation of 7.5 comes back as the second vertex's z.
            LwPolyline lw = dxf.PickLwPolyline(1110, 515, view);
            Assert.Equal(1100, lw.vertices[0].x);
            Assert.Equal(480, lw.vertices[0].y);
            Assert.Equal(7.5, lw.vertices[1].z);
        }

        [Fact]
        public void DrawPaintsVisibleLayersWhereTheViewPutsThem()
        {
            DXF dxf = ReadSample();
            using (Bitmap bitmap = new Bitmap(240, 320))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Pen pen = new Pen(Color.Black, 3))
            using (Brush brush = new SolidBrush(Color.Black))
            using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
            {
                g.Clear(Color.White);
                // The ROAD line (x 1000) lies on screen row 160; the hidden OFF line (x 1004) on row 156.
                dxf.Draw(g, pen, brush, font, View());
                // Column 120 is the middle of the screen, where the 3 pixel pen darkens row 160;
                // row 156 stays white because the OFF layer is not drawn.
                Assert.True(bitmap.GetPixel(120, 160).R < 128);
                Assert.True(bitmap.GetPixel(120, 156).R > 128);
            }
        }

        [Fact]
        public void LayerTurnedOffByItsColourSignIsNotPicked()
        {
            DXF dxf = ReadSample();
            dxf.PickWindowLen = 7;
            Layer road = dxf.ListLayer()[0];
            // Zero minus the absolute value makes the colour negative whatever its sign, and Abs
            // turns it positive again; the same tap finds nothing while ROAD is hidden.
            road.color = 0 - Math.Abs(road.color);
            Assert.Null(dxf.PickLine(1003, 550, View()));
            road.color = Math.Abs(road.color);
            Assert.NotNull(dxf.PickLine(1003, 550, View()));
        }

        [Fact]
        public void FileThatIsNoAsciiDxfThrowsNotSupported()
        {
            string path = Path.Combine(Path.GetTempPath(), "maps" + Guid.NewGuid().ToString("N") + ".dxf");
            // The text starts with the binary DXF sentinel, which Read must refuse with
            // NotSupportedException while leaving fPath unset.
            File.WriteAllText(path, "AutoCAD Binary DXF\r\n\u001a\0");
            DXF dxf = new DXF();
            Assert.Throws<NotSupportedException>(() => dxf.Read(path));
            Assert.Null(dxf.fPath);
            File.Delete(path);
        }
    }
}
