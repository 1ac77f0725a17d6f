/*
 * Holds a rectangular tolerance range as X and Y bounds and builds it from a comma-separated
 * string, from a center point scaled by tolerance ratios, or by rescaling another range to a new
 * center. ToDsString writes the four bounds in the same order the string constructor reads them,
 * so the text form round-trips. The IsReasonable overloads then check that each range is ordered
 * and, optionally, that a center point falls inside it.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Globalization;

namespace Elnotra.Model
{
    /// <summary>
    /// 两条相交线框
    /// </summary>
    [Serializable]
    [DataContract]
    public class CrossPoint
    {
        /// <summary>
        /// Defaults of 0 and -1 put each maximum below its minimum, so an instance no constructor
        /// filled in fails IsReasonable in both modes.
        /// </summary>
        private double _tolMinX = 0.0;
        private double _tolMaxX = -1;
        private double _tolMinY = 0.0;
        private double _tolMaxY = -1;

        public CrossPoint()
        { }

        public CrossPoint(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
            {
                return;
            }
            // Fields are read in the order MinX, MaxX, MinY, MaxY; with fewer than four the
            // defaults stay, and any fields past the fourth are ignored.
            var strParas = strPara.Split(',');
            if (strParas.Count() < 4)
            {
                return;
            }
            // Invariant culture makes '.' the decimal separator, matching ToDsString, and a
            // non-numeric or empty field throws here.
            MinX = Convert.ToDouble(strParas[0], CultureInfo.InvariantCulture);
            MaxX = Convert.ToDouble(strParas[1], CultureInfo.InvariantCulture);
            MinY = Convert.ToDouble(strParas[2], CultureInfo.InvariantCulture);
            MaxY = Convert.ToDouble(strParas[3], CultureInfo.InvariantCulture);
        }

        public CrossPoint(FeatPoint centerPoint, eToleranceGrade grade)
        {
            if (centerPoint == null)
            {
                return;
            }
            // Each bound is the center coordinate times a ratio from the grade, e.g. X=100 with
            // ratios 0.95 and 1.05 gives MinX=95 and MaxX=105; a negative coordinate swaps the
            // order, so the range then fails IsReasonable.
            PointToleranceParas tol = new PointToleranceParas(grade);
            MinX = centerPoint.X * tol.TolRatioMinQ;
            MaxX = centerPoint.X * tol.TolRatioMaxQ;
            MinY = centerPoint.Y * tol.TolRatioMinH;
            MaxY = centerPoint.Y * tol.TolRatioMaxH;
        }

        public CrossPoint(FeatPoint centerPoint, PointToleranceParas tol)
        {
            MinX = centerPoint.X * tol.TolRatioMinQ;
            MaxX = centerPoint.X * tol.TolRatioMaxQ;
            MinY = centerPoint.Y * tol.TolRatioMinH;
            MaxY = centerPoint.Y * tol.TolRatioMaxH;
        }

        public CrossPoint(FeatPoint centerPoint, FeatPoint refPoint, CrossPoint refCross)
        {
            // Rescales the reference range by centerPoint/refPoint per axis, e.g. refPoint.X=50
            // with MinX=45 and MaxX=55 and centerPoint.X=100 gives 90 and 110.
            MinX = centerPoint.X * refCross.MinX / refPoint.X;
            MaxX = centerPoint.X * refCross.MaxX / refPoint.X;
            MinY = centerPoint.Y * refCross.MinY / refPoint.Y;
            MaxY = centerPoint.Y * refCross.MaxY / refPoint.Y;
        }

        [DataMember]
        public double MinX
        {
            get { return _tolMinX; }
            set { _tolMinX = value; }
        }

        [DataMember]
        public double MaxX
        {
            get { return _tolMaxX; }
            set { _tolMaxX = value; }
        }

        [DataMember]
        public double MinY
        {
            get { return _tolMinY; }
            set { _tolMinY = value; }
        }

        [DataMember]
        public double MaxY
        {
            get { return _tolMaxY; }
            set { _tolMaxY = value; }
        }

        public static string ToDsString(CrossPoint point)
        {
            if (point == null)
            {
                return null;
            }
            return point.ToDsString();
        }

        public string ToDsString()
        {
            // Produces the text the string constructor parses, e.g. "95,105,0.9,1.1".
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}",
                    MinX,
                    MaxX,
                    MinY,
                    MaxY);
        }

        /// <summary>
        /// With isEqualAble a zero-width range passes; without it the range must be strictly wider,
        /// e.g. MinX=MaxX=5 passes only when isEqualAble is true.
        /// </summary>
        public bool IsReasonable(bool isEqualAble)
        {
            if (isEqualAble)
            {
                if (MaxX < MinX)
                    return false;
                if (MaxY < MinY)
                    return false;
                return true;
            }
            if (MaxX <= MinX)
                return false;
            if (MaxY <= MinY)
                return false;
            return true;
        }

        public bool IsReasonable(FeatPoint CenterPt, bool isEqualAble)
        {
            // The ranges must be valid before the point is tested, so CenterPt is only read once
            // they pass and must then be non-null.
            if (false == IsReasonable(isEqualAble))
            {
                return false;
            }

            if (isEqualAble)
            {
                if (MaxX < CenterPt.X)
                    return false;
                if (MaxY < CenterPt.Y)
                    return false;
                if (MinX > CenterPt.X)
                    return false;
                if (MinY > CenterPt.Y)
                    return false;
                return true;
            }
            // In strict mode the center must lie strictly inside both ranges, so a center exactly
            // on a bound fails.
            if (MaxX <= CenterPt.X)
                return false;
            if (MaxY <= CenterPt.Y)
                return false;
            if (MinX >= CenterPt.X)
                return false;
            if (MinY >= CenterPt.Y)
                return false;
            return true;
        }
    }
}
