/*
 * Holds tolerance bounds as ratios to a center coordinate rather than as absolute values. It reads
 * them from the same comma-separated text form that ToDsString writes, takes them directly from a
 * tolerance grade, or derives them by dividing a CrossPoint's bounds by a center point.
 * IsReasonable checks that each ratio range is ordered.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;

namespace Elnotra.Model
{
    /// <summary>
    /// 两条相交线框长度的比值
    /// </summary>
    [Serializable]
    [DataContract]
    public class CrossRatioPoint
    {
        /// <summary>
        /// All four ratios default to 1, a zero-width range, so an unfilled instance passes
        /// IsReasonable(true) but fails IsReasonable(false).
        /// </summary>
        private double _tolMinRatioX = 1;
        private double _tolMaxRatioX = 1;
        private double _tolMinRatioY = 1;
        private double _tolMaxRatioY = 1;

        public CrossRatioPoint()
        { }

        public CrossRatioPoint(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
            {
                return;
            }
            // Parsing matches CrossPoint's: four invariant-culture fields in min/max X then
            // min/max Y order, defaults kept when fewer than four, and a non-numeric field throws.
            var strParas = strPara.Split(',');
            if (strParas.Count() < 4)
            {
                return;
            }
            MinRatioX = Convert.ToDouble(strParas[0], CultureInfo.InvariantCulture);
            MaxRatioX = Convert.ToDouble(strParas[1], CultureInfo.InvariantCulture);
            MinRatioY = Convert.ToDouble(strParas[2], CultureInfo.InvariantCulture);
            MaxRatioY = Convert.ToDouble(strParas[3], CultureInfo.InvariantCulture);
        }

        public CrossRatioPoint(FeatPoint centerPoint, eToleranceGrade grade)
        {
            // The grade's ratios are stored as they are, so the result matches what CrossPoint
            // multiplies a center by for the same grade.
            PointToleranceParas tol = new PointToleranceParas(grade);
            MinRatioX = tol.TolRatioMinQ;
            MaxRatioX = tol.TolRatioMaxQ;
            MinRatioY = tol.TolRatioMinH;
            MaxRatioY = tol.TolRatioMaxH;
        }

        public CrossRatioPoint(FeatPoint centerPoint, CrossPoint tol)
        {
            // If either argument is null, all four ratios stay at their default of 1.
            if (centerPoint == null || tol == null) return;
            // Coordinates within 0.001 of zero would make the division below blow up, so fixed
            // ratios are used for that axis instead.
            if (Math.Abs(centerPoint.X) < 0.001)
            {
                this.MinRatioX = 0.92;
                this.MaxRatioX = 1.08;
            }
            else
            {
                // This reverses CrossPoint's scaling, e.g. center X=200 with MinX=190 and MaxX=210
                // gives ratios 0.95 and 1.05.
                this.MinRatioX = tol.MinX / centerPoint.X;
                this.MaxRatioX = tol.MaxX / centerPoint.X;
            }

            // The Y axis gets the same near-zero guard independently, so one axis can use fixed
            // ratios while the other is derived.
            if (Math.Abs(centerPoint.Y) < 0.001)
            {
                this.MinRatioY = 0.95;
                this.MaxRatioY = 1.05;
            }
            else
            {
                this.MinRatioY = tol.MinY / centerPoint.Y;
                this.MaxRatioY = tol.MaxY / centerPoint.Y;
            }
        }

        [DataMember]
        public double MinRatioX
        {
            get { return _tolMinRatioX; }
            set { _tolMinRatioX = value; }
        }

        [DataMember]
        public double MaxRatioX
        {
            get { return _tolMaxRatioX; }
            set { _tolMaxRatioX = value; }
        }

        [DataMember]
        public double MinRatioY
        {
            get { return _tolMinRatioY; }
            set { _tolMinRatioY = value; }
        }

        [DataMember]
        public double MaxRatioY
        {
            get { return _tolMaxRatioY; }
            set { _tolMaxRatioY = value; }
        }

        public static string ToDsString(CrossRatioPoint point)
        {
            if (point == null)
            {
                return null;
            }
            return point.ToDsString();
        }

        public string ToDsString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}",
                    MinRatioX,
                    MaxRatioX,
                    MinRatioY,
                    MaxRatioY);
        }

        /// <summary>
        /// Same rule as CrossPoint.IsReasonable: isEqualAble allows equal min and max ratios;
        /// otherwise each maximum must be strictly greater.
        /// </summary>
        public bool IsReasonable(bool isEqualAble)
        {
            if (isEqualAble)
            {
                if (MaxRatioX < MinRatioX)
                    return false;
                if (MaxRatioY < MinRatioY)
                    return false;
                return true;
            }
            if (MaxRatioX <= MinRatioX)
                return false;
            if (MaxRatioY <= MinRatioY)
                return false;
            return true;
        }
    }
}
