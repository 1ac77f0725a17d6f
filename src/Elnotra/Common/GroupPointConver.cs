/*
 * Converts a GroupPoint to and from comma-separated text of six fields in the order ID, Q, H, E,
 * P, NPSH, using invariant culture for the numbers, so ToParameter reads back what ToDsString
 * writes.
 */
using System;
using System.Globalization;
using Elnotra.Model;

namespace Elnotra.Common
{
    /// <summary>
    /// 算法数据转换
    /// </summary>
    public class GroupPointConver
    {
        /// <summary>
        /// 工况点转成文本 ID,Q,H,E,P
        /// </summary>
        public static string ToDsString(GroupPoint point)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", point.ID, point.Q, point.H, point.E, point.P, point.NPSH);
        }

        /// <summary>
        /// 文本转换为工况点： ID,Q,H,E,P
        /// </summary>
        public static GroupPoint ToParameter(string strPara)
        {
            // At least six fields are needed; with fewer, the index access throws, and any extra
            // fields are ignored. The ID is parsed with the current culture.
            string[] strRes = strPara.Split(new char[] { ',' });
            GroupPoint point = new GroupPoint()
            {
                ID = Convert.ToInt32(strRes[0]),
                Q = Convert.ToDouble(strRes[1], CultureInfo.InvariantCulture),
                H = Convert.ToDouble(strRes[2], CultureInfo.InvariantCulture),
                E = Convert.ToDouble(strRes[3], CultureInfo.InvariantCulture),
                P = Convert.ToDouble(strRes[4], CultureInfo.InvariantCulture),
                NPSH = Convert.ToDouble(strRes[5], CultureInfo.InvariantCulture) 
            };
            return point;
        }

    }
}
