/*
 * Checks pump test tolerances from three sides. PointToleranceParas holds lower and upper ratios
 * for Q, H and P, plus an E value, for each grade. CrossPoint turns such ratios into an absolute
 * box around a FeatPoint, and CrossRatioPoint turns a box back into ratios. Text forms and
 * reasonableness checks are compared for all three. The company standard lives in static state on
 * PointToleranceParasHepler, so its test resets it afterwards; the last tests check localized
 * names of standards and grades and the culture codes of languages.
 */
using Elnotra.Common;
using Xunit;

namespace Elnotra.Model.Tests
{
    /// <summary>
    /// Jobs 11 to 14: tolerance parameters, tolerance boxes, names of standards and languages.
    /// </summary>
    public class ToleranceTests
    {
        /// <summary>
        /// Puts the seven ratios in a fixed order (Q min and max, H min and max, P min and max,
        /// then E min) to match the expected arrays below.
        /// </summary>
        private static double[] Ratios(PointToleranceParas tol)
        {
            return new[] { tol.TolRatioMinQ, tol.TolRatioMaxQ, tol.TolRatioMinH, tol.TolRatioMaxH, tol.TolRatioMinP, tol.TolRatioMaxP, tol.TolRatioMinE };
        }

        private static double[] Box(CrossPoint box)
        {
            // The box order is MinX, MaxX, MinY, MaxY, the same order that ToDsString writes.
            return new[] { box.MinX, box.MaxX, box.MinY, box.MaxY };
        }

        private static void AssertClose(double[] expected, double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int k = 0; k < expected.Length; k++)
            {
                // Comparing to 9 decimal places lets ratios such as 0.955 pass despite binary
                // rounding.
                Assert.Equal(expected[k], actual[k], 9);
            }
        }

        // Job 11
        [Fact]
        public void ToleranceParas_RatiosOfAGrade()
        {
            var tol = new PointToleranceParas(eToleranceGrade.GB3216_2005_1);
            // This grade sets only Q, H and E. P keeps its defaults 0 and -1, and E gets 0.03,
            // which is also what GetTolerance4Eta returns.
            AssertClose(new[] { 0.955, 1.045, 0.97, 1.03, 0, -1, 0.03 }, Ratios(tol));
            Assert.Equal(0, tol.ToleranceGrade);
            Assert.Equal(0.03, PointToleranceParas.GetTolerance4Eta(eToleranceGrade.GB3216_2005_1));
        }

        [Fact]
        public void ToleranceParas_GradeTable()
        {
            AssertClose(new[] { 0.92, 1.08, 0.95, 1.05, 0, -1, 0.05 }, Ratios(new PointToleranceParas(eToleranceGrade.GB3216_2005_2)));
            // Grades that include P give it real limits, while the 2005 grade 2 leaves P at 0 and
            // -1.
            AssertClose(new[] { 0.92, 1.08, 0.95, 1.05, 1, 1.08, 0.05 }, Ratios(new PointToleranceParas(eToleranceGrade.GB3216_2016_2B)));
            AssertClose(new[] { 1, 1.1, 1, 1.06, 1, 1.1, 0 }, Ratios(new PointToleranceParas(eToleranceGrade.ISO9906_2012_1U)));
            AssertClose(new[] { 1, 1.16, 1, 1.1, 1, 1.16, 0.05 }, Ratios(new PointToleranceParas(eToleranceGrade.ISO9906_2012_2U)));
            // API685_2020 has equal lower and upper ratios of 1 for Q and P, which matters for
            // IsReasonable below.
            AssertClose(new[] { 1, 1, 1, 1.04, 1, 1, 0 }, Ratios(new PointToleranceParas(eToleranceGrade.API685_2020)));
            // A grade without a branch of its own gets the Q and H limits only.
            AssertClose(new[] { 0.92, 1.08, 0.95, 1.05, 0, -1, 0 }, Ratios(new PointToleranceParas(eToleranceGrade.Unknow)));

            // ResetGrade sets only what the grade lists: P stays from the earlier grade.
            var tol = new PointToleranceParas(eToleranceGrade.GB3216_2016_3B);
            // MaxP keeps 1.09 from the first grade, while ToleranceGrade takes the new grade's 0.
            tol.ResetGrade(eToleranceGrade.GB3216_2005_1);
            Assert.Equal(1.09, tol.TolRatioMaxP);
            Assert.Equal(0, tol.ToleranceGrade);
        }

