/*
 * Tests pin down the sort and match rules of small keyed records: ID-keyed pairs, GUID-keyed
 * pairs, time-stamped points and time-value pairs. Each test sorts a copy through a shared helper
 * and reads one field back, so the expected order shows which key each comparer uses. Equals and
 * Distinct show which fields and tolerance each equality comparer checks. Records whose
 * constructors take either a decimal or a double are exercised with both forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Elnotra.Model.Tests
{
    /// <summary>
    /// Job 17: sorting and matching records by the key each comparer offers.
    /// </summary>
    public class ComparerTests
    {
        /// <summary>
        /// Fixed base time. Tests offset it by hours or days so times differ predictably.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 1, 1);

        /// <summary>
        /// Sorts a copy made by ToList and projects each item to a key, so the input array keeps
        /// its order for later asserts.
        /// </summary>
        private static IEnumerable<TKey> SortedKeys<T, TKey>(IEnumerable<T> items, IComparer<T> comparer, Func<T, TKey> key)
        {
            var list = items.ToList();
            list.Sort(comparer);
            return list.Select(key);
        }

        [Fact]
        public void PairsSortByIdAndMatchById()
        {
            // IntAndString sorts by ID (3, 1, 2 reads back as "abc") and matches on ID alone. (1,
            // "z") duplicates (1, "a"), leaving three.
            var strings = new[] { new IntAndString(3, "c"), new IntAndString(1, "a"), new IntAndString(2, "b") };
            Assert.Equal("abc", string.Concat(SortedKeys(strings, new IntAndStringComparer(), m => m.StringValue)));
            Assert.Equal(3, strings.Concat(new[] { new IntAndString(1, "z") }).Distinct(new IntAndStringEqualComparer()).Count());

            // IntAndDecimal also sorts by ID and matches ID 2 whatever the value.
            var decimals = new[] { new IntAndDecimal(2, 1), new IntAndDecimal(1, 5) };
            Assert.Equal(new[] { 1, 2 }, SortedKeys(decimals, new IntAndDecimal.IntAndDecimalComparer(), m => m.ID));
            Assert.True(new IntAndDecimal.IntAndDecimalEqualComparer().Equals(decimals[0], new IntAndDecimal(2, 9)));

            // The 64-bit ID 5000000000 sorts after -1. It matches another record with the same ID
            // whatever its text.
            var longStrings = new[] { new LongAndString(5000000000, "b"), new LongAndString(-1, "a") };
            Assert.Equal("ab", string.Concat(SortedKeys(longStrings, new LongAndString.Comparer(), m => m.StringValue)));
            Assert.False(new LongAndString.EqualComparer().Equals(longStrings[0], longStrings[1]));
            Assert.True(new LongAndString.EqualComparer().Equals(longStrings[0], new LongAndString(5000000000, "x")));

            // LongAndDecimal and LongAndDouble take either numeric form. Both sort by ID and treat
            // equal IDs as matches, so (7, 0) drops out in Distinct.
            var longDecimals = new[] { new LongAndDecimal(7, 1m), new LongAndDecimal(3, 2.0) };
            Assert.Equal(new[] { 3L, 7 }, SortedKeys(longDecimals, new LongAndDecimal.LongAndDecimalComparer(), m => m.ID));
            Assert.Equal(2, longDecimals.Concat(new[] { new LongAndDecimal(7, 0m) }).Distinct(new LongAndDecimal.LongAndDecimalEqualComparer()).Count());

            var longDoubles = new[] { new LongAndDouble(7, 1.0), new LongAndDouble(3, 2m) };
            Assert.Equal(new[] { 3L, 7 }, SortedKeys(longDoubles, new LongAndDouble.LongAndDoubleComparer(), m => m.ID));
            Assert.True(new LongAndDouble.LongAndDoubleEqualComparer().Equals(longDoubles[0], new LongAndDouble(7, 9.0)));
        }

        [Fact]
        public void LongAndInt_SortsByValueUnlessAskedForTheId()
        {
            // By default LongAndInt sorts by its int value: 10, 20, 30 belong to IDs 2, 3, 1.
            // eSortType.ID orders by ID even from the reversed input.
            var items = new[] { new LongAndInt(1, 30), new LongAndInt(2, 10), new LongAndInt(3, 20) };
            Assert.Equal(new[] { 2L, 3, 1 }, SortedKeys(items, new LongAndInt.Comparer(), m => m.ID));
            Assert.Equal(new[] { 1L, 2, 3 }, SortedKeys(items.Reverse(), new LongAndInt.Comparer(LongAndInt.Comparer.eSortType.ID), m => m.ID));

            // The default matcher compares IDs, Value compares the int value, and ALL needs both.
            // So (1, 99) fails ALL while (1, 30) passes.
            var sameId = new LongAndInt(1, 99);
            var sameValue = new LongAndInt(9, 30);
            Assert.True(new LongAndInt.EqualComparer().Equals(items[0], sameId));
            Assert.False(new LongAndInt.EqualComparer().Equals(items[0], sameValue));
            Assert.True(new LongAndInt.EqualComparer(LongAndInt.EqualComparer.eCompareType.Value).Equals(items[0], sameValue));
            var all = new LongAndInt.EqualComparer(LongAndInt.EqualComparer.eCompareType.ALL);
            Assert.False(all.Equals(items[0], sameId));
            Assert.True(all.Equals(items[0], new LongAndInt(1, 30)));
            // Matching by value merges ID 1 and ID 9, both holding 30.
            Assert.Single(new[] { items[0], sameValue }.Distinct(new LongAndInt.EqualComparer(LongAndInt.EqualComparer.eCompareType.Value)));
        }

        [Fact]
        public void GuidComparersOrderByGid()
        {
            // Twenty random GUIDs check that both GUID comparers order like Guid's own ordering. A
            // shared GUID compares as 0 whatever the int or string beside it.
            Guid a = Guid.NewGuid();
            Guid[] gids = Enumerable.Range(0, 20).Select(i => Guid.NewGuid()).ToArray();
            IComparer<GuidAndInt> intComparer = new GuidAndIntComparer();
            Assert.Equal(0, intComparer.Compare(new GuidAndInt(a, 1), new GuidAndInt(a, 2)));
            Assert.Equal(gids.OrderBy(g => g), SortedKeys(gids.Select(g => new GuidAndInt(g, 1)), intComparer, m => m.GID));
            IComparer<GuidAndString> stringComparer = new GuidAndStringComparer();
            Assert.Equal(0, stringComparer.Compare(new GuidAndString(a, "x"), new GuidAndString(a, "y")));
            Assert.Equal(gids.OrderBy(g => g), SortedKeys(gids.Select(g => new GuidAndString(g, "x")), stringComparer, m => m.GID));

            // The equality comparers match on GID only: two of the three ints share a, leaving
            // two, and both strings share a, leaving one.
            var ints = new[] { new GuidAndInt(a, 1), new GuidAndInt(a, 2), new GuidAndInt(Guid.NewGuid(), 1) };
            Assert.Equal(2, ints.Distinct(new GuidAndIntEqualComparer()).Count());
            var strings = new[] { new GuidAndString(a, "x"), new GuidAndString(a, "y") };
            Assert.Single(strings.Distinct(new GuidAndStringEqualComparer()));
        }

        [Fact]
        public void ExRecordsSortAndMatchById()
        {
            // The Ex records sort by ID and match on ID alone. IntAndStringExComparer also offers
            // Equals, and the record has two-argument Equals and GetHashCode that agree for equal
            // IDs.
            var ints = new[] { new IntAndStringEx { ID = 2, StringValue = "b" }, new IntAndStringEx { ID = 1, StringValue = "a" } };
            Assert.Equal("ab", string.Concat(SortedKeys(ints, new IntAndStringExComparer(), m => m.StringValue)));
            Assert.True(new IntAndStringExComparer().Equals(ints[0], new IntAndStringEx { ID = 2 }));
            Assert.Equal(2, ints.Concat(new[] { new IntAndStringEx { ID = 1 } }).Distinct(new IntAndStringExEqualComparer()).Count());
            Assert.True(ints[0].Equals(ints[0], new IntAndStringEx { ID = 2 }));
            Assert.Equal(ints[0].GetHashCode(ints[0]), ints[0].GetHashCode(new IntAndStringEx { ID = 2 }));

            // LongAndStringEx follows the same rules with a 64-bit ID, and different IDs never
            // match.
            var longs = new[] { new LongAndStringEx { ID = 5000000000, StringValue = "b" }, new LongAndStringEx { ID = 1, StringValue = "a" } };
            Assert.Equal("ab", string.Concat(SortedKeys(longs, new LongAndStringExComparer(), m => m.StringValue)));
            Assert.False(new LongAndStringExComparer().Equals(longs[0], longs[1]));
            Assert.Equal(2, longs.Concat(new[] { new LongAndStringEx { ID = 1 } }).Distinct(new LongAndStringExEqualComparer()).Count());
            Assert.False(longs[0].Equals(longs[0], longs[1]));
        }

        [Fact]
        public void FeatTimePoint_SortsByTimeXOrYAndMatchesWithinATolerance()
        {
            // The default comparer sorts by time: hours 0, 1, 2 hold X 3, 2, 1. eSortType.X and Y
            // sort by those values, and Y 10, 20, 30 belong to X 2, 3, 1.
            var points = new[] { new FeatTimePoint(T0.AddHours(2), 1, 30), new FeatTimePoint(T0, 3m, 20m), new FeatTimePoint(T0.AddHours(1), 2, 10) };
            Assert.Equal(new[] { 3.0, 2, 1 }, SortedKeys(points, new FeatTimePointComparer(), m => m.X));
            Assert.Equal(new[] { 1.0, 2, 3 }, SortedKeys(points, new FeatTimePointComparer(FeatTimePointComparer.eSortType.X), m => m.X));
            Assert.Equal(new[] { 2.0, 3, 1 }, SortedKeys(points, new FeatTimePointComparer(FeatTimePointComparer.eSortType.Y), m => m.X));

            // near is within 0.0005 of points[0] in X and Y but sits at another time. The default
            // matcher rejects it. X or Y rules accept it at 0.001, and X rejects it at 0.0001. ALL
            // rejects it because the times differ, yet accepts a same-time point 0.0005 off in X.
            var near = new FeatTimePoint(T0, 1.0005, 30.0005);
            Assert.False(new FeatTimePointEqualComparer().Equals(points[0], near));
            Assert.True(new FeatTimePointEqualComparer(0.001, FeatTimePointEqualComparer.eCompareType.X).Equals(points[0], near));
            Assert.True(new FeatTimePointEqualComparer(0.001, FeatTimePointEqualComparer.eCompareType.Y).Equals(points[0], near));
            Assert.False(new FeatTimePointEqualComparer(0.0001, FeatTimePointEqualComparer.eCompareType.X).Equals(points[0], near));
            Assert.False(new FeatTimePointEqualComparer(0.001, FeatTimePointEqualComparer.eCompareType.ALL).Equals(points[0], near));
            Assert.True(new FeatTimePointEqualComparer(0.001, FeatTimePointEqualComparer.eCompareType.ALL).Equals(points[1], new FeatTimePoint(T0, 3.0005, 20)));
            // Distinct with the X rule at 0.001 keeps one of the two.
            Assert.Single(new[] { points[0], near }.Distinct(new FeatTimePointEqualComparer(0.001, FeatTimePointEqualComparer.eCompareType.X)));
        }

        [Fact]
        public void FeatTimePointEx_SortsByIdTimeXOrYAndMatchesByRule()
        {
            // IDs 3, 1, 2 sit at hours 0, 2, 1 with X 2, 3, 1 and Y 10, 30, 20, so ID, time, X and
            // Y each give their own order.
            var points = new[]
            {
                new FeatTimePointEx(3, T0, 2, 10),
                new FeatTimePointEx(1, T0.AddHours(2), 3, 30),
                new FeatTimePointEx(2, T0.AddHours(1), 1m, 20m),
            };
            // The default sorts by ID. Time gives IDs 3, 2, 1, X (1, 2, 3) gives 2, 3, 1, and Y
            // (10, 20, 30) gives 3, 2, 1.
            Assert.Equal(new[] { 1L, 2, 3 }, SortedKeys(points, new FeatTimePointExComparer(), m => m.ID));
            Assert.Equal(new[] { 3L, 2, 1 }, SortedKeys(points, new FeatTimePointExComparer(FeatTimePointExComparer.eSortType.Time), m => m.ID));
            Assert.Equal(new[] { 2L, 3, 1 }, SortedKeys(points, new FeatTimePointExComparer(FeatTimePointExComparer.eSortType.X), m => m.ID));
            Assert.Equal(new[] { 3L, 2, 1 }, SortedKeys(points, new FeatTimePointExComparer(FeatTimePointExComparer.eSortType.Y), m => m.ID));

            // twin has another ID, the same time, and X and Y off by 0.0005. The default matcher
            // rejects it. Time, X, Y and ALL accept it at their default tolerance, so ALL does not
            // check the ID. ALL with 0.0001 rejects it, and the ID rule matches equal IDs whatever
            // the rest.
            var twin = new FeatTimePointEx(9, T0, 2.0005, 10.0005);
            Assert.False(new FeatTimePointExEqualComparer().Equals(points[0], twin));
            Assert.True(new FeatTimePointExEqualComparer(FeatTimePointExEqualComparer.eCompareType.Time).Equals(points[0], twin));
            Assert.True(new FeatTimePointExEqualComparer(FeatTimePointExEqualComparer.eCompareType.X).Equals(points[0], twin));
            Assert.True(new FeatTimePointExEqualComparer(FeatTimePointExEqualComparer.eCompareType.Y).Equals(points[0], twin));
            Assert.True(new FeatTimePointExEqualComparer(FeatTimePointExEqualComparer.eCompareType.ALL).Equals(points[0], twin));
            Assert.False(new FeatTimePointExEqualComparer(0.0001, FeatTimePointExEqualComparer.eCompareType.ALL).Equals(points[0], twin));
            Assert.True(new FeatTimePointExEqualComparer(FeatTimePointExEqualComparer.eCompareType.ID).Equals(points[1], new FeatTimePointEx(1, T0, 0, 0)));
            // Distinct with the X or Time rule keeps one of the two.
            Assert.Single(new[] { points[0], twin }.Distinct(new FeatTimePointExEqualComparer(FeatTimePointExEqualComparer.eCompareType.X)));
            Assert.Single(new[] { points[0], twin }.Distinct(new FeatTimePointExEqualComparer(FeatTimePointExEqualComparer.eCompareType.Time)));
        }

        [Fact]
        public void TimeValues_SortByTimeOrValueAndMatchByTimeValueOrBoth()
        {
            // TimeAndDouble sorts by time by default: the base time holds 2, so the order reads 2,
            // 1. eSortType.Value sorts by the value.
            var doubles = new[] { new TimeAndDouble(T0.AddHours(1), 1.0), new TimeAndDouble(T0, 2m) };
            Assert.Equal(new[] { 2.0, 1 }, SortedKeys(doubles, new TimeAndDouble.Comparer(), m => m.DoubleValue));
            Assert.Equal(new[] { 1.0, 2 }, SortedKeys(doubles, new TimeAndDouble.Comparer(TimeAndDouble.Comparer.eSortType.Value), m => m.DoubleValue));
            // The copy constructor keeps the time, so a value 0.0005 off matches under the default
            // and under ALL at 0.001, but not under Value at 0.0001. ALL rejects records whose
            // time and value both differ.
            var doubleTwin = new TimeAndDouble(doubles[0]) { DoubleValue = 1.0005 };
            Assert.True(new TimeAndDouble.EqualComparer().Equals(doubles[0], doubleTwin));
            Assert.True(new TimeAndDouble.EqualComparer(0.001, TimeAndDouble.EqualComparer.eCompareType.ALL).Equals(doubles[0], doubleTwin));
            Assert.False(new TimeAndDouble.EqualComparer(0.0001, TimeAndDouble.EqualComparer.eCompareType.Value).Equals(doubles[0], doubleTwin));
            Assert.False(new TimeAndDouble.EqualComparer(0.001, TimeAndDouble.EqualComparer.eCompareType.ALL).Equals(doubles[0], doubles[1]));
            // The Value rule ignores time, so a record a day later still merges in Distinct.
            var doubleLater = new TimeAndDouble(T0.AddDays(1), 1.0005);
            Assert.Single(new[] { doubles[0], doubleLater }.Distinct(new TimeAndDouble.EqualComparer(0.001, TimeAndDouble.EqualComparer.eCompareType.Value)));

            // TimeAndDecimal sorts the same way. The default matcher rejects decimalTwin, and
            // Value at 0.001m accepts it. ALL rejects it because its time differs, and accepts an
            // unchanged copy.
            var decimals = new[] { new TimeAndDecimal(T0.AddHours(1), 1m), new TimeAndDecimal(T0, 2.0) };
            Assert.Equal(new[] { 2m, 1 }, SortedKeys(decimals, new TimeAndDecimal.Comparer(), m => m.DecimalValue));
            Assert.Equal(new[] { 1m, 2 }, SortedKeys(decimals, new TimeAndDecimal.Comparer(TimeAndDecimal.Comparer.eSortType.Value), m => m.DecimalValue));
            var decimalTwin = new TimeAndDecimal(T0, 1.0005m);
            Assert.False(new TimeAndDecimal.EqualComparer().Equals(decimals[0], decimalTwin));
            Assert.True(new TimeAndDecimal.EqualComparer(0.001m, TimeAndDecimal.EqualComparer.eCompareType.Value).Equals(decimals[0], decimalTwin));
            Assert.False(new TimeAndDecimal.EqualComparer(0.001m, TimeAndDecimal.EqualComparer.eCompareType.ALL).Equals(decimals[0], decimalTwin));
            Assert.True(new TimeAndDecimal.EqualComparer(0.001m, TimeAndDecimal.EqualComparer.eCompareType.ALL).Equals(decimals[0], new TimeAndDecimal(decimals[0])));
            Assert.Single(new[] { decimals[0], decimalTwin }.Distinct(new TimeAndDecimal.EqualComparer(0.001m, TimeAndDecimal.EqualComparer.eCompareType.Value)));

            // TimeAndInt sorts by time, or by value on request. The Value rule matches equal ints
            // across times. The default and ALL reject a different time, and ALL accepts a copy.
            var ints = new[] { new TimeAndInt(T0.AddHours(1), 1), new TimeAndInt(T0, 2) };
            Assert.Equal(new[] { 2, 1 }, SortedKeys(ints, new TimeAndInt.Comparer(), m => m.IntValue));
            Assert.Equal(new[] { 1, 2 }, SortedKeys(ints, new TimeAndInt.Comparer(TimeAndInt.Comparer.eSortType.Value), m => m.IntValue));
            Assert.True(new TimeAndInt.EqualComparer(TimeAndInt.EqualComparer.eCompareType.Value).Equals(ints[0], new TimeAndInt(T0, 1)));
            Assert.False(new TimeAndInt.EqualComparer().Equals(ints[0], new TimeAndInt(T0, 1)));
            Assert.False(new TimeAndInt.EqualComparer(TimeAndInt.EqualComparer.eCompareType.ALL).Equals(ints[0], new TimeAndInt(T0, 1)));
            Assert.True(new TimeAndInt.EqualComparer(TimeAndInt.EqualComparer.eCompareType.ALL).Equals(ints[0], new TimeAndInt(ints[0])));
            Assert.Single(new[] { ints[0], new TimeAndInt(T0, 1) }.Distinct(new TimeAndInt.EqualComparer(TimeAndInt.EqualComparer.eCompareType.Value)));
        }
    }
}
