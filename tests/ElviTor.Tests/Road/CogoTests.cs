/*
 * Checks the coordinate-geometry helpers: line crossing, intersection by two distances, and
 * angle-side-angle triangle solving. It also covers the virtual intersection point of two
 * tangents, clipping a guide line to a view, point-in-polygon with polyline clipping, and
 * cross-section export read back from a temporary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CoordinateGeometry;
using QUADATIA.QuadatiaMath;
using Xunit;

namespace ElviTor.Tests.Road
{
    public class CogoTests
    {
        [Fact]
        public void LineIntersectionAndParallelLines()
        {
            MyPoint p = new MyPoint(0, 0);
            // The diagonals of the square (0,0)–(10,10) cross at its middle.
            Assert.True(Geometry.LineIntersect(new MyLine(0, 0, 10, 10), new MyLine(0, 10, 10, 0), ref p));
            Assert.Equal(5, p.X, 9);
            Assert.Equal(5, p.Y, 9);
            // y = x and y = x + 1 are parallel, so there is no point and the call returns false.
            Assert.False(Geometry.LineIntersect(new MyLine(0, 0, 10, 10), new MyLine(0, 1, 10, 11), ref p));
        }

        // A to B runs north; the crossing on its left lies west.
        [Fact]
        public void DistanceAndAngleIntersection()
        {
            double x, y;
            // The arguments are A, B and the distance from each. √50 from both ends of a 10 m base
            // puts the point 5 along the base and 5 off it.
            Intersection.GetIntersection(0, 0, 10, 0, Math.Sqrt(50), Math.Sqrt(50), out x, out y);
            Assert.Equal(5, x, 9);
            Assert.Equal(-5, y, 9);
            Triangle triangle = new Triangle();
            // Angles π/2 and π/4 on a 10 m side make an isosceles right triangle with legs 10 and
            // hypotenuse 10√2. Fed back as distances, they put the crossing 10 m west of A, square
            // to AB.
            triangle.AngleSideAngle(Math.PI / 2, 10, Math.PI / 4);
            Intersection.GetIntersection(0, 0, 10, 0, triangle.c, triangle.b, out x, out y);
            Assert.Equal(0, x, 9);
            Assert.Equal(-10, y, 9);
        }

        [Fact]
        public void VirtualIntersectionPointAndParallelTangents()
        {
            MyPoint jd2 = new MyPoint();
            double ab = 0, ap = 0, bp = 0, turnAngleA = 0, turnAngleB = 0, pe2 = 0, pe = 0;
            int turnA = 0, turnB = 0;
            // The tangent through (0,0) and (100,0) and the tangent through (200,50) and (200,200)
            // meet at (200,0). ab is the 100 by 50 chord between the inner points, and ap and bp
            // are those points' distances to the corner.
            XuJiaoGraphic.Solve(new MyPoint(0, 0), new MyPoint(100, 0), new MyPoint(200, 50), new MyPoint(200, 200), ref jd2, ref ab, ref ap, ref bp, ref turnAngleA, ref turnAngleB, ref turnA, ref turnB, ref pe2, ref pe);
            Assert.Equal(200, jd2.X, 9);
            Assert.Equal(0, jd2.Y, 9);
            Assert.Equal(Math.Sqrt(12500), ab, 9);
            Assert.Equal(100, ap, 9);
            Assert.Equal(50, bp, 9);
            // The turn at the first inner point is the angle between its tangent and the chord,
            // atan2(50, 100).
            Assert.Equal(Math.Atan2(50, 100), turnAngleA, 9);
            Assert.Equal(-1, turnA);
            Assert.Equal(89.442719, pe, 6);
            Assert.Equal(44.721360, pe2, 6);
            // Both tangents run along X, so they never meet and Solve throws.
            Assert.ThrowsAny<Exception>(() => XuJiaoGraphic.Solve(new MyPoint(0, 0), new MyPoint(100, 0), new MyPoint(200, 50), new MyPoint(300, 50), ref jd2, ref ab, ref ap, ref bp, ref turnAngleA, ref turnAngleB, ref turnA, ref turnB, ref pe2, ref pe));
        }

        [Fact]
        public void GuideLineClippedToTheView()
        {
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            // The line at 5 crosses the 0–10 view, so the call returns 1 with the ends cut to X 0
            // and 10. At 15 it misses and returns 0.
            Assert.Equal(1, PowerLine.GetP1P2(-10, 5, 20, 5, 0, 0, 10, 10, ref x1, ref y1, ref x2, ref y2));
            Assert.Equal(0, x1, 9);
            Assert.Equal(10, x2, 9);
            Assert.Equal(0, PowerLine.GetP1P2(-10, 15, 20, 15, 0, 0, 10, 10, ref x1, ref y1, ref x2, ref y2));
        }

        [Fact]
        public void WorkAreaContainsAndClips()
        {
            List<XCoord> square = new List<XCoord> { new XCoord(0, 0), new XCoord(10, 0), new XCoord(10, 10), new XCoord(0, 10) };
            // 1 means inside, 0 on an edge and −1 outside.
            Assert.Equal(1, XCoord.PtInPolygon(new XCoord(5, 5), square));
            Assert.Equal(0, XCoord.PtInPolygon(new XCoord(10, 5), square));
            Assert.Equal(-1, XCoord.PtInPolygon(new XCoord(11, 5), square));
            // The ring is closed by repeating the first point, then clipped against the box from
            // (5, −5) to (20, 5). Every kept vertex must fall in the overlap, X 5–10 and Y 0–5.
            square.Add(square[0]);
            List<XCoord> cut = XCoord.CutPart(square, new EdgeBox(0, 0, 10, 10), new EdgeBox(5, -5, 20, 5), ShapeType.PolyLine);
            foreach (XCoord p in cut)
            {
                Assert.InRange(p.X, 5, 10);
                Assert.InRange(p.Y, 0, 5);
            }
            Assert.Equal(cut[0].X, cut[cut.Count - 1].X);
        }

        [Fact]
        public void CrossSectionExportReadsBack()
        {
            CrossSectionSOne section = new CrossSectionSOne { Station = "120", H = 100 };
            foreach (double[] n in new[] { new[] { 3, 99.5 }, new[] { -5.0, 101 }, new[] { 0.0, 100 }, new[] { -2, 100.4 } })
            {
                section.RawData.Add(new CrossSectionNode { Name = "P" + n[0], D = n[0], H = n[1] });
            }
            CrossSection cs = new CrossSection();
            cs.ListData.Add(section);
            cs.CalculateWithDKnown();
            string path = Path.GetTempFileName();
            // Format 0 writes the station, then the left side, then the right, as pairs of
            // distance and height step from the node before, starting at the centre height of 100.
            // Left −2 gives 2 0.4 and −5 then gives 3 0.6; right 3 gives 3 −0.5.
            Assert.True(cs.Save2File(path, 0));
            string[] lines = File.ReadAllLines(path);
            Assert.Equal("120", lines[0]);
            Assert.Equal(new[] { 2, 0.4, 3, 0.6 }, Array.ConvertAll(lines[1].Split(' '), double.Parse));
            Assert.Equal(new[] { 3, -0.5 }, Array.ConvertAll(lines[2].Split(' '), double.Parse));
            Assert.True(cs.Save2File(path, 1));
            // Format 1 writes a BEGIN line with the station, then every node sorted by offset,
            // with offset and height to three decimals. The nodes were added as 3, −5, 0, −2.
            Assert.Equal(new[] { "BEGIN,120:1", "-5.000,101.000", "-2.000,100.400", "0.000,100.000", "3.000,99.500" }, File.ReadAllLines(path));
        }
    }
}