        [Fact]
        public void ToleranceParas_EfficiencyAllowance()
        {
            Assert.Equal(0.05, PointToleranceParas.GetTolerance4Eta(eToleranceGrade.GB3216_2005_2));
            Assert.Equal(0, PointToleranceParas.GetTolerance4Eta(eToleranceGrade.GB3216_2016_1E));
            // ISO9906_2012_3B allows 0.07, and grades without an E allowance give 0.
            Assert.Equal(0.07, PointToleranceParas.GetTolerance4Eta(eToleranceGrade.ISO9906_2012_3B));
            Assert.Equal(0, PointToleranceParas.GetTolerance4Eta(eToleranceGrade.API685_2020));
        }

        [Fact]
        public void ToleranceParas_PercentInputIsStoredAsARatio()
        {
            // These setters treat their values as percentages and divide by 100: 105 becomes 1.05
            // and 91 becomes 0.91.
            var tol = new PointToleranceParas { TolRatioMaxQ = 105, TolRatioMinQ = 95, TolRatioMaxH = 90, TolRatioMinE = 91 };
            Assert.Equal(1.05, tol.TolRatioMaxQ, 9);
            Assert.Equal(0.95, tol.TolRatioMinQ, 9);
            // TolRatioMaxH keeps 90 as given, so not every setter converts.
            Assert.Equal(90, tol.TolRatioMaxH);
            Assert.Equal(0.91, tol.TolRatioMinE, 9);
        }

        [Fact]
        public void ToleranceParas_TextForms()
        {
            // Four fields are Q min, Q max, H min and H max. The first, 90.5, is stored as 0.905,
            // the rest stay as written, and ToleranceGrade becomes 1.
            var four = new PointToleranceParas("90.5,1.1,0.95,1.05");
            Assert.Equal(1, four.ToleranceGrade);
            AssertClose(new[] { 0.905, 1.1, 0.95, 1.05, 0, -1, 0 }, Ratios(four));

            string text = new PointToleranceParas(eToleranceGrade.GB3216_2016_1B).ToDsString();
            // Eight fields write the grade first, then the seven ratios in the same order as
            // Ratios.
            Assert.Equal("12,0.95,1.05,0.97,1.03,1,1.04,0.03", text);
            // PointToleranceConver reads and writes the same eight-field text, and the copy
            // constructor keeps every field.
            PointToleranceParas eight = PointToleranceConver.ToParameter(text);
            Assert.Equal(12, eight.ToleranceGrade);
            Assert.Equal(text, PointToleranceConver.ToDsString(eight));
            Assert.Equal(text, PointToleranceParas.ToDsString(new PointToleranceParas(eight)));
            // Even inside CurveTests.UnderDecimalComma the text must read and write with a decimal
            // point.
            CurveTests.UnderDecimalComma(() => Assert.Equal(text, new PointToleranceParas(text).ToDsString()));

            // Five fields match neither layout. The constructor sets ToleranceGrade to -100, and
            // PointToleranceConver returns null, as it does for empty text.
            Assert.Equal(-100, new PointToleranceParas("1,2,3,4,5").ToleranceGrade);
            Assert.Null(PointToleranceConver.ToParameter("1,2,3,4,5"));
            Assert.Null(PointToleranceConver.ToParameter(""));
            Assert.Null(PointToleranceParas.ToDsString(null));
            // Fewer than four fields keep every default.
            AssertClose(new[] { 0, -1, 0, -1, 0, -1, 0.0 }, Ratios(PointToleranceConver.ToParameter("1,2")));
        }

        [Fact]
        public void ToleranceParas_Reasonableness()
        {
            var api = new PointToleranceParas(eToleranceGrade.API685_2020);
            // API685_2020 has equal bounds for Q and P, so it passes only when the argument allows
            // a minimum to equal its maximum.
            Assert.True(api.IsReasonable(true));
            Assert.False(api.IsReasonable(false));
            Assert.True(new PointToleranceParas(eToleranceGrade.GB3216_2016_2B).IsReasonable(false));
            // The defaults have a max of -1 below a min of 0, so they fail even when equal bounds
            // are allowed. "1,1.1,1.05,1" fails because the H min of 1.05 exceeds the H max of 1.
            Assert.False(new PointToleranceParas().IsReasonable(true));
            Assert.False(new PointToleranceParas("1,1.1,1.05,1").IsReasonable(true));
        }

