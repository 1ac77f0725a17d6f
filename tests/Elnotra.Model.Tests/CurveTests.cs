/*
 * Tests pin down FeatPointList and its relatives. They cover the bar-separated curve text,
 * interpolation, arc length and position along it, point-in-polygon rays, nearest and extreme
 * points, moving and copying points, bounding boxes, and named points. Helpers build a curve from
 * text and compare points to nine places. A third helper reruns asserts under a comma-decimal
 * culture to show the text forms do not follow the thread culture. Each test builds its own
 * curves, so no state is shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Elnotra.Common;
using Xunit;

namespace Elnotra.Model.Tests
{
    /// <summary>
    /// Jobs 1 to 8: curves of points, their text forms, geometry, edits and named points.
    /// </summary>
    public class CurveTests
    {
        private static FeatPointList Curve(string text)
        {
            return new FeatPointList(text);
        }

        /// <summary>
        /// Runs the action under de-DE, whose decimal separator is a comma, then restores the
        /// culture.
        /// </summary>
        internal static void UnderDecimalComma(Action action)
        {
            // The current culture is saved before the switch and restored in finally, so a failing
            // assert does not leave later tests running under de-DE.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        /// <summary>
        /// Nine decimal places absorb floating-point error from lengths and interpolation.
        /// </summary>
        private static void AssertPoint(double x, double y, FeatPoint pt)
        {
            Assert.Equal(x, pt.X, 9);
            Assert.Equal(y, pt.Y, 9);
        }

        // Job 1
        [Fact]
        public void CurveText_ReadsAndWritesPointsAndListsOfCurves()
        {
            // Curve text is a count, then one x,y pair per bar-separated segment. The instance
            // writer, the static writer and FeatPointsConver all reproduce it exactly.
            FeatPointList curve = Curve("3|0,0|1.5,2|3,4");
            Assert.Equal(3, curve.Count);
            AssertPoint(1.5, 2, curve[1]);
            Assert.Equal("3|0,0|1.5,2|3,4", curve.ToDsString());
            Assert.Equal("3|0,0|1.5,2|3,4", FeatPointList.ToDsString(new List<FeatPoint>(curve)));
            Assert.Equal(3, FeatPointList.ToParameter("3|0,0|1.5,2|3,4").Count);
            Assert.Equal(2, FeatPointList.ToBaseList("2|0,0|1,1").Count);
            Assert.Equal("2|0,0|5,5", FeatPointsConver.ToDsString(FeatPointsConver.ToParameter("2|0,0|5,5")));
            // A list of curves writes a leading count of curves, then each curve's text, all
            // joined with '$'.
            var lists = new List<List<FeatPoint>> { Curve("1|0,0"), Curve("1|5,5") };
            Assert.Equal("2$1|0,0$1|5,5", FeatPointssConver.ToDsString(lists));
            UnderDecimalComma(() => Assert.Equal("3|0,0|1.5,2|3,4", Curve("3|0,0|1.5,2|3,4").ToDsString()));
        }

        [Fact]
        public void CurveText_WithoutBarIsOnePointInItsOwnForm()
        {
            // Text with no bar is one point's own "x,y". A single field gives null from
            // FeatPoint.ToParameter and an empty curve, and a non-number throws FormatException.
            AssertPoint(1.5, 2, Curve("1.5,2").Single());
            AssertPoint(-3, 4, FeatPoint.ToParameter("-3,4"));
            Assert.Null(FeatPoint.ToParameter("5"));
            Assert.Null(FeatPoint.ToParameter(""));
            Assert.Empty(Curve("5"));
            Assert.Throws<FormatException>(() => FeatPoint.ToParameter("a,1"));
        }

        [Fact]
        public void CurveText_EmptyTextAndTooFewPoints()
        {
            // Empty text gives an empty list from the constructor but null from the static
            // parsers. An empty list writes as empty text.
            Assert.Empty(Curve(""));
            Assert.Null(FeatPointList.ToParameter(null));
            Assert.Null(FeatPointList.ToBaseList(""));
            Assert.Equal("", new FeatPointList().ToDsString());
            // FeatPointsConver needs two points at least, unlike the FeatPointList constructor.
            Assert.Null(FeatPointsConver.ToParameter("1|0,0"));
            Assert.Single(Curve("1|0,0"));
            // Null or empty inputs write as empty text.
            Assert.Equal("", FeatPointsConver.ToDsString(null));
            Assert.Equal("", FeatPointssConver.ToDsString(new List<List<FeatPoint>>()));
        }

        // Job 2
        [Fact]
        public void GetInterPointY_InterpolatesOnTheSegmentThatSpansX()
        {
            // On (0,0)-(10,20) at x = 5: 0 + (20 - 0) × (5 - 0) / (10 - 0) = 10.
            Assert.Equal(10, Curve("2|0,0|10,20").GetInterPointY(5).Single());
        }

        [Fact]
        public void GetInterPointY_EveryCrossingNearVerticalAndOutside()
        {
            // A curve that doubles back meets x = 5 on both segments, giving one Y per crossing in
            // point order: 5, then 15.
            Assert.Equal(new[] { 5.0, 15.0 }, Curve("3|0,0|10,10|0,20").GetInterPointY(5));
            // A shared vertex belongs to both of its segments.
            Assert.Equal(new[] { 10.0, 10.0 }, Curve("3|0,0|10,10|20,0").GetInterPointY(10));
            // A segment narrower than 0.01 in X gives the mean of its ends.
            Assert.Equal(5, Curve("2|5,0|5.005,10").GetInterPointY(5.001).Single(), 9);
            // An X outside every segment gives an empty list, while an empty curve gives null, so
            // callers must check both.
            Assert.Empty(Curve("2|0,0|10,20").GetInterPointY(11));
            Assert.Null(new FeatPointList().GetInterPointY(1));
        }

        // Job 3
        [Fact]
        public void Length_OfTheWholeCurveAndOfItsFirstPoints()
        {
            // Segments (0,0)-(3,4) of length 5 and (3,4)-(3,10) of length 6 total 11.
            // TotalLength(2) sums only the first two points' segment, and a count past the end
            // gives the whole length.
            FeatPointList curve = Curve("3|0,0|3,4|3,10");
            Assert.Equal(11, curve.TotalLength(), 9);
            Assert.Equal(5, curve.TotalLength(2), 9);
            Assert.Equal(11, curve.TotalLength(10), 9);
            Assert.Equal(11, FeatPointList.CalcToltalLength(curve), 9);
            // An empty curve has length 0.
            Assert.Equal(0, new FeatPointList().TotalLength());
        }

        [Fact]
        public void GetPosiByLength_InsideAtTheEndAndPastTheEnd()
        {
            FeatPointList curve = Curve("3|0,0|3,4|3,10");
            // Arc length 2.5 is halfway along the first 5-long segment, giving (1.5, 2). Length 8
            // is 3 into the second segment, giving (3, 7). Exactly 11 gives the last point,
            // anything past it gives null, and 0 gives the first point.
            AssertPoint(1.5, 2, curve.GetPosiByLength(2.5));
            AssertPoint(3, 7, curve.GetPosiByLength(8));
            AssertPoint(3, 10, curve.GetPosiByLength(11));
            Assert.Null(curve.GetPosiByLength(12));
            AssertPoint(0, 0, curve.GetPosiByLength(0));
            Assert.Null(new FeatPointList().GetPosiByLength(0));
        }

        // Job 4
        [Fact]
        public void IsInPolygon_InsideAndOutsideASquare()
        {
            FeatPointList square = Curve("4|0,0|10,0|10,10|0,10");
            Assert.True(square.IsInPolygon(new FeatPoint(5, 5)));
            Assert.False(square.IsInPolygon(new FeatPoint(15, 5)));
        }

        [Fact]
        public void IsInPolygon_RaysToEitherSideClosedOrOpen()
        {
            // From the square's centre both ray directions report inside, and points outside on
            // the ray's side report outside.
            FeatPointList square = Curve("4|0,0|10,0|10,10|0,10");
            var inside = new FeatPoint(5, 5);
            Assert.True(square.IsInPolygonLeft(inside));
            Assert.True(square.IsInPolygonRight(inside));
            Assert.False(square.IsInPolygonLeft(new FeatPoint(-5, 5)));
            Assert.False(square.IsInPolygonRight(new FeatPoint(15, 5)));
            // Open: the edge from the last point back to the first, x = 0, is left out, so the ray
            // toward -X meets nothing while the ray toward +X still meets x = 10.
            Assert.True(square.IsInPolygonLeft(inside, false));
            Assert.False(square.IsInPolygonRight(inside, false));
            // An empty curve never contains a point.
            Assert.False(new FeatPointList().IsInPolygon(inside, false));
        }

        [Fact]
        public void IsIntersect_SlopedAndHorizontalSegments()
        {
            // At y = 1 the diagonal (0,0)-(4,4) sits at x = 1. The Left test accepts a point at x
            // = 0 and rejects one at x = 2, which the Right test accepts.
            Assert.True(FeatPointList.IsIntersectLeft(0, 1, 0, 0, 4, 4));
            Assert.False(FeatPointList.IsIntersectLeft(2, 1, 0, 0, 4, 4));
            Assert.True(FeatPointList.IsIntersectRight(2, 1, 0, 0, 4, 4));
            // The upper end is left out, so a vertex shared by two edges counts once.
            Assert.False(FeatPointList.IsIntersectLeft(0, 4, 0, 0, 4, 4));
            // A horizontal edge at y = 5 from x 2 to 8 counts for points at that height on either
            // side, while a point at height 6 misses it.
            Assert.True(FeatPointList.IsIntersectLeft(new FeatPoint(0, 5), new FeatPoint(2, 5), new FeatPoint(8, 5)));
            Assert.True(FeatPointList.IsIntersectRight(new FeatPoint(10, 5), new FeatPoint(2, 5), new FeatPoint(8, 5)));
            Assert.False(FeatPointList.IsIntersectLeft(0, 6, 2, 5, 8, 5));
        }

        // Job 5
        [Fact]
        public void NearestAndExtremePoints()
        {
            // ClosestPoint returns the index of the nearest vertex and its distance: (2.2, 8) to
            // (2, 9) is sqrt(0.04 + 1). With a radius of 0.5, (4, 1.2) finds (4, 1), but (4, 2) is
            // 1 away and gives -1.
            FeatPointList curve = Curve("4|0,5|2,9|4,1|6,9");
            double dis;
            Assert.Equal(1, curve.ClosestPoint(new FeatPoint(2.2, 8), out dis));
            Assert.Equal(Math.Sqrt(1.04), dis, 9);
            Assert.Equal(2, curve.ClosestPoint(new FeatPoint(4, 1.2), 0.5));
            Assert.Equal(-1, curve.ClosestPoint(new FeatPoint(4, 2), 0.5));
            // GetClosestPointX compares X only: 4.4 is nearest x = 4, at index 2.
            AssertPoint(4, 1, FeatPointList.GetClosestPointX(curve, 4.4));
            Assert.Equal(2, FeatPointList.GetClosestPointX_Index(curve, 4.4));
            // Ties keep the first point.
            AssertPoint(2, 9, curve.GetPointOfMaxY());
            AssertPoint(2, 9, FeatPointList.GetPointOfMaxY(curve));
            // The lowest Y is (4, 1), at index 2.
            AssertPoint(4, 1, curve.GetPointOfMinY());
            Assert.Equal(2, curve.GetPointIndexOfMinY());
            // IndexOfX matches 6.00001 to X 6 within a small tolerance and returns -1 for 7.
            Assert.Equal(3, curve.IndexOfX(6.00001));
            Assert.Equal(-1, curve.IndexOfX(7));
        }

        [Fact]
        public void NearestAndExtremePoints_OfEmptyAndSinglePointCurves()
        {
            // Null or empty input gives null points and -1 from GetClosestPointX_Index.
            // GetPointIndexOfMinY returns 0 for an empty curve, so check Count before using that
            // index.
            var empty = new FeatPointList();
            Assert.Null(FeatPointList.GetClosestPointX(null, 1));
            Assert.Equal(-1, FeatPointList.GetClosestPointX_Index(empty, 1));
            Assert.Null(empty.GetPointOfMaxY());
            Assert.Null(FeatPointList.GetPointOfMaxY(null));
            Assert.Null(empty.GetPointOfMinY());
            Assert.Equal(0, empty.GetPointIndexOfMinY());
            // A single point is its own minimum.
            AssertPoint(1, 2, Curve("1|1,2").GetPointOfMinY());
        }

        // Job 6
        [Fact]
        public void Move_ShiftsAPointAndClampsToTheEnds()
        {
            // Move shifts a point by a signed number of places and returns its new index: index 0
            // moved 2 lands at 2, giving X 1, 2, 0, 3. Moves past either end stop at the end, and
            // a start index past the end returns -1.
            FeatPointList curve = Curve("4|0,0|1,0|2,0|3,0");
            Assert.Equal(2, curve.Move(0, 2));
            Assert.Equal(new[] { 1.0, 2, 0, 3 }, curve.Select(p => p.X));
            Assert.Equal(3, curve.Move(1, 10));
            Assert.Equal(0, curve.Move(3, -10));
            Assert.Equal(new[] { 2.0, 1, 0, 3 }, curve.Select(p => p.X));
            Assert.Equal(-1, curve.Move(4, 1));
        }

        [Fact]
        public void CopiesAreDeep_AndKeepTheTypeOfEachPoint()
        {
            // Clone, both list constructors, the single-point constructor and ICloneable all make
            // new point objects, so edits to a copy leave the source alone.
            FeatPointList source = Curve("2|0,0|1,1");
            FeatPointList copy = source.Clone();
            copy[0].X = 9;
            Assert.Equal(0, source[0].X);
            Assert.Equal(0, new FeatPointList((IEnumerable<FeatPoint>)source)[0].X);
            Assert.NotSame(source[1], new FeatPointList(new List<FeatPoint>(source))[1]);
            Assert.NotSame(source[1], new FeatPointList(source[1])[0]);
            Assert.NotSame(source[1], ((FeatPointList)((ICloneable)source).Clone())[1]);

            // Points are copied with their own type, so a FeatPointString stays one and keeps its
            // name.
            var named = new FeatPointString("P", 1, 2);
            var list = new FeatPointList(named);
            Assert.Equal("P", Assert.IsType<FeatPointString>(list[0]).StringValue);

            // ResetCurve copies values rather than sharing points: a later change to the source
            // leaves the copy's Y at 1.
            copy.ResetCurve(source);
            source[1].Y = 7;
            Assert.Equal(1, copy[1].Y);
            Assert.Equal(2, copy.Count);
        }

        [Fact]
        public void IsEqualValueX_ComparesCountAndEveryX()
        {
            // Null counts as empty. Counts must agree, and each X must match within a tolerance
            // that accepts 0.0005 and rejects 0.01. Y is ignored.
            Assert.True(FeatPointList.IsEqualValueX(null, new List<FeatPoint>()));
            Assert.False(FeatPointList.IsEqualValueX(null, Curve("1|0,0")));
            Assert.False(FeatPointList.IsEqualValueX(Curve("1|0,0"), null));
            Assert.False(FeatPointList.IsEqualValueX(Curve("1|0,0"), Curve("2|0,0|1,1")));
            Assert.True(FeatPointList.IsEqualValueX(Curve("2|0,0|1,1"), Curve("2|0.0005,5|1,9")));
            Assert.False(FeatPointList.IsEqualValueX(Curve("2|0,0|1,1"), Curve("2|0,0|1.01,1")));
        }

        // Job 7
        [Fact]
        public void Boundary_OfACurveAndItsText()
        {
            // Box text is "V1" followed by MinX, MaxX, MinY and MaxY; these points span X 0 to 6
            // and Y -1 to 9.
            Boundary box = Curve("3|0,5|6,-1|2,9").BuildBoundary();
            Assert.Equal("V1,0,6,-1,9", box.ToDsString());
            Boundary read = new Boundary("V1,0,6,-1,9");
            Assert.Equal(new[] { 0.0, 6, -1, 9 }, new[] { read.MinX, read.MaxX, read.MinY, read.MaxY });
            Assert.Equal(9, Boundary.ToParameter("V1,0,6,-1,9").MaxY);
            // The box text keeps a dot under a comma-decimal culture.
            UnderDecimalComma(() => Assert.Equal("V1,0.5,6,-1,9", new Boundary("V1,0.5,6,-1,9").ToDsString()));
        }

        [Fact]
        public void Boundary_ShortTextAndEmptyCurve()
        {
            // Short or empty text gives null from ToParameter, while the constructor leaves every
            // bound at 0. A non-number field throws, and an empty curve throws
            // InvalidOperationException.
            Assert.Null(Boundary.ToParameter("V1,1,2"));
            Assert.Null(Boundary.ToParameter(""));
            Assert.Equal("V1,0,0,0,0", new Boundary("V1,1,2").ToDsString());
            Assert.Throws<FormatException>(() => new Boundary("V1,a,2,3,4"));
            Assert.Throws<InvalidOperationException>(() => new FeatPointList().BuildBoundary());
        }

        // Job 8
        [Fact]
        public void NamedPoints_TextDisplayEqualityAndCopy()
        {
            // Each named-point segment puts the name before x,y. The text round-trips and reads
            // with a dot under de-DE.
            var list = new FeatPointStringList("2|inlet,1,2|outlet,3.5,4");
            Assert.Equal("outlet", list[1].StringValue);
            Assert.Equal(3.5, list[1].X);
            Assert.Equal("2|inlet,1,2|outlet,3.5,4", list.ToDsString());
            Assert.Equal(2, FeatPointStringList.ToParameter("2|inlet,1,2|outlet,3.5,4").Count);
            UnderDecimalComma(() => Assert.Equal("2|inlet,1,2|outlet,3.5,4", new FeatPointStringList("2|inlet,1,2|outlet,3.5,4").ToDsString()));

            // Plain ToString shows the name with X: and Y:. One format string applies to both
            // coordinates, and two formats apply to X and Y separately.
            Assert.Equal("inlet X:1,Y:2", list[0].ToString());
            Assert.Equal("( inlet,1.0, 2.0 )", list[0].ToString("0.0"));
            Assert.Equal("( inlet,1, 2.00 )", list[0].ToString("0", "0.00"));
            // Equality looks at X and Y, not at the name.
            Assert.Equal(new FeatPointString("other", 1, 2), list[0]);
            Assert.NotEqual(new FeatPointString("inlet", 1, 3), list[0]);
            // A plain FeatPoint with the same X and Y is not equal. The hash follows equality, so
            // a set keeps one of two same-coordinate named points.
            Assert.False(list[0].Equals(new FeatPoint(1, 2)));
            Assert.Single(new HashSet<FeatPointString> { list[0], new FeatPointString("other", 1, 2) });

            // The copy constructor keeps the name, Clone gives an independent point, and a name
            // plus a FeatPoint builds a named point.
            var copy = new FeatPointString(list[0]);
            Assert.Equal("inlet", copy.StringValue);
            FeatPointString clone = list[0].Clone();
            clone.X = 5;
            Assert.Equal(1, list[0].X);
            Assert.Equal("P", new FeatPointString("P", new FeatPoint(3, 4)).StringValue);
        }

        [Fact]
        public void NamedPoints_EmptyText()
        {
            Assert.Empty(new FeatPointStringList(""));
            Assert.Null(FeatPointStringList.ToParameter(null));
            Assert.Equal("", FeatPointStringList.ToDsString(new FeatPointStringList()));
        }

        [Fact]
        public void NamedPoints_BinarySerializationRoundTrip()
        {
            // A named point and a plain point round-trip through BinaryFormatter in order, keeping
            // their runtime types and the name.
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, new FeatPointString("duty", 12.5, -3));
                formatter.Serialize(stream, new FeatPoint(1, 2));
                stream.Position = 0;
                var named = Assert.IsType<FeatPointString>(formatter.Deserialize(stream));
                Assert.Equal("duty", named.StringValue);
                AssertPoint(12.5, -3, named);
                AssertPoint(1, 2, Assert.IsType<FeatPoint>(formatter.Deserialize(stream)));
            }
        }
    }
}
