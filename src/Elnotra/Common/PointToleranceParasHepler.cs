/*
 * Maps tolerance grades and pump-test standards to display text and links each grade to its
 * standard. It also holds process-wide static slots for two sets of custom tolerance parameters
 * and their names. All the name lookups are switch statements or enum-name checks with no shared
 * state; only the Corp properties keep state, and that state is global to the process. Unknown
 * values map to an empty string, except GetStandard, which falls back to 自定义, and
 * GetStandardNameOnly, which falls back to a localized label.
 */
using System;
using Elnotra.Model;

namespace Elnotra.Common
{
    public class PointToleranceParasHepler
    {
        /// <summary>
        /// Static, so one value is shared by every caller in the process; it stays null until
        /// InitialCorpStd1 or the setter assigns it.
        /// </summary>
        public static PointToleranceParas CorpToleranceParas1 { get; set; }

        public static string CorpToleranceName1 { get; set; }

        /// <summary>
        /// The second slot has no initializer method and is filled only through its own setter,
        /// along with CorpToleranceName2.
        /// </summary>
        public static PointToleranceParas CorpToleranceParas2 { get; set; }

        public static string CorpToleranceName2 { get; set; }

        /// <summary>
        /// Fills slot 1 only; the parameters are stored as passed, so later changes to that object
        /// are seen through CorpToleranceParas1.
        /// </summary>
        public static void InitialCorpStd1(PointToleranceParas CorpToleranceParas, string CorpToleranceName)
        {
            CorpToleranceParas1 = CorpToleranceParas;
            CorpToleranceName1 = CorpToleranceName;
        }