        [Fact]
        public void CompanyStandard1_DefaultsUntilInitialised()
        {
            try
            {
                // Passing nulls restores the built-in company standard, whose ratios are checked
                // next.
                PointToleranceParasHepler.InitialCorpStd1(null, null);
                AssertClose(new[] { 0.92, 1.08, 0.99, 1.1, 1, 1.16, 0.05 }, Ratios(new PointToleranceParas(eToleranceGrade.企业标准1)));

                var corp = new PointToleranceParas("-20,0.9,1.2,0.98,1.2,1,1.3,0.06");
                // After InitialCorpStd1, the company grade takes the given ratios, the grade
                // number -20 and the given name.
                PointToleranceParasHepler.InitialCorpStd1(corp, "Corp A");
                Assert.Equal("Corp A", PointToleranceParasHepler.CorpToleranceName1);
                AssertClose(new[] { 0.9, 1.2, 0.98, 1.2, 1, 1.3, 0.06 }, Ratios(new PointToleranceParas(eToleranceGrade.企业标准1)));
                Assert.Equal(-20, new PointToleranceParas(eToleranceGrade.企业标准1).ToleranceGrade);
            }
            finally
            {
                // The company standard is static, so it is reset in finally to keep other tests
                // independent of this one.
                PointToleranceParasHepler.InitialCorpStd1(null, null);
            }
        }

        // Job 12
        [Fact]
        public void CrossPoint_BoxAroundATestPointFromAGrade()
        {
            // The box bounds are the centre times the grade's ratios: X gives 100 × 0.92..1.08 =
            // 92..108, and Y gives 50 × 0.95..1.05 = 47.5..52.5.
            var box = new CrossPoint(new FeatPoint(100, 50), eToleranceGrade.GB3216_2016_2B);
            AssertClose(new[] { 92, 108, 47.5, 52.5 }, Box(box));
            Assert.Equal("92,108,47.5,52.5", box.ToDsString());
            Assert.True(box.IsReasonable(new FeatPoint(100, 50), false));
        }

        [Fact]
        public void CrossPoint_FromParametersFromAReferenceBoxAndFromText()
        {
            var center = new FeatPoint(100, 50);
            // With GB3216_2005_1, the Q ratios 0.955..1.045 give 95.5..104.5 and the H ratios
            // 0.97..1.03 give 48.5..51.5.
            AssertClose(new[] { 95.5, 104.5, 48.5, 51.5 }, Box(new CrossPoint(center, new PointToleranceParas(eToleranceGrade.GB3216_2005_1))));

            var refBox = new CrossPoint("90,110,45,55");
            // The reference box is scaled by the ratio of the new centre to the old one: 90/100 ×
            // 200 = 180 and 55/50 × 100 = 110.
            AssertClose(new[] { 180, 220, 90, 110.0 }, Box(new CrossPoint(new FeatPoint(200, 100), center, refBox)));

            // Three fields, or a null centre, leave the defaults 0, -1, 0, -1.
            AssertClose(new[] { 0, -1, 0, -1.0 }, Box(new CrossPoint("1,2,3")));
            AssertClose(new[] { 0, -1, 0, -1.0 }, Box(new CrossPoint(null, eToleranceGrade.GB3216_2016_2B)));
            Assert.Null(CrossPoint.ToDsString(null));
            Assert.Equal("90,110,45,55", CrossPoint.ToDsString(refBox));
            CurveTests.UnderDecimalComma(() => Assert.Equal("69.5,81,24.7,27.3", new CrossPoint("69.5,81,24.7,27.3").ToDsString()));
        }

