/*
 * Checks the key/value pair types and their list and dictionary collections against fixed text
 * forms. A pair is written as key, colon and value, and is read back through a static ToParameter
 * or through the text constructor. Collections join pairs with a bar, and some of them also start
 * with an item count and double both separators. The tests also cover escaping of separators
 * inside keys and values, and how each type handles empty, null, malformed and repeated input.
 * They check conversions between lists and dictionaries, and round trips through both serializers.
 * Every expectation is an exact string or value, so any change to a format shows up here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace Elnotra.Model.Tests
{
    /// <summary>
    /// Jobs 15 and 16: single key/value pairs and collections of them as text.
    /// </summary>
    public class KeyValueTests
    {
        // Job 15
        [Fact]
        public void Pairs_RoundTripThroughTheirKeyValueText()
        {
            // Each line parses text with ToParameter and writes it back with ToDsString. Getting
            // the same text back means the parser and the writer agree on the key:value layout for
            // that pair of types.
            Assert.Equal("3:7", IntAndInt.ToDsString(IntAndInt.ToParameter("3:7")));
            Assert.Equal("3:pump", IntAndString.ToDsString(IntAndString.ToParameter("3:pump")));
            Assert.Equal("3:1.5", IntAndDouble.ToDsString(IntAndDouble.ToParameter("3:1.5")));
            Assert.Equal("3:1.25", IntAndDecimal.ToDsString(IntAndDecimal.ToParameter("3:1.25")));
            // LongAndInt and LongAndLong are written through an instance ToDsString. The key
            // 9000000000 is above int.MaxValue, which shows that the key really is read as a long.
            Assert.Equal("9000000000:7", LongAndInt.ToParameter("9000000000:7").ToDsString());
            Assert.Equal("9000000000:-9000000000", LongAndLong.ToParameter("9000000000:-9000000000").ToDsString());
            Assert.Equal("4:motor", LongAndString.ToDsString(LongAndString.ToParameter("4:motor")));
            Assert.Equal("4:2.75", LongAndDecimal.ToDsString(LongAndDecimal.ToParameter("4:2.75")));
            Assert.Equal("4:0.5", LongAndDouble.ToDsString(LongAndDouble.ToParameter("4:0.5")));
            Assert.Equal("size:12", StringAndInt.ToDsString(StringAndInt.ToParameter("size:12")));
            Assert.Equal("eta:0.8", StringAndDouble.ToDsString(StringAndDouble.ToParameter("eta:0.8")));
            // StringAndDecimal and StringAndString give the same key:value form from ToString.
            Assert.Equal("eta:0.85", StringAndDecimal.ToParameter("eta:0.85").ToString());
            Assert.Equal("k:v", StringAndString.ToParameter("k:v").ToString());
            var gid = Guid.NewGuid();
            string guidText = gid.ToString("N");
            // The Guid key is written in the 32-digit form without hyphens (format "N"), and text
            // in that form parses back.
            Assert.Equal(guidText + ":5", GuidAndInt.ToDsString(GuidAndInt.ToParameter(guidText + ":5")));
            // Concatenating a Guid uses its hyphenated default form, so the parser also accepts
            // that form even though the writer produces the "N" form.
            Assert.Equal(gid, GuidAndString.ToParameter(gid + ":valve").GID);
            Assert.Equal(guidText + ":valve", GuidAndString.ToDsString(GuidAndString.ToParameter(guidText + ":valve")));
        }

        [Fact]
        public void Pairs_EscapeColonsAndWriteEmptyParts()
        {
            // A colon inside a value is written as a full-width colon, so the single ASCII colon
            // stays the only separator. A null value is written as one space.
            Assert.Equal("1:a：b", IntAndString.ToDsString(new IntAndString(1, "a:b")));
            Assert.Equal("1: ", IntAndString.ToDsString(new IntAndString(1, null)));
            Assert.Equal("2:a：b", LongAndString.ToDsString(new LongAndString(2, "a:b")));
            // An empty string value gets the same single space as null.
            Assert.Equal("2: ", LongAndString.ToDsString(new LongAndString(2, "")));
            // Keys are escaped the same way as values, and a null or empty key becomes a space
            // before the colon.
            Assert.Equal("a：b:3", StringAndInt.ToDsString(new StringAndInt("a:b", 3)));
            Assert.Equal(" :3", new StringAndInt(null, 3).ToString());
            Assert.Equal("a：b:1.5", new StringAndDouble("a:b", 1.5).ToString());
            Assert.Equal(" :1.5", new StringAndDouble("", 1.5).ToString());
            Assert.Equal("a：b:2", new StringAndDecimal("a:b", 2).ToString());
            Assert.Equal(" :2", new StringAndDecimal(null, 2).ToString());
            Assert.Equal("k:a：b", StringAndString.ToDsString(new StringAndString("k", "a:b")));
            Assert.Equal("k: ", new StringAndString("k", null).ToString());
            var gid = Guid.NewGuid();
            Assert.Equal(gid.ToString("N") + ":a：b", GuidAndString.ToDsString(new GuidAndString(gid, "a:b")));
            Assert.Equal(gid.ToString("N") + ": ", GuidAndString.ToDsString(new GuidAndString(gid, null)));
            // StringAndIntPercent does not use the colon layout. Its text is the key, a space and
            // the int value, and the third constructor argument does not appear.
            Assert.Equal("bolt 4", new StringAndIntPercent("bolt", 4, 50).ToString());
        }

        [Fact]
        public void Pairs_TextWithTheWrongNumberOfParts()
        {
            // Two-part parsers leave their defaults for any other count.
            Assert.Null(new StringAndInt("a:1:2").Key);
            Assert.Null(new StringAndString("a").Key);
            // The value stays null here even though the key part "4" is a valid number. Nothing is
            // assigned unless the split gives exactly two parts.
            Assert.Null(new LongAndString("4:a:b").StringValue);
            Assert.Null(new StringAndDouble("x").Key);
            Assert.Null(new StringAndDecimal("x:1:2").Key);
            // The others read the first two parts and throw without a colon.
            Assert.Equal("a", new IntAndString("1:a:b").StringValue);
            // GuidAndString also takes the first two parts. Guid.Empty in "N" form serves only as
            // a key that parses.
            Assert.Equal("a", new GuidAndString(Guid.Empty.ToString("N") + ":a:b").StringValue);
            // Text without a colon splits into a single part, so reading the second part indexes
            // past the end of the array.
            Assert.Throws<IndexOutOfRangeException>(() => new IntAndInt("5"));
            Assert.Throws<IndexOutOfRangeException>(() => new LongAndDouble("5"));
            // "nope" is not a Guid, so Guid parsing throws before the value is read.
            Assert.Throws<FormatException>(() => new GuidAndInt("nope:5"));
            // Empty text is allowed where the parser checks for it.
            Assert.Equal(0, new IntAndDecimal("").DecimalValue);
            // Null text is accepted like empty text and leaves the key at zero.
            Assert.Equal(0, new LongAndDecimal(null).ID);
            Assert.Equal(0, new LongAndDouble("").ID);
        }

        [Fact]
        public void Pairs_ListsToDictionaries()
        {
            // Two entries share the key "a". StringAndInt.ToDict keeps the first one (1) and skips
            // the later one instead of throwing.
            var ints = new List<StringAndInt> { new StringAndInt("a", 1), new StringAndInt("a", 2), new StringAndInt("b", 3) };
            Assert.Equal(1, StringAndInt.ToDict(ints)["a"]);
            // A null list gives null, not an empty dictionary.
            Assert.Null(StringAndInt.ToDict(null));
            // StringAndObject follows the same first-wins rule, even when the repeated value has a
            // different type.
            var objects = new List<StringAndObject> { new StringAndObject("a", 1), new StringAndObject("a", "x") };
            Assert.Equal(1, StringAndObject.ToDict(objects)["a"]);
            Assert.Null(StringAndObject.ToDict(null));
            // StringAndDouble also keeps the first value (1.5 over 2). It turns an empty list into
            // an empty dictionary instead of null.
            Assert.Equal(1.5, StringAndDouble.ToDict(new List<StringAndDouble> { new StringAndDouble("a", 1.5), new StringAndDouble("a", 2) })["a"]);
            Assert.Empty(StringAndDouble.ToDict(new List<StringAndDouble>()));
            Assert.Equal(2.5m, StringAndDecimal.ToDict(new List<StringAndDecimal> { new StringAndDecimal("a", 2.5m) })["a"]);
            Assert.Null(StringAndDecimal.ToDict(null));
            Assert.Equal("x", StringAndString.ToDict(new List<StringAndString> { new StringAndString("a", "x"), new StringAndString("a", "y") })["a"]);
            Assert.Null(StringAndString.ToDict(null));
            // IntAndString lets the last entry win, and an empty list gives null.
            Assert.Equal("y", IntAndString.ToDict(new List<IntAndString> { new IntAndString(1, "x"), new IntAndString(1, "y") })[1]);
            Assert.Null(IntAndString.ToDict(new List<IntAndString>()));
            // A parameterless StringAndInt has a null key, and adding a null key to the dictionary
            // throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => StringAndInt.ToDict(new List<StringAndInt> { new StringAndInt() }));
        }

        // Job 16
        [Fact]
        public void Collections_ReadAndWriteTheirText()
        {
            // Collections join pairs with a bar. IntAndStringList1 and IntAndStringDict1 keep the
            // order of the items given here.
            Assert.Equal("1:a|2:b", new IntAndStringList1("1:a|2:b").ToDsString());
            Assert.Equal("1:a|2:b", new IntAndStringDict1("1:a|2:b").ToDsString());
            // LongAndStringList1 writes its items sorted by key, so "2:b|1:a" comes out as
            // "1:a|2:b".
            Assert.Equal("1:a|2:b", new LongAndStringList1("2:b|1:a").ToDsString());
            Assert.Equal("7:x|8:y", new LongAndStringDict1("7:x|8:y").ToDsString());
            // LongAndIntList starts with the item count and accepts a comma as well as a colon
            // inside an item. It writes a colon, so "9,3" becomes "9:3".
            Assert.Equal("2|5:7|9:3", new LongAndIntList("2|5:7|9,3").ToDsString());
            // LongAndIntListOLD uses the same count prefix but puts a comma between key and value,
            // both when reading and when writing.
            Assert.Equal("2|4560247,800|605432,1000", new LongAndIntListOLD("2|4560247,800|605432,1000").ToDsString());
            Assert.Equal("a:1.5|b:2", new StringAndDoubleList("a:1.5|b:2").ToDsString());
            // An empty value stays empty in StringAndStringDict1 text, unlike the single space
            // that a lone pair writes.
            Assert.Equal("a:1|b:", new StringAndStringDict1("a:1|b:").ToDsString());
            // StringAndStringDict2 starts with the count and uses doubled separators: "||" between
            // items and "::" between key and value.
            Assert.Equal("2||a::x||b::y", new StringAndStringDict2("2||a::x||b::y").ToDsString());
            // StringAndStringList1 reads a doubled bar into the same two items that a single bar
            // gives, and it writes single bars.
            Assert.Equal("a:1|b:2", new StringAndStringList1("a:1||b:2").ToDsString());
            Assert.Equal("2||a::1||b::", new StringAndStringList2("2||a::1||b::").ToDsString());
        }

        [Fact]
        public void Dictionaries_DataContractAndBinarySerializationRoundTrip()
        {
            // Only StringAndStringDict2 goes through DataContractSerializer. All three dictionary
            // types go through BinaryFormatter.
            var serializer = new DataContractSerializer(typeof(StringAndStringDict2));
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, new StringAndStringDict2 { { "a", "x" } });
                // WriteObject leaves the position at the end, where ReadObject would find no data,
                // so the stream is rewound first.
                stream.Position = 0;
                Assert.Equal("x", ((StringAndStringDict2)serializer.ReadObject(stream))["a"]);
                // Truncating the stream also resets its position to zero. The binary records then
                // start at the beginning, with no XML left behind them.
                stream.SetLength(0);
                // Three objects are written back to back in one stream. Deserialize reads them in
                // the same order, and IsType checks that each one keeps its own concrete type.
                formatter.Serialize(stream, new StringAndStringDict2 { { "a", "x" } });
                formatter.Serialize(stream, new StringAndStringDict1 { { "b", "y" } });
                formatter.Serialize(stream, new IntAndStringDict1 { { 1, "z" } });
                stream.Position = 0;
                Assert.Equal("x", Assert.IsType<StringAndStringDict2>(formatter.Deserialize(stream))["a"]);
                Assert.Equal("y", Assert.IsType<StringAndStringDict1>(formatter.Deserialize(stream))["b"]);
                Assert.Equal("z", Assert.IsType<IntAndStringDict1>(formatter.Deserialize(stream))[1]);
            }
        }

        [Fact]
        public void Collections_EscapeTheirSeparators()
        {
            // Inside a list item, the colon in the value turns into a full-width colon and the bar
            // is dropped, so "a:b|c" becomes "a：bc".
            var ints = new IntAndStringList1 { new IntAndString(1, "a:b|c") };
            Assert.Equal("1:a：bc", ints.ToDsString());
            Assert.Equal("3:a：bc", new IntAndStringDict1 { { 3, "a:b|c" } }.ToDsString());
            // A null value in a collection is written as nothing after the colon, not as the
            // single space that a lone pair writes.
            Assert.Equal("3:a：bc|4:", new LongAndStringDict1 { { 3, "a:b|c" }, { 4, null } }.ToDsString());
            // The list is written sorted by key, so item 3 comes before item 4 even though it was
            // added second.
            Assert.Equal("3:a：bc|4:", new LongAndStringList1 { new LongAndString(4, null), new LongAndString(3, "a:b|c") }.ToDsString());
            // Keys are escaped like values, and the trailing bar in "v:2|" is dropped.
            Assert.Equal("k：1:v：2", new StringAndStringDict1 { { "k:1", "v:2|" } }.ToDsString());
            Assert.Equal("k：1:v：2|x:", StringAndStringList1.ToDsString(new StringAndStringList1 { new StringAndString("k:1", "v:2|"), new StringAndString("x", null) }));
            // The static ToDsString takes any List<StringAndString>, not only a
            // StringAndStringList1, and gives the same text.
            Assert.Equal("k：1:v：2|x:", StringAndStringList1.ToDsString(new List<StringAndString> { new StringAndString("k:1", "v:2|"), new StringAndString("x", null) }));
            Assert.Equal("a：b:1", new StringAndDoubleList { new StringAndDouble("a:b|", 1) }.ToDsString());
            // In the doubled format the sequences "::" and "||" are removed from keys and values.
            // "a:::b" loses one "::" and becomes "a:b", "c||" becomes "c", and the count 1 comes
            // first.
            Assert.Equal("1||a:b::c", new StringAndStringDict2 { { "a:::b", "c||" } }.ToDsString());
            // A null value in the doubled format leaves nothing after "::".
            Assert.Equal("1||a:b::", new StringAndStringList2 { new StringAndString("a:::b", null) }.ToDsString());
        }

        [Fact]
        public void Collections_EmptyTextAndSingleItems()
        {
            Assert.Equal("abc", new IntAndStringList1("5:abc").Single().StringValue);
            Assert.Equal("abc", new IntAndStringDict1("5:abc")[5]);
            Assert.Equal("abc", new LongAndStringList1("5:abc").Single().StringValue);
            Assert.Equal("x", new LongAndStringDict1("7:x")[7]);
            // Without a count and items after it the text yields nothing, so "5:7" gives an empty
            // LongAndIntList.
            Assert.Empty(new LongAndIntList("5:7"));
            // For these types, empty or null text gives an empty collection.
            Assert.Empty(IntAndStringList1.ToParameter(""));
            Assert.Empty(IntAndStringDict1.ToParameter(null));
            Assert.Empty(LongAndStringList1.ToParameter(""));
            // These types return null for empty text instead of an empty collection, so callers
            // have to check for null.
            Assert.Null(LongAndIntList.ToParameter(""));
            Assert.Null(LongAndIntListOLD.ToParameter(""));
            Assert.Null(StringAndStringList1.ToParameter(""));
            Assert.Null(StringAndStringList2.ToParameter(""));
            Assert.Empty(StringAndDoubleList.ToParameter(""));
            // An empty collection, and a null one passed to a static writer, both write an empty
            // string.
            Assert.Equal("", new IntAndStringList1().ToDsString());
            Assert.Equal("", new IntAndStringDict1().ToDsString());
            Assert.Equal("", new LongAndStringList1().ToDsString());
            Assert.Equal("", new LongAndStringDict1().ToDsString());
            Assert.Equal("", LongAndIntList.ToDsString((List<LongAndInt>)null));
            Assert.Equal("", LongAndIntListOLD.ToDsString((List<LongAndInt>)null));
            Assert.Equal("", new StringAndDoubleList().ToDsString());
            Assert.Equal("", StringAndStringDict1.ToDsString(null));
            Assert.Equal("", StringAndStringDict2.ToDsString(null));
            Assert.Equal("", StringAndStringList1.ToDsString((List<StringAndString>)null));
            Assert.Equal("", StringAndStringList2.ToDsString((List<StringAndString>)null));
        }

        [Fact]
        public void Collections_BadItemsAndRepeatedKeys()
        {
            // IntAndStringDict1 keeps what it read before a bad item; LongAndStringDict1 throws.
            Assert.Equal(new[] { 1 }, new IntAndStringDict1("1:a|x:b|2:c").Keys);
            // A repeated key in IntAndStringDict1 leaves a single entry and does not throw.
            Assert.Single(new IntAndStringDict1("1:a|1:b"));
            // LongAndStringDict1 throws on the same repeated key, which matches what
            // Dictionary.Add does with a duplicate.
            Assert.Throws<ArgumentException>(() => new LongAndStringDict1("1:a|1:b"));
            // LongAndStringList1 does not skip a bad key: the number parse throws FormatException.
            Assert.Throws<FormatException>(() => new LongAndStringList1("x:a|1:b"));
            Assert.Throws<ArgumentException>(() => new StringAndStringDict1("a:1|a:2"));
            Assert.Throws<ArgumentException>(() => new StringAndStringDict2("2||a::1||a::2"));
            // StringAndStringList1 skips a piece without a colon and keeps the items around it in
            // order.
            Assert.Equal(new[] { "a", "b" }, new StringAndStringList1("a:1|junk|b:2").Select(m => m.Key));
            // The doubled-format list, StringAndDoubleList and LongAndIntListOLD also drop the
            // malformed piece and keep the good one.
            Assert.Single(new StringAndStringList2("2||a::1||junk"));
            Assert.Single(new StringAndDoubleList("a:1|junk"));
            Assert.Single(new LongAndIntListOLD("2|1,800|junk"));
        }

        [Fact]
        public void Collections_LookupsTypedAddsAndDictionaries()
        {
            var dict1 = new StringAndStringDict1("a:1");
            // GetValue returns null for a missing key.
            Assert.Equal("1", dict1.GetValue("a"));
            Assert.Null(dict1.GetValue("b"));
            // The typed Add overloads store the string form of the value and return true only when
            // the key is new.
            Assert.True(dict1.Add("flag", true));
            Assert.True(dict1.Add("n", 3));
            Assert.True(dict1.Add("d", 2.5));
            // "n" is already present, so the second Add returns false. A null key also returns
            // false instead of throwing.
            Assert.False(dict1.Add("n", 4));
            Assert.False(dict1.Add(null, 1.0));
            // A bool is stored as "True" and a double as "2.5".
            Assert.Equal("True", dict1["flag"]);
            Assert.Equal("2.5", dict1["d"]);

            // StringAndStringDict2 also reads the single-separator layout. Here the keys a and b
            // are read, and the trailing "2" yields no item.
            var dict2 = new StringAndStringDict2("a:x|b:y|2");
            Assert.Equal("y", dict2.GetValue("b"));
            Assert.Null(dict2.GetValue("c"));
            Assert.True(dict2.Add("n", 3));
            Assert.True(dict2.Add("flag", false));
            Assert.True(dict2.Add("d", 0.5));
            Assert.False(dict2.Add("a", true));
            // The written count comes from the items: the two items read plus "n" give 3, followed
            // by the items in insertion order.
            Assert.Equal("3||a::x||b::y||n::3", StringAndStringDict2.ToDsString(new StringAndStringDict2("a:x|b:y|2") { { "n", "3" } }));

            // The list keeps both "a" entries, and ToDictionary lets the later one win, giving
            // "3".
            var list1 = new StringAndStringList1("a:1|b:2|a:3");
            Assert.True(list1.IsContainKey("b"));
            Assert.False(list1.IsContainKey("c"));
            Assert.Equal("3", list1.ToDictionary()["a"]);
            // ClearStringValue empties every value but keeps the keys and their order. Empty
            // values are written with nothing after the colon.
            list1.ClearStringValue();
            Assert.Equal("a:|b:|a:", list1.ToDsString());

            // The same holds for the doubled-format list, whose count stays 3 after clearing.
            var list2 = new StringAndStringList2("3||a::1||b::2||a::3");
            Assert.True(list2.IsContainKey("a"));
            Assert.False(list2.IsContainKey("c"));
            Assert.Equal("3", list2.ToDictionary()["a"]);
            list2.ClearStringValue();
            Assert.Equal("3||a::||b::||a::", StringAndStringList2.ToDsString(list2));

            // LongAndIntList.ToDict lets the last entry for key 5 win (8 over 7), and a null list
            // gives null.
            var ids = new LongAndIntList("3|5:7|9:3|5:8");
            Assert.Equal(8, ids.ToDict()[5]);
            Assert.Null(LongAndIntList.ToDict(null));
            // LongAndIntListOLD also lets 1000 replace 800 for key 1. An empty list gives null,
            // not an empty dictionary.
            var old = new LongAndIntListOLD("2|1,800|1,1000");
            Assert.Equal(1000, old.ToDict()[1]);
            Assert.Null(LongAndIntListOLD.ToDict(new LongAndIntListOLD("")));
        }

        [Fact]
        public void Collections_FromEachOtherAndTheirDifferences()
        {
            // Both items share key 1, which shows that the two LongAndStringDict1 constructors
            // differ in which item wins.
            var longList = new LongAndStringList1 { new LongAndString(1, "a"), new LongAndString(1, "b") };
            // Through the IEnumerable overload the first item wins, giving "a".
            Assert.Equal("a", new LongAndStringDict1((IEnumerable<LongAndString>)longList)[1]);
            // Through the LongAndStringList1 overload the last item wins, giving "b".
            Assert.Equal("b", new LongAndStringDict1(longList)[1]);
            // A list built from a dictionary comes out sorted by key, and a null dictionary gives
            // an empty list.
            Assert.Equal("1:a|2:b", new LongAndStringList1(new LongAndStringDict1("2:b|1:a")).ToDsString());
            Assert.Empty(new LongAndStringList1((LongAndStringDict1)null));
            Assert.IsType<LongAndStringDict1>(LongAndStringDict1.ToParameter("1:a|2:b"));

            // IntAndStringList1 built from a list keeps both items with key 1. IntAndStringDict1
            // built from that list keeps the last value.
            var intList = new IntAndStringList1(new List<IntAndString> { new IntAndString(1, "a"), new IntAndString(1, "b") });
            Assert.Equal(2, intList.Count);
            Assert.Equal("b", new IntAndStringDict1(intList)[1]);
            Assert.Empty(new IntAndStringDict1((IntAndStringList1)null));

            // GetDifferenceItem returns the items of the other list whose key is also in this list
            // but whose value differs. Key 1 matches, key 2 differs ("b" against "B"), key 3 is
            // absent there and key 4 is absent here. So only (2, "B") comes back, carrying the
            // other list's value.
            var mine = new LongAndStringList1("1:a|2:b|3:c");
            var theirs = new List<LongAndString> { new LongAndString(1, "a"), new LongAndString(2, "B"), new LongAndString(4, "d") };
            LongAndStringList1 diff = mine.GetDifferenceItem(theirs);
            Assert.Equal("B", diff.Single().StringValue);
            // An empty other list gives null rather than an empty list.
            Assert.Null(mine.GetDifferenceItem(new List<LongAndString>()));
        }
    }
}
