/*
 * Covers a few small helpers: a generic permutation and combination generator, paper frame sizes,
 * values read from the host's configuration, and event argument types with their handler
 * delegates. Each test builds its inputs inline, calls the helper or invokes a handler directly,
 * and compares plain values. ConfigParas holds static state shared by all tests, so the test that
 * writes to it puts the old value back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Elnotra.Model.Tests
{
    /// <summary>
    /// Jobs 18 to 21: permutations, paper sizes, settings from the host's config and event
    /// arguments.
    /// </summary>
    public class MiscTests
    {
        /// <summary>
        /// Concatenates an item array so that each permutation can be compared as one string, such
        /// as "abc".
        /// </summary>
        private static string Joined(string[] items)
        {
            return string.Concat(items);
        }

        // Job 18
        [Fact]
        public void PermutationsAndCombinations_Counts()
        {
            var items = new[] { "a", "b", "c" };
            List<string[]> all = PermutationAndCombination<string>.GetPermutation(items);
            // Three items give 3! = 6 orderings, and Distinct confirms there are no repeats.
            Assert.Equal(6, all.Select(Joined).Distinct().Count());
            // The input array keeps its original order after permuting.
            Assert.Equal(new[] { "a", "b", "c" }, items);
            // Combinations of two come out in the order that drops the first, then the second,
            // then the third item.
            Assert.Equal(new[] { "bc", "ac", "ab" }, PermutationAndCombination<string>.GetCombination(items, 2).Select(Joined));
            // Permutations of two list each combination followed by its reverse.
            Assert.Equal(new[] { "bc", "cb", "ac", "ca", "ab", "ba" }, PermutationAndCombination<string>.GetPermutation(items, 2).Select(Joined));
            // Positions outside the range stay where they are.
            Assert.Equal(new[] { "abc", "acb" }, PermutationAndCombination<string>.GetPermutation(items, 1, 2).Select(Joined));
        }

        [Fact]
        public void PermutationsAndCombinations_Bounds()
        {
            var items = new[] { 1, 2, 3 };
            // With three items the valid positions are 0 to 2, so an end of 3 or a negative start
            // gives null.
            Assert.Null(PermutationAndCombination<int>.GetPermutation(items, 0, 3));
            Assert.Null(PermutationAndCombination<int>.GetPermutation(items, -1, 2));
            // A start after the end gives an empty list rather than null.
            Assert.Empty(PermutationAndCombination<int>.GetPermutation(items, 2, 1));
            // Asking for more items than exist gives null for both permutations and combinations.
            // An empty input gives an empty list.
            Assert.Null(PermutationAndCombination<int>.GetPermutation(items, 4));
            Assert.Null(PermutationAndCombination<int>.GetCombination(items, 4));
            Assert.Empty(PermutationAndCombination<int>.GetPermutation(new int[0]));
            int a = 1, b = 2;
            PermutationAndCombination<int>.Swap(ref a, ref b);
            Assert.Equal(new[] { 2, 1 }, new[] { a, b });
        }

        // Job 19
        [Fact]
        public void DrawingFrame_PaperSizes()
        {
            DrawingFrame a4 = DrawingFrame.GetSize(eDrawingFrame.A4);
            // Width comes before height and is the longer side: A4 gives 297 by 210, and A0 gives
            // 1189 by 841.
            Assert.Equal(new[] { 297.0, 210 }, new[] { a4.Width, a4.Height });
            Assert.Equal(new[] { 1189.0, 841 }, new[] { new DrawingFrame(eDrawingFrame.A0).Width, new DrawingFrame(eDrawingFrame.A0).Height });
            Assert.Equal(594, new DrawingFrame(eDrawingFrame.A1).Height);
            Assert.Equal(594, new DrawingFrame(eDrawingFrame.A2).Width);
            Assert.Equal(420, new DrawingFrame(eDrawingFrame.A3).Width);
            // An enum value with no size of its own leaves the width at 0.
            Assert.Equal(0, new DrawingFrame((eDrawingFrame)9).Width);
        }

        // Job 20
        [Fact]
        public void ConfigParas_ReadsTheHostConfig()
        {
            // App.config of this test assembly sets DataFolder ".\Data" and ModelCache 20.
            Assert.Equal(System.AppDomain.CurrentDomain.BaseDirectory + "Data", ConfigParas.DataFolder);
            Assert.Equal(20, ConfigParas.ModelCache);
            string folder = ConfigParas.DataFolder;
            // The setter overwrites the static value, so the finally block puts the earlier folder
            // back for the other tests.
            try
            {
                ConfigParas.DataFolder = "/srv/pumps";
                Assert.Equal("/srv/pumps", ConfigParas.DataFolder);
            }
            finally
            {
                ConfigParas.DataFolder = folder;
            }
        }

        // Job 21
        [Fact]
        public void CloseEventArgs_FromADialogResult()
        {
            CloseEventArgs received = null;
            CloseHandler handler = (sender, e) => received = e;
            // The handler is called directly and receives the same CloseEventArgs that was built
            // from DialogResult.OK.
            handler(this, new CloseEventArgs(DialogResult.OK));
            Assert.Equal(CloseEventArgs.eOperation.OK, received.Opeartion);
            Assert.Equal(CloseEventArgs.eOperation.Cancel, new CloseEventArgs(DialogResult.Cancel).Opeartion);
            // DialogResult.Yes maps to Cancel, just as Cancel does.
            Assert.Equal(CloseEventArgs.eOperation.Cancel, new CloseEventArgs(DialogResult.Yes).Opeartion);
            // The eOperation constructor keeps the given operation unchanged.
            Assert.Equal(CloseEventArgs.eOperation.Continue, new CloseEventArgs(CloseEventArgs.eOperation.Continue).Opeartion);
        }

        [Fact]
        public void EventArgs_CarryWhatTheSenderGaveThroughTheirHandlers()
        {
            var seen = new List<object>();
            ((TagEventHandler)((s, e) => seen.Add(e.GetTag())))(this, new TagEventArgs("t"));
            ((Tag2EventHandler)((s, e) => seen.Add(e.GetTag1() + "/" + e.GetTag2())))(this, new Tag2EventArgs("a"));
            ((Tag3EventHandler)((s, e) => seen.Add(e.GetTag3())))(this, new Tag3EventArgs("a", "b", 3));
            ((DispOperateInfoHandler)((s, e) => seen.Add(e.Info)))(this, new OperateInfoEventArgs("info"));
            ((DispOperateInfoExColorHandler)((s, e) => seen.Add(e.Color)))(this, new OperateInfoExColorEventArgs("x", Color.Red));
            ((FeatPointHandler)((s, e) => seen.Add(e.FeatPoint.Y)))(this, new FeatPointEventArgs(new FeatPoint(1, 2)));
            ((BoolEventHandler)((s, e) => seen.Add(e.GetFlag())))(this, new BoolEventArgs(true));
            ((LongEventHandler)((s, e) => seen.Add(e.ID)))(this, new LongEventArgs(5000000000));
            // Tag2EventArgs given one value leaves its second tag adding nothing, so the joined
            // text is "a/". FeatPoint.Y comes back as a double, and LongEventArgs keeps a value
            // beyond the int range.
            Assert.Equal(new object[] { "t", "a/", 3, "info", Color.Red, 2.0, true, 5000000000L }, seen);

            var dict = new Dictionary<string, string> { { "k", "v" } };
            // StringDictEventArgs hands back the same dictionary it was given, so a change made
            // through GetDictionary shows in the caller's dictionary.
            new StringDictEventArgs(dict).GetDictionary()["k"] = "changed";
            Assert.Equal("changed", dict["k"]);
        }
    }
}
