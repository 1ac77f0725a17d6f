/*
 * Converts point lists to and from the "N|x,y|x,y" text form that FeatPointList writes, and joins
 * several lists into one string. The single-list writer hands off to FeatPointList.ToDsString, so
 * both classes share one format. The multi-list writer wraps those strings after a list count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

using Elnotra.Model;

namespace Elnotra.Common
{
    public class FeatPointsConver
    {
        public static string ToDsString(List<FeatPoint> points)
        {
            return FeatPointList.ToDsString(points);
        }

        public static List<FeatPoint> ToParameter(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
                return null;

            string[] ss = strPara.Split('|');
            int nCount = ss.Count();
            // The leading count field is never checked. Fewer than three parts, such as "1|0,0",
            // means fewer than two points and yields null.
            if (nCount < 3)
                return null;

            List<FeatPoint> points = new List<FeatPoint>();
            for (int k = 1; k < nCount; k++)
            {
                string[] pp = ss[k].Split(',');

                FeatPoint pt = new FeatPoint();
                pt.X = Convert.ToDouble(pp[0], CultureInfo.InvariantCulture);
                pt.Y = Convert.ToDouble(pp[1], CultureInfo.InvariantCulture);

                points.Add(pt);
            }
            return points;
        }
    }

    public class FeatPointssConver
    {
        public static string ToDsString(List<List<FeatPoint>> pointss)
        {
            if (pointss == null || pointss.Count == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            // Two lists give "2$2|0,0|1,1$1|5,5": the list count, then each list's own string
            // after '$'.
            sb.Append(pointss.Count);
            for (int k = 0; k < pointss.Count; k++)
            {
                sb.Append("$");
                sb.Append(FeatPointsConver.ToDsString(pointss[k]));
            }
            return sb.ToString();
        }
    }

}