        /// <summary>
        /// Gives the display name for a whole standard rather than a grade; 自定义 has no case here,
        /// so it yields an empty string.
        /// </summary>
        public static string GetStandardName(eStandard4PumpSelect StandardEnum)
        {
            switch (StandardEnum)
            {
                case eStandard4PumpSelect.GB3216_2005:
                    return "GB/T 3216-2005";
                case eStandard4PumpSelect.GB3216_2016:
                    return "GB/T 3216-2016";
                case eStandard4PumpSelect.ISO9906_2012:
                    return "ISO9906-2012";
                case eStandard4PumpSelect.API685_2020:
                    return "API685-2020";
                case eStandard4PumpSelect.企业标准1:
                    return "企业标准";
                case eStandard4PumpSelect.企业标准2:
                    return "企业标准2";
                // Any value without a case, including 自定义, returns an empty string rather than
                // throwing.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns only the standard family without year or grade. The checks run in order, so the
        /// explicit API685_2020 test is made before the name-substring tests.
        /// </summary>
        public static string GetStandardNameOnly(eLocalizationType location, eToleranceGrade tolerance)
        {
            if (tolerance == eToleranceGrade.API685_2020)
                return "API685";

            // Matching on the enum member's name covers every GB3216 grade of either year, e.g.
            // GB3216_2016_2B yields "GB3216".
            if (tolerance.ToString().Contains("GB3216"))
                return "GB3216";

            // Covers every ISO9906_2012 grade the same way; grades matching none of the three
            // checks, such as 自定义 and 企业标准1, fall through to the localized label below.
            if (tolerance.ToString().Contains("ISO9906"))
                return "ISO9906";

            // Every localization other than zhCN gets the English label.
            if (location == eLocalizationType.zhCN)
                return "特殊标准";
            else
                return "Special Standard";
        }

        /// <summary>
        /// Returns only the grade label, not its standard, so callers pair it with
        /// GetStandardNameOnly or GetStandard when the standard matters.
        /// </summary>
        public static string GetToleranceName(eLocalizationType location, eToleranceGrade tolerance)
        {
            switch (tolerance)
            {
                // The GB3216_2005 grades are the only ones given Chinese labels here; the 2016 and
                // ISO grades use their short codes.
                case eToleranceGrade.GB3216_2005_1:
                    return "一级";
                case eToleranceGrade.GB3216_2005_2:
                    return "二级";
                case eToleranceGrade.GB3216_2016_1B:
                    return "1B";
                case eToleranceGrade.GB3216_2016_1U:
                    return "1U";
                case eToleranceGrade.GB3216_2016_1E:
                    return "1E";
                case eToleranceGrade.GB3216_2016_2U:
                    return "2U";
                case eToleranceGrade.GB3216_2016_2B:
                    return "2B";
                case eToleranceGrade.GB3216_2016_3B:
                    return "3B";
                // ISO9906_2012 grades reuse the same codes as the GB3216_2016 grades, e.g. both 1B
                // grades return "1B", so the label alone cannot tell the two standards apart.
                case eToleranceGrade.ISO9906_2012_1B:
                    return "1B";
                case eToleranceGrade.ISO9906_2012_1U:
                    return "1U";
                case eToleranceGrade.ISO9906_2012_1E:
                    return "1E";
                case eToleranceGrade.ISO9906_2012_2U:
                    return "2U";
                case eToleranceGrade.ISO9906_2012_2B:
                    return "2B";
                case eToleranceGrade.ISO9906_2012_3B:
                    return "3B";
                case eToleranceGrade.API685_2020:
                    return "API685";
                // 自定义 is the only grade whose label depends on the location argument; every other
                // case ignores it.
                case eToleranceGrade.自定义:
                    if (location == eLocalizationType.zhCN)
                        return "自定义"; 
                    else
                        return "user-defined";
                case eToleranceGrade.企业标准1:
                    return "企业标准";
                case eToleranceGrade.企业标准2:
                    return "企业标准2";
                // Unlisted grades give an empty label.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps each grade to the standard it belongs to, several grades to one standard, e.g. all
        /// six GB3216_2016 grades map to GB3216_2016.
        /// </summary>
        public static eStandard4PumpSelect GetStandard(eToleranceGrade tolerance)
        {
            switch (tolerance)
            {
                // Both GB3216_2005 grades share one standard value.
                case eToleranceGrade.GB3216_2005_1:
                    return eStandard4PumpSelect.GB3216_2005;
                case eToleranceGrade.GB3216_2005_2:
                    return eStandard4PumpSelect.GB3216_2005;
                case eToleranceGrade.GB3216_2016_1B:
                    return eStandard4PumpSelect.GB3216_2016;
                case eToleranceGrade.GB3216_2016_1U:
                    return eStandard4PumpSelect.GB3216_2016;
                case eToleranceGrade.GB3216_2016_1E:
                    return eStandard4PumpSelect.GB3216_2016;
                case eToleranceGrade.GB3216_2016_2U:
                    return eStandard4PumpSelect.GB3216_2016;
                case eToleranceGrade.GB3216_2016_2B:
                    return eStandard4PumpSelect.GB3216_2016;
                case eToleranceGrade.GB3216_2016_3B:
                    return eStandard4PumpSelect.GB3216_2016;
                case eToleranceGrade.ISO9906_2012_1B:
                    return eStandard4PumpSelect.ISO9906_2012;
                case eToleranceGrade.ISO9906_2012_1U:
                    return eStandard4PumpSelect.ISO9906_2012;
                case eToleranceGrade.ISO9906_2012_1E:
                    return eStandard4PumpSelect.ISO9906_2012;
                case eToleranceGrade.ISO9906_2012_2U:
                    return eStandard4PumpSelect.ISO9906_2012;
                case eToleranceGrade.ISO9906_2012_2B:
                    return eStandard4PumpSelect.ISO9906_2012;
                case eToleranceGrade.ISO9906_2012_3B:
                    return eStandard4PumpSelect.ISO9906_2012;
                case eToleranceGrade.API685_2020:
                    return eStandard4PumpSelect.API685_2020;
                // Custom and 企业标准 grades map to the eStandard4PumpSelect members with matching
                // names.
                case eToleranceGrade.自定义:
                    return eStandard4PumpSelect.自定义;
                case eToleranceGrade.企业标准1:
                    return eStandard4PumpSelect.企业标准1;
                case eToleranceGrade.企业标准2:
                    return eStandard4PumpSelect.企业标准2;
                // Unlike the name lookups, an unknown grade maps to 自定义 instead of an empty
                // result, so callers always get a standard value back.
                default:
                    return eStandard4PumpSelect.自定义;
            }
        }

        /// <summary>
        /// Full English display names that combine standard, year and grade; the year is separated
        /// by a full-width colon.
        /// </summary>
        public static string GetStandardNameEn(eToleranceGrade tolerance)
        {
            switch (tolerance)
            {
                // The 2005 grades use Roman numerals, and the 2016 and ISO grades use their codes
                // after the word Grade.
                case eToleranceGrade.GB3216_2005_1:
                    return "GB/T 3216：2005 Grade I";
                case eToleranceGrade.GB3216_2005_2:
                    return "GB/T 3216：2005 Grade II";
                case eToleranceGrade.GB3216_2016_1B:
                    return "GB/T 3216：2016 Grade 1B";
                case eToleranceGrade.GB3216_2016_1U:
                    return "GB/T 3216：2016 Grade 1U";
                case eToleranceGrade.GB3216_2016_1E:
                    return "GB/T 3216：2016 Grade 1E";
                case eToleranceGrade.GB3216_2016_2U:
                    return "GB/T 3216：2016 Grade 2U";
                case eToleranceGrade.GB3216_2016_2B:
                    return "GB/T 3216：2016 Grade 2B";
                case eToleranceGrade.GB3216_2016_3B:
                    return "GB/T 3216：2016 Grade 3B";
                case eToleranceGrade.ISO9906_2012_1B:
                    return "IS09906：2012 Grade 1B";
                case eToleranceGrade.ISO9906_2012_1U:
                    return "IS09906：2012 Grade 1U";
                case eToleranceGrade.ISO9906_2012_1E:
                    return "IS09906：2012 Grade 1E";
                case eToleranceGrade.ISO9906_2012_2U:
                    return "IS09906：2012 Grade 2U";
                case eToleranceGrade.ISO9906_2012_2B:
                    return "IS09906：2012 Grade 2B";
                case eToleranceGrade.ISO9906_2012_3B:
                    return "IS09906：2012 Grade 3B";
                case eToleranceGrade.API685_2020:
                    return "API685：2020";
                // The custom and 企业标准 grades return the same text as in GetStandardNameCn.
                case eToleranceGrade.自定义:
                    return "自定义";
                case eToleranceGrade.企业标准1:
                    return "企业标准";
                case eToleranceGrade.企业标准2:
                    return "企业标准";
                // Unknown grades return an empty string.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Chinese display names in the same standard-and-year form as GetStandardNameEn, with the
        /// grade code after two spaces for the 2016 and ISO grades.
        /// </summary>
        public static string GetStandardNameCn(eToleranceGrade tolerance)
        {
            switch (tolerance)
            {
                // The 2005 grades end in a Roman numeral followed by 级.
                case eToleranceGrade.GB3216_2005_1:
                    return "GB3216：2005 I级";
                case eToleranceGrade.GB3216_2005_2:
                    return "GB3216：2005 II级";
                case eToleranceGrade.GB3216_2016_1B:
                    return "GB3216：2016  1B";
                case eToleranceGrade.GB3216_2016_1U:
                    return "GB3216：2016  1U";
                case eToleranceGrade.GB3216_2016_1E:
                    return "GB3216：2016  1E";
                case eToleranceGrade.GB3216_2016_2U:
                    return "GB3216：2016  2U";
                case eToleranceGrade.GB3216_2016_2B:
                    return "GB3216：2016  2B";
                case eToleranceGrade.GB3216_2016_3B:
                    return "GB3216：2016  3B";
                case eToleranceGrade.ISO9906_2012_1B:
                    return "IS09906：2012  1B";
                case eToleranceGrade.ISO9906_2012_1U:
                    return "IS09906：2012  1U";
                case eToleranceGrade.ISO9906_2012_1E:
                    return "IS09906：2012  1E";
                case eToleranceGrade.ISO9906_2012_2U:
                    return "IS09906：2012  2U";
                case eToleranceGrade.ISO9906_2012_2B:
                    return "IS09906：2012  2B";
                case eToleranceGrade.ISO9906_2012_3B:
                    return "IS09906：2012  3B";
                case eToleranceGrade.API685_2020:
                    return "API685：2020";
                case eToleranceGrade.自定义:
                    return "自定义";
                case eToleranceGrade.企业标准1:
                    return "企业标准";
                case eToleranceGrade.企业标准2:
                    return "企业标准";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Compact names in "standard / grade" form without the year.
        /// </summary>
        public static string GetStandardNameEn_Short(eToleranceGrade tolerance)
        {
            switch (tolerance)
            {
                // For grades shared by GB3216_2016 and ISO9906_2012, only the prefix differs, e.g.
                // "GB3216 / 1B" versus the ISO form.
                case eToleranceGrade.GB3216_2005_1:
                    return "GB3216 /I";
                case eToleranceGrade.GB3216_2005_2:
                    return "GB3216 / II";
                case eToleranceGrade.GB3216_2016_1B:
                    return "GB3216 / 1B";
                case eToleranceGrade.GB3216_2016_1U:
                    return "GB3216 / 1U";
                case eToleranceGrade.GB3216_2016_1E:
                    return "GB3216 / 1E";
                case eToleranceGrade.GB3216_2016_2U:
                    return "GB3216 / 2U";
                case eToleranceGrade.GB3216_2016_2B:
                    return "GB3216 / 2B";
                case eToleranceGrade.GB3216_2016_3B:
                    return "GB3216 / 3B";
                case eToleranceGrade.ISO9906_2012_1B:
                    return "IS09906 / 1B";
                case eToleranceGrade.ISO9906_2012_1U:
                    return "IS09906 / 1U";
                case eToleranceGrade.ISO9906_2012_1E:
                    return "IS09906 / 1E";
                case eToleranceGrade.ISO9906_2012_2U:
                    return "IS09906 / 2U";
                case eToleranceGrade.ISO9906_2012_2B:
                    return "IS09906 / 2B";
                case eToleranceGrade.ISO9906_2012_3B:
                    return "IS09906 / 3B";
                case eToleranceGrade.自定义:
                    return "自定义";
                case eToleranceGrade.API685_2020:
                    return "API685 ";
                case eToleranceGrade.企业标准1:
                    return "企业标准";
                case eToleranceGrade.企业标准2:
                    return "企业标准";
                // Unknown grades return an empty string.
                default:
                    return "";
            }
        }
    }
}
