/*
 * Static wrappers over PointToleranceParas text conversion; parsing turns empty input or a
 * negative grade into null instead of an object.
 */
using Elnotra.Model;

namespace Elnotra.Common
{
    /// <summary>
    /// 测试点与参照点的容差参数的接口
    /// </summary>
    public class PointToleranceConver
    {
        /// <summary>
        /// 复制容差参数 grade,minx,maxx,miny,maxy
        /// </summary>
        public static string ToDsString(PointToleranceParas point)
        {
            return PointToleranceParas.ToDsString(point);
        }

        /// <summary>
        /// 解析容差参数 minx,maxx,miny,maxy
        /// </summary>
        public static PointToleranceParas ToParameter(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
            {
                return null;
            }
            PointToleranceParas point = new PointToleranceParas(strPara);
            // Any parsed object whose grade is below zero is rejected, so callers get either null
            // or a grade of zero or more.
            if (point.ToleranceGrade < 0)
            {return null;}
            return point;
        }

    }
}