        [Fact]
        public void CrossPoint_ReasonablenessWithACentreOnAnEdge()
        {
            var box = new CrossPoint("90,110,45,55");
            // A centre on the MinX edge counts as inside only when the flag is true.
            Assert.True(box.IsReasonable(new FeatPoint(90, 50), true));
            Assert.False(box.IsReasonable(new FeatPoint(90, 50), false));
            // A centre above MaxY or below MinY fails even with the flag set to true.
            Assert.False(box.IsReasonable(new FeatPoint(100, 56), true));
            Assert.False(box.IsReasonable(new FeatPoint(100, 44), true));
            var flat = new CrossPoint("100,100,45,55");
            // A box whose MinX equals its MaxX passes only when the flag allows equal bounds.
            Assert.True(flat.IsReasonable(true));
            Assert.False(flat.IsReasonable(false));
            // The default box has its max below its min and rejects the origin.
            Assert.False(new CrossPoint().IsReasonable(new FeatPoint(0, 0), true));
        }

        [Fact]
        public void CrossRatioPoint_RatiosOfABoxAndNearAZeroCentre()
        {
            // The ratios are the box bounds divided by the centre: 90/100, 110/100, 45/50 and
            // 55/50.
            var ratios = new CrossRatioPoint(new FeatPoint(100, 50), new CrossPoint("90,110,45,55"));
            Assert.Equal("0.9,1.1,0.9,1.1", ratios.ToDsString());
            Assert.True(ratios.IsReasonable(false));

            var nearZero = new CrossRatioPoint(new FeatPoint(0.0005, 0), new CrossPoint("90,110,45,55"));
            // A centre near zero gives 0.92,1.08,0.95,1.05, the same ratios as the GB3216_2016_2B
            // grade, instead of dividing by that centre.
            Assert.Equal("0.92,1.08,0.95,1.05", CrossRatioPoint.ToDsString(nearZero));

            // A null centre with a default box, and text with only two fields, both give ratios of
            // 1.
            Assert.Equal("1,1,1,1", new CrossRatioPoint(null, new CrossPoint()).ToDsString());
            // All-equal ratios pass only when equal bounds are allowed, and a min above its max
            // fails.
            Assert.True(new CrossRatioPoint().IsReasonable(true));
            Assert.False(new CrossRatioPoint().IsReasonable(false));
            Assert.False(new CrossRatioPoint("1.1,0.9,1,1").IsReasonable(true));
            Assert.Equal("1,1,1,1", new CrossRatioPoint("0.9,1.1").ToDsString());
            Assert.Equal("0.92,1.08,0.95,1.05", new CrossRatioPoint(null, eToleranceGrade.GB3216_2016_2B).ToDsString());
            CurveTests.UnderDecimalComma(() => Assert.Equal("0.9,1.1,0.95,1.05", new CrossRatioPoint("0.9,1.1,0.95,1.05").ToDsString()));
            Assert.Null(CrossRatioPoint.ToDsString(null));
        }

        // Job 13
        [Fact]
        public void Names_OfStandardsAndGrades()
        {
            // GetStandardNameOnly names the standard without its grade, and the user-defined
            // grade's name depends on the language.
            Assert.Equal("特殊标准", PointToleranceParasHepler.GetStandardNameOnly(eLocalizationType.zhCN, eToleranceGrade.自定义));
            Assert.Equal("Special Standard", PointToleranceParasHepler.GetStandardNameOnly(eLocalizationType.enUS, eToleranceGrade.自定义));
            Assert.Equal("GB3216", PointToleranceParasHepler.GetStandardNameOnly(eLocalizationType.enUS, eToleranceGrade.GB3216_2005_1));
            Assert.Equal("ISO9906", PointToleranceParasHepler.GetStandardNameOnly(eLocalizationType.zhCN, eToleranceGrade.ISO9906_2012_2B));
            Assert.Equal("API685", PointToleranceParasHepler.GetStandardNameOnly(eLocalizationType.zhCN, eToleranceGrade.API685_2020));

            Assert.Equal("自定义", PointToleranceParasHepler.GetToleranceName(eLocalizationType.zhCN, eToleranceGrade.自定义));
            Assert.Equal("user-defined", PointToleranceParasHepler.GetToleranceName(eLocalizationType.enUS, eToleranceGrade.自定义));
            Assert.Equal("1B", PointToleranceParasHepler.GetToleranceName(eLocalizationType.enUS, eToleranceGrade.ISO9906_2012_1B));
            // GB3216_2005_1 gives its Chinese grade name even when enUS is requested, and Unknow
            // gives an empty string.
            Assert.Equal("一级", PointToleranceParasHepler.GetToleranceName(eLocalizationType.enUS, eToleranceGrade.GB3216_2005_1));
            Assert.Equal("", PointToleranceParasHepler.GetToleranceName(eLocalizationType.zhCN, eToleranceGrade.Unknow));

            // The English, Chinese and short names include the year or the grade, and Unknow gives
            // an empty string from all three.
            Assert.Equal("GB/T 3216：2016 Grade 2B", PointToleranceParasHepler.GetStandardNameEn(eToleranceGrade.GB3216_2016_2B));
            Assert.Equal("GB3216：2005 II级", PointToleranceParasHepler.GetStandardNameCn(eToleranceGrade.GB3216_2005_2));
            Assert.Equal("GB3216 / 1U", PointToleranceParasHepler.GetStandardNameEn_Short(eToleranceGrade.GB3216_2016_1U));
            Assert.Equal("", PointToleranceParasHepler.GetStandardNameEn(eToleranceGrade.Unknow));
            Assert.Equal("", PointToleranceParasHepler.GetStandardNameCn(eToleranceGrade.Unknow));
            Assert.Equal("", PointToleranceParasHepler.GetStandardNameEn_Short(eToleranceGrade.Unknow));
        }

