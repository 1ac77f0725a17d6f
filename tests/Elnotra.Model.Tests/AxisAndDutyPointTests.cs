/*
 * Tests pin down how chart axes map values and how pump duty points (GroupPoint, GroupParaPoint
 * and GroupPointList) read and write text, round, sort and match. Each test builds small inputs by
 * hand and asserts exact results, so the expected numbers record the rules. An axis calcer sends X
 * and Y through separate axes. A duty point's text holds an ID, then Q, H, E, P and an optional
 * NPSH. Each comparer picks one field to sort or match on. No test shares state with another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elnotra.Common;
using Xunit;

namespace Elnotra.Model.Tests
{
    /// <summary>
    /// Job 9, chart axes, and job 10, pump duty points.
    /// </summary>
    public class AxisAndDutyPointTests
    {
        // Job 9
        [Fact]
        public void AxisXyCalcer_ConvertsXAndYThroughTheirOwnAxes()
        {
            // X goes through a coefficient axis of 2 and Y through log10, so (3, 1000) becomes (6,
            // 3).
            var calcer = new AxisXyCalcer(new CoefficientAxis(2), new Log10Axis());
            FeatPoint chart = calcer.ToChart(new FeatPoint(3, 1000));
            Assert.Equal(6, chart.X);
            Assert.Equal(3, chart.Y, 9);
            // ToChartX and ToChartY each run one axis alone: 4 × 2 = 8 and log10(100) = 2.
            Assert.Equal(8, calcer.ToChartX(4));
            Assert.Equal(2, calcer.ToChartY(100), 9);
            // After SetCalcer with two identity axes, Y stays 1000, so the new pair replaces the
            // earlier one.
            calcer.SetCalcer(new ConstantAxis(), new ConstantAxis());
            Assert.Equal(1000, calcer.ToChart(new FeatPoint(3, 1000)).Y);
            // A calcer built without axes throws NullReferenceException on use, so it needs
            // SetCalcer or the two-axis constructor first.
            Assert.Throws<NullReferenceException>(() => new AxisXyCalcer().ToChartX(1));
        }

        [Fact]
        public void Axes_IdentityLog10AndBack()
        {
            // ConstantAxis is the identity in both directions, negative values included.
            var identity = new ConstantAxis();
            Assert.Equal(-2.5, identity.Calc(-2.5));
            Assert.Equal(-2.5, identity.RevCalc(-2.5));
            var log = new Log10Axis();
            Assert.Equal(2, log.Calc(100), 9);
            Assert.Equal(100, log.RevCalc(2), 9);
            // log10 of zero gives negative infinity rather than an exception, so a zero on a log
            // axis yields an infinite chart coordinate.
            Assert.Equal(double.NegativeInfinity, log.Calc(0));
        }

        [Fact]
        public void CoefficientAxis_SnapsResultsAboveEightAndIgnoresZero()
        {
            var axis = new CoefficientAxis(3.333);
            // 3 × 3.333 is 9.999, which this axis is expected to return as exactly 10.
            Assert.Equal(10, axis.Calc(3));
            Assert.Equal(3.333, axis.Calc(1), 9);
            // 1 × 3.333 ... 7.999 is under 8 and keeps its value.
            Assert.Equal(7.999 * 3.333, axis.Calc(7.999), 9);
            // RevCalc divides by the coefficient: 36.03 / 3 = 12.01 is expected back as 12, while
            // 6.03 / 3 keeps 2.01.
            Assert.Equal(12, new CoefficientAxis(3).RevCalc(36.03));
            Assert.Equal(2.01, new CoefficientAxis(3).RevCalc(6.03), 9);

            // A zero coefficient reads back as 1, so Calc passes values through; after
            // SetCoeff(4), Calc gives 5 × 4 = 20 and RevCalc gives 2 / 4 = 0.5.
            var zero = new CoefficientAxis(0);
            Assert.Equal(1, zero.GetCoeff());
            Assert.Equal(5, zero.Calc(5));
            zero.SetCoeff(4);
            Assert.Equal(20, zero.Calc(5));
            Assert.Equal(0.5, zero.RevCalc(2));
        }

        // Job 10
        [Fact]
        public void GroupPoint_ReadsAndWritesItsText()
        {
            // Six fields read as ID, Q, H, E, P, NPSH. ToDsString writes them back unformatted,
            // while ToString shows only Q, H, E and P with one decimal.
            GroupPoint point = GroupPoint.ToParameter("3,10,20,70,5,2.5");
            Assert.Equal("3,10,20,70,5,2.5", point.ToDsString());
            Assert.Equal("Q:10.0,H:20.0,E:70.0,P:5.0", point.ToString());
            // GroupPointConver writes the same text as the point's own ToDsString and reads the
            // sixth field as NPSH.
            Assert.Equal(point.ToDsString(), GroupPointConver.ToDsString(point));
            Assert.Equal(2.5, GroupPointConver.ToParameter("3,10,20,70,5,2.5").NPSH);
            // Under a comma-decimal culture the text still reads and writes with a dot.
            CurveTests.UnderDecimalComma(() => Assert.Equal("3,10.5,20,70,5,2.5", new GroupPoint("3,10.5,20,70,5,2.5").ToDsString()));
        }

        [Fact]
        public void GroupPoint_FiveSixAndBarForms()
        {
            // Five fields leave NPSH at -1, and a sixth field sets it.
            Assert.Equal(-1, GroupPoint.ToParameter("1,10,20,70,5").NPSH);
            Assert.Equal(2.5, new GroupPoint("1,10,20,70,5,2.5").NPSH);
            // With a '|' only the second segment is read.
            Assert.Equal(10, GroupPoint.ToParameter("x|1,10,20,70,5|y").Q);
            // ResetParas with five fields overwrites ID, Q, H, E and P but keeps the held NPSH of
            // 3; the leading 'x|' segment is skipped.
            var held = new GroupPoint(1, 10, 20, 70, 5, 3);
            Assert.True(held.ResetParas("x|2,11,21,71,6"));
            Assert.Equal(new[] { 11.0, 21, 71, 6, 3 }, new[] { held.Q, held.H, held.E, held.P, held.NPSH });
            Assert.Equal(2, held.ID);
        }

        [Fact]
        public void GroupPoint_TooFewFieldsAndEmptyText()
        {
            // Four fields or empty text make ResetParas return false and leave the point as it was
            // (Q stays 10).
            var held = new GroupPoint(1, 10, 20, 70, 5);
            Assert.False(held.ResetParas("1,2,3,4"));
            Assert.False(held.ResetParas(""));
            Assert.Equal(10, held.Q);
            // ToParameter returns null for too few fields or null text, and throws FormatException
            // when a field is not a number.
            Assert.Null(GroupPoint.ToParameter("1,2"));
            Assert.Null(GroupPoint.ToParameter(null));
            Assert.Throws<FormatException>(() => GroupPoint.ToParameter("1,a,3,4,5"));
            // GroupPointConver wants all six fields.
            Assert.Throws<IndexOutOfRangeException>(() => GroupPointConver.ToParameter("1,10,20,70,5"));
        }

        [Fact]
        public void GroupPoint_RoundingKeepsSmallValuesFine()
        {
            // RoundAll_Small(1) keeps more places for the small values here (0.12345 → 0.123,
            // 1.98765 → 1.988) and rounds H, P and NPSH to one place. RoundAll(1) rounds every
            // field to one place.
            GroupPoint point = new GroupPoint(1, 0.12345, 15.67, 1.98765, 40.44, 2.345).RoundAll_Small(1);
            Assert.Equal(new[] { 0.123, 15.7, 1.988, 40.4, 2.3 }, new[] { point.Q, point.H, point.E, point.P, point.NPSH });
            point = new GroupPoint(1, 0.12345, 15.67, 1.98765, 40.44, 2.345).RoundAll(1);
            Assert.Equal(new[] { 0.1, 15.7, 2.0, 40.4, 2.3 }, new[] { point.Q, point.H, point.E, point.P, point.NPSH });
            // With 0 places and a second argument of 10, Q = 3 stays 3.
            point = new GroupPoint(1, 3, 5, 7, 9).RoundAll_Small(0, 10);
            Assert.Equal(3, point.Q);
        }

        [Fact]
        public void GroupPoint_SortingAndMatching()
        {
            // Each field has distinct values across the three points, so each sort key gives a
            // different order.
            var points = new List<GroupPoint>
            {
                new GroupPoint(3, 20, 10, 60, 4),
                new GroupPoint(1, 10, 30, 70, 6),
                new GroupPoint(2, 30, 20, 50, 5),
            };
            // The default comparer sorts by Q: Q 10, 20, 30 belong to IDs 1, 3, 2.
            points.Sort(new GroupPoint.Comparer());
            Assert.Equal(new[] { 1, 3, 2 }, points.Select(p => p.ID));
            points.Sort(new GroupPoint.Comparer(GroupPoint.eSortType.ID));
            Assert.Equal(new[] { 1, 2, 3 }, points.Select(p => p.ID));
            // H, E and P sort ascending too: H 10, 20, 30 gives IDs 3, 2, 1; E 50, 60, 70 gives 2,
            // 3, 1; P 4, 5, 6 gives 3, 2, 1.
            points.Sort(new GroupPoint.Comparer(GroupPoint.eSortType.H));
            Assert.Equal(new[] { 3, 2, 1 }, points.Select(p => p.ID));
            points.Sort(new GroupPoint.Comparer(GroupPoint.eSortType.E));
            Assert.Equal(new[] { 2, 3, 1 }, points.Select(p => p.ID));
            points.Sort(new GroupPoint.Comparer(GroupPoint.eSortType.P));
            Assert.Equal(new[] { 3, 2, 1 }, points.Select(p => p.ID));

            // After the P sort points[2] is ID 1 (Q 10, H 30). A point 0.0005 off in Q and H, with
            // other ID, E and P, matches under the default tolerance but not under 0.0001.
            var near = new GroupPoint(9, 10.0005, 30.0005, 0, 0);
            Assert.True(new GroupPoint.EqualComparer().Equals(points[2], near));
            Assert.False(new GroupPoint.EqualComparer(0.0001).Equals(points[2], near));
            // Distinct with that matcher drops the near point, leaving three.
            Assert.Equal(3, points.Concat(new[] { near }).Distinct(new GroupPoint.EqualComparer()).Count());
        }

        [Fact]
        public void GroupPointList_TextLookupsMovesAndCopies()
        {
            // A bar-led text gives two points, and an absent NPSH is written back as -1. Text with
            // no bar reads as one point, and two fields give an empty list.
            var list = new GroupPointList("2|1,10,20,70,5|2,20,18,72,6");
            Assert.Equal("2|1,10,20,70,5,-1|2,20,18,72,6,-1", list.ToDsString());
            Assert.Single(new GroupPointList("1,10,20,70,5"));
            Assert.Empty(new GroupPointList("1,10"));
            // Empty text parses to null, and a null list writes as empty text.
            Assert.Null(GroupPointList.ToParameter(""));
            Assert.Equal("", GroupPointList.ToDsString(null));
            // IndexOfQ finds Q 20 at index 1 and returns -1 for 15, which lies between points.
            Assert.Equal(1, list.IndexOfQ(20));
            Assert.Equal(-1, list.IndexOfQ(15));
            // Move(0, 5) on two points lands on the last index and returns 1; a start index past
            // the end returns -1 and the first move's order stays.
            Assert.Equal(1, list.Move(0, 5));
            Assert.Equal(-1, list.Move(2, 1));
            Assert.Equal(2, list[0].ID);

            // Clone copies each point, so editing the copy leaves the source at Q 20; ResetCurve
            // then brings the source's values into the copy.
            GroupPointList copy = list.Clone();
            copy[0].Q = 99;
            Assert.Equal(20, list[0].Q);
            copy.ResetCurve(list);
            Assert.Equal(20, copy[0].Q);
            // The IEnumerable constructor also makes new point objects.
            Assert.NotSame(list[0], new GroupPointList((IEnumerable<GroupPoint>)list)[0]);
        }

        [Fact]
        public void GroupParaPoint_FiveFieldTextHasNoNpsh()
        {
            // Five fields give NPSH -1. Seven fields add NPSH and a trailing text Para, written
            // back in the same order.
            GroupParaPoint five = GroupParaPoint.ToParameter("1,10,20,70,5");
            Assert.Equal(new[] { 1.0, 10, 20, 70, 5, -1 }, new[] { five.ID, five.Q, five.H, five.E, five.P, five.NPSH });
            GroupParaPoint seven = GroupParaPoint.ToParameter("1,10,20,70,5,3.2,surge");
            Assert.Equal(3.2, seven.NPSH);
            Assert.Equal("surge", seven.Para);
            Assert.Equal("1,10,20,70,5,3.2,surge", seven.ToDsString());
            // The dot is kept under a comma-decimal culture.
            CurveTests.UnderDecimalComma(() => Assert.Equal("1,10,20,70,5,3.2,surge", new GroupParaPoint("1,10,20,70,5,3.2,surge").ToDsString()));

            // ResetParas with five fields updates Q but keeps the held NPSH of 3. Three fields
            // make ResetParas fail, and ToParameter returns null for three fields or empty text.
            var held = new GroupParaPoint(1, 10, 20, 70, 5, 3);
            Assert.True(held.ResetParas("x|2,11,21,71,6"));
            Assert.Equal(3, held.NPSH);
            Assert.Equal(11, held.Q);
            Assert.False(held.ResetParas("1,2,3"));
            Assert.Null(GroupParaPoint.ToParameter("1,2,3"));
            Assert.Null(GroupParaPoint.ToParameter(""));
        }

        [Fact]
        public void GroupParaPoint_RoundingSortingAndMatching()
        {
            // Rounding follows GroupPoint. The copy constructor makes an independent point:
            // setting the copy's Q to 5 leaves the source at 0.123.
            GroupParaPoint point = new GroupParaPoint(1, 0.12345, 15.67, 1.98765, 40.44, 2.345).RoundAll_Small(1);
            Assert.Equal(new[] { 0.123, 15.7, 1.988, 40.4, 2.3 }, new[] { point.Q, point.H, point.E, point.P, point.NPSH });
            Assert.Equal(0.1, new GroupParaPoint(1, 0.12345, 1, 1, 1).RoundAll(1).Q);
            var copy = new GroupParaPoint(point) { Q = 5 };
            Assert.Equal(0.123, point.Q);

            // Sorting by H puts ID 2 (H 5) first. The default Q sort puts ID 1 (Q 10) first, and P
            // sort puts ID 1 (P 0) first.
            var points = new List<GroupParaPoint> { new GroupParaPoint(2, 20, 5, 1, 1), new GroupParaPoint(1, 10, 9, 2, 0) };
            points.Sort(new GroupParaPoint.Comparer(GroupParaPoint.eSortType.H));
            Assert.Equal(2, points[0].ID);
            points.Sort(new GroupParaPoint.Comparer());
            Assert.Equal(1, points[0].ID);
            points.Sort(new GroupParaPoint.Comparer(GroupParaPoint.eSortType.P));
            Assert.Equal(1, points[0].ID);
            // The default matcher accepts a 0.0005 shift in Q while ignoring ID, E and P. The
            // copy, with Q 5 against Q 10, fails.
            Assert.True(new GroupParaPoint.EqualComparer().Equals(points[0], new GroupParaPoint(7, 10.0005, 9, 0, 0)));
            Assert.False(new GroupParaPoint.EqualComparer().Equals(points[0], copy));
        }
    }
}
