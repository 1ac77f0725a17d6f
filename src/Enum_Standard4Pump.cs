/*
 * Enumerates pump standards and their tolerance grades; named standards take zero or positive
 * values, while custom and enterprise entries in both enums take negative ones.
 */
namespace Elnotra.Model
{
    /// <summary>
    /// 泵规范
    /// </summary>
    public enum eStandard4PumpSelect
    {
        /// <summary>
        /// 自定义
        /// </summary>
        自定义 = - 1,
        GB3216_2005 = 0,
        GB3216_2016 = 1,
        ISO9906_2012 = 2,
        API685_2020 = 3,
        企业标准1 = -2,
        企业标准2 = -3
    }

    /// <summary>
    ///  公差等级规范
    /// </summary>
    public enum eToleranceGrade
    {
        /// <summary>
        /// 一级
        /// </summary>
        GB3216_2005_1 = 0,
        /// <summary>
        /// 二级
        /// </summary>
        GB3216_2005_2 = 1,
        /// <summary>
        /// GB3216_2016 grades start at 10, leaving 2 to 9 unused after the two GB3216_2005 grades;
        /// ISO9906_2012 grades follow at 16 to 21.
        /// </summary>
        GB3216_2016_1U = 10,
        GB3216_2016_1E = 11,
        GB3216_2016_1B = 12,
        GB3216_2016_2B = 13,
        GB3216_2016_2U = 14,
        GB3216_2016_3B = 15,
        ISO9906_2012_1U = 16,
        ISO9906_2012_1E = 17,
        ISO9906_2012_1B = 18,
        ISO9906_2012_2B = 19,
        ISO9906_2012_2U = 20,
        ISO9906_2012_3B = 21,
        API685_2020 = 31,
        /// <summary>
        /// Enterprise grades use -20 and -30, ten times the pump-standard values -2 and -3.
        /// </summary>
        企业标准1 = -20,
        企业标准2 = -30,
        /// <summary>
        /// 自定义
        /// </summary>
        自定义 = -1,
        /// <summary>
        /// 未知
        /// </summary>
        Unknow = -100,
    }
}