        [Fact]
        public void StandardOfAGrade()
        {
            // GetStandard maps a grade to its standard and year. Unknow falls back to the
            // user-defined standard, whose name is empty.
            Assert.Equal(eStandard4PumpSelect.GB3216_2005, PointToleranceParasHepler.GetStandard(eToleranceGrade.GB3216_2005_2));
            Assert.Equal(eStandard4PumpSelect.GB3216_2016, PointToleranceParasHepler.GetStandard(eToleranceGrade.GB3216_2016_2B));
            Assert.Equal(eStandard4PumpSelect.ISO9906_2012, PointToleranceParasHepler.GetStandard(eToleranceGrade.ISO9906_2012_1E));
            Assert.Equal(eStandard4PumpSelect.企业标准2, PointToleranceParasHepler.GetStandard(eToleranceGrade.企业标准2));
            Assert.Equal(eStandard4PumpSelect.自定义, PointToleranceParasHepler.GetStandard(eToleranceGrade.Unknow));
            Assert.Equal("GB/T 3216-2016", PointToleranceParasHepler.GetStandardName(eStandard4PumpSelect.GB3216_2016));
            Assert.Equal("企业标准", PointToleranceParasHepler.GetStandardName(eStandard4PumpSelect.企业标准1));
            Assert.Equal("", PointToleranceParasHepler.GetStandardName(eStandard4PumpSelect.自定义));
        }

        // Job 14
        [Fact]
        public void Languages_NamesAndCultureCodes()
        {
            // GetCultureInfoName and GetCnLanguage link the enum, the culture code and the Chinese
            // name, so going through the code gives the same name as the enum.
            Assert.Equal("ja-JP", LoalizationHelper.GetCultureInfoName(eLocalizationType.ja));
            Assert.Equal("日文", LoalizationHelper.GetCnLanguage(LoalizationHelper.GetCultureInfoName(eLocalizationType.ja)));
            Assert.Equal("英文", LoalizationHelper.GetCnLanguage(eLocalizationType.enGB));
            // GetCnLanguage also takes culture codes directly, including "zh-CHT".
            Assert.Equal("繁体中文", LoalizationHelper.GetCnLanguage("zh-CHT"));
            // Languages without a name of their own fall back to simplified Chinese.
            Assert.Equal("zh-CN", LoalizationHelper.GetCultureInfoName(eLocalizationType.pt));
            Assert.Equal("中文", LoalizationHelper.GetCnLanguage(eLocalizationType.pt));
            Assert.Equal("中文", LoalizationHelper.GetCnLanguage((string)null));
            // Null and the upper-case "JA-JP" are not matched and get the default Chinese name, so
            // the code match is case-sensitive.
            Assert.Equal("中文", LoalizationHelper.GetCnLanguage("JA-JP"));
        }
    }
}
