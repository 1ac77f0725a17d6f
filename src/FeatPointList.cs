/*
 * Keeps an ordered list of 2-D points that can be used as a polyline or a polygon, with geometry
 * helpers built on it. Points come in through constructors that call Clone on each source point,
 * or by parsing the "N|x,y|..." text that ToDsString writes, so a list and its text round-trip.
 * The length, interpolation and position-along-path methods walk consecutive point pairs in list
 * order. The polygon tests count ray crossings with the static IsIntersect methods, so the order
 * of the points defines the edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using Elnotra.Common;

namespace Elnotra.Model
{
    public class FeatPointList : List<FeatPoint>
        , ICloneable
    {
        #region Construction
        public FeatPointList()
            : base()
        {}

        public FeatPointList(int pointNumber)
            : base(pointNumber)
        { }

        public FeatPointList(IEnumerable<FeatPoint> points)
            : base()
        {
            // Null and empty both leave the list empty. Count() may enumerate the source once
            // before the copy loop enumerates it again.
            if (points == null || points.Count() == 0) return;
            foreach (FeatPoint point in points)
            {
                Add(point.Clone());
            }
        }

        public FeatPointList(List<FeatPoint> points)
        {
            if (points == null || points.Count() == 0) return;
            this.Capacity = points.Count();
            foreach (FeatPoint point in points)
            {
                Add(point.Clone());
            }
        }

        public FeatPointList(FeatPoint point)
        {
            if (point == null) return;
            Add(point.Clone());
        }

        /// <summary>
        /// Clone uses this constructor, so a clone holds the results of each point's Clone rather
        /// than the same point references.
        /// </summary>
        public FeatPointList(FeatPointList rhs)
        {
            if (rhs == null) return;
            this.Capacity = rhs.Count();
            foreach (FeatPoint point in rhs)
            {
                Add(point.Clone());
            }
        }

        public FeatPointList(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
                return;

            // Text with no '|' is taken as a single point and handed to FeatPoint.ToParameter; a
            // null result leaves the list empty.
            if (false == strPara.Contains("|"))
            {
                FeatPoint pt = FeatPoint.ToParameter(strPara);

                if (pt != null)
                    Add(pt);
                return;
            }
            string[] ss = strPara.Split('|');
            int nCount = ss.Count();
            if (nCount < 1)
                return;

            this.Capacity = nCount;
            // Part 0 holds the count and is skipped, so the points added come from the parts that
            // follow. Each part must hold "x,y" in invariant culture: "2|1.5,2|3,4" gives (1.5,2)
            // and (3,4). A part with no comma throws IndexOutOfRangeException, and a bad number
            // throws FormatException.
            for (int k = 1; k < nCount; k++)
            {
                string[] pp = ss[k].Split(',');

                FeatPoint pt = new FeatPoint();
                pt.X = Convert.ToDouble(pp[0], CultureInfo.InvariantCulture);
                pt.Y = Convert.ToDouble(pp[1], CultureInfo.InvariantCulture);

                Add(pt);
            }
        }
        #endregion


        // 重置
        public void ResetCurve(List<FeatPoint> points)
        {
            // The list is cleared before copying, so the old points are dropped even when points
            // is empty. points must not be null, or the foreach throws after the list has already
            // been cleared.
            Clear();

            foreach (FeatPoint point in points)
            {
                Add(point.Clone());
            }
        }

        #region Clone
        object ICloneable.Clone()
        {
            return Clone();
        }

        public FeatPointList Clone()
        {
            return new FeatPointList(this);
        }
        #endregion


        /// <summary>
        /// Returns a Y for every segment whose X-range contains x, so a curve that turns back gives
        /// several values. An x at a shared vertex gives one value from each of the two segments.
        /// Example: (0,0),(2,4) with x = 1 gives 0 + 4·1/2 = 2. An empty list returns null; a
        /// single point returns an empty list.
        /// </summary>
        public List<double> GetInterPointY(double x)
        {
            if (Count == 0) return null;
            int nCount = this.Count();
            List<double> vY = new List<double>(nCount);
            for (int k = 0; k < nCount - 1; k++)
            {
                if ((x >= this[k].X && x <= this[k + 1].X) || (x <= this[k].X && x >= this[k + 1].X))
                {
                    double yy;
                    // A segment narrower than 0.01 in X would divide by a near-zero width, so its
                    // two Y values are averaged instead.
                    if (Math.Abs(this[k].X - this[k + 1].X) < 1e-2)
                    {
                        yy = (this[k].Y + this[k + 1].Y) / 2;
                    }
                    else
                    {
                        yy = this[k].Y + (this[k + 1].Y - this[k].Y) * (x - this[k].X) / (this[k + 1].X - this[k].X);
                    }
                    vY.Add(yy);
                }
            }
            return vY;
        }

        // 计算线段总长
        static public double CalcToltalLength(List<FeatPoint> points)
        {
            // Sums the Euclidean segment lengths in list order. Example: (0,0),(3,4),(3,0) gives 5
            // + 4 = 9; fewer than two points gives 0.
            double sum = 0;
            for (int k = 1; k < points.Count; k++)
            {
                // sqrt((x1-x0)^2 + (y1-y0)^2)
                double len = Math.Sqrt((points[k].X - points[k - 1].X) * (points[k].X - points[k - 1].X) + (points[k].Y - points[k - 1].Y) * (points[k].Y - points[k - 1].Y));
                sum += len;
            }
            return sum;
        }

        public double TotalLength()
        {
            double sum = 0;
            for (int k = 1; k < Count; k++)
            {
                // sqrt((x1-x0)^2 + (y1-y0)^2)
                double len = Math.Sqrt((this[k].X - this[k - 1].X) * (this[k].X - this[k - 1].X) + (this[k].Y - this[k - 1].Y) * (this[k].Y - this[k - 1].Y));
                sum += len;
            }
            return sum;
        }

        public double TotalLength(int EndPointIndex)
        {
            double sum = 0;
            // EndPointIndex acts as an exclusive point count: 3 sums segments 0-1 and 1-2. Values
            // above Count are clamped, and 1 or less gives 0.
            int nCount = Math.Min(Count, EndPointIndex);
            for (int k = 1; k < nCount; k++)
            {
                // sqrt((x1-x0)^2 + (y1-y0)^2)
                double len = Math.Sqrt((this[k].X - this[k - 1].X) * (this[k].X - this[k - 1].X) + (this[k].Y - this[k - 1].Y) * (this[k].Y - this[k - 1].Y));
                sum += len;
            }
            return sum;
        }

        public FeatPoint GetPosiByLength(double length_from_start)
        {
            // Lengths under 0.0001 return the first point, or null when the list is empty.
            if (length_from_start < 0.0001) return this.FirstOrDefault();
            double sum = 0;
            for (int k = 1; k < Count; k++)
            {
                // sqrt((x1-x0)^2 + (y1-y0)^2)
                double len = Math.Sqrt((this[k].X - this[k - 1].X) * (this[k].X - this[k - 1].X) + (this[k].Y - this[k - 1].Y) * (this[k].Y - this[k - 1].Y));
                sum += len;
                // When the running sum first reaches the target, the position lies on segment
                // k-1..k and is found by stepping back from point k by the overshoot. Example:
                // (0,0),(10,0) with length 4 gives sum 10, so X = (0-10)·6/10 + 10 = 4.
                if (sum >= length_from_start)
                {
                    FeatPoint result = new FeatPoint();
                    result.X = (this[k - 1].X - this[k].X) * (sum - length_from_start) / len + this[k].X;
                    result.Y = (this[k - 1].Y - this[k].Y) * (sum - length_from_start) / len + this[k].Y;

                    return result;
                }
            }
            // A target past the end by roughly 0.01% or less still returns the last point;
            // anything farther returns null.
            if (sum >= length_from_start * 0.9999) return this.LastOrDefault();
            return null;
        }

        public FeatPoint GetPointOfMaxY()
        {
            if (this.Count() == 0)
                return null;
            if (this.Count() == 1)
                return this.First();

            // Ties go to the earliest point with that Y, since FirstOrDefault searches in list
            // order. The Last fallback applies only if no point compares equal to the maximum.
            double maxY = this.Select(x => x.Y).Max();
            FeatPoint pt = this.Where(x => x.Y == maxY).FirstOrDefault();
            if (pt == null)
                return this.Last();
            return pt;
        }

        /// <summary>
        /// Follows the same rule as the instance form, for any sequence. points is enumerated
        /// several times (Count, Max, Where), so a lazy sequence is re-run each time.
        /// </summary>
        public static FeatPoint GetPointOfMaxY(IEnumerable<FeatPoint> points)
        {
            if (points == null)
                return null;
            if (points.Count() == 0)
                return null;
            if (points.Count() == 1)
                return points.First();

            double maxY = points.Select(x => x.Y).Max();
            FeatPoint pt = points.Where(x => x.Y == maxY).FirstOrDefault();
            if (pt == null)
                return points.Last();
            return pt;
        }

        public FeatPoint GetPointOfMinY()
        {
            if (this.Count() == 0)
                return null;
            if (this.Count() == 1)
                return this.First();

            double minY = this.Select(x => x.Y).Min();
            FeatPoint pt = this.Where(x => x.Y == minY).FirstOrDefault();
            if (pt == null)
                return this.Last();
            return pt;
        }

        /// <summary>
        /// Returns 0 for an empty list as well as when the minimum is at the first point, so 0
        /// alone does not show that any point exists.
        /// </summary>
        public int GetPointIndexOfMinY()
        {
            if (this.Count() == 0)
                return 0;
            if (this.Count() == 1)
                return 0;

            double minY = this.Select(x => x.Y).Min();
            FeatPoint pt = this.Where(x => x.Y == minY).FirstOrDefault();
            if (pt == null)
                return 0;
            // IndexOf searches with FeatPoint's default equality and returns the first element
            // equal to pt.
            return IndexOf(pt);
        }


        /// <summary>
        /// Matches X within 1e-4 and returns the first matching index, or -1 if none matches.
        /// </summary>
        public int IndexOfX(double x)
        {
            int nIndex = 0;
            foreach (FeatPoint pt in this)
            {
                if (Math.Abs(pt.X - x) < 1e-4)
                {
                    return nIndex;
                }
                nIndex++;
            }
            return -1;
        }

        /// <summary>
        /// Moves one point by relativePos places. The target is clamped into [0, Count] after the
        /// removal, so an over-large move lands at either end. Example: with 5 points, Move(1, 10)
        /// computes 11, clamps it to 4 (the last slot) and returns 4. An out-of-range index returns
        /// -1 and changes nothing.
        /// </summary>
        public int Move(int index, int relativePos)
        {
            if (index < 0 || index >= Count) return -1;
            FeatPoint value = this[index];
            RemoveAt(index);
            index += relativePos;
            if (index < 0) index = 0;
            if (index > Count) index = Count;
            Insert(index, value);

            return index;
        }

        public string ToDsString()
        {
            return ToDsString(this);
        }

        /// <summary>
        /// Writes the same "N|x,y|..." form the string constructor reads, using invariant-culture
        /// number formatting.
        /// </summary>
        public static string ToDsString(List<FeatPoint> points)
        {
            // Null and empty both give "", which the string constructor turns back into an empty
            // list.
            if (points == null || points.Count == 0)
                return string.Empty;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(points.Count);
            for (int k = 0; k < points.Count; k++)
            {
                sb.Append("|");
                sb.Append(points[k].X.ToString(CultureInfo.InvariantCulture));
                sb.Append(",");
                sb.Append(points[k].Y.ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        public static string ToDsString(FeatPointList points)
        {
            // The cast selects the List<FeatPoint> overload; without it, this call would resolve
            // to this same method.
            return ToDsString((List<FeatPoint>)points);
        }

        public static FeatPointList ToParameter(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
                return null;

            return new FeatPointList(strPara);
        }

        /// <summary>
        /// Runs the same parse as ToParameter but is typed as the base list. Both return null for
        /// null or empty text, whereas the constructor gives an empty list.
        /// </summary>
        public static List<FeatPoint> ToBaseList(string strPara)
        {
            if (string.IsNullOrEmpty(strPara))
                return null;

            return new FeatPointList(strPara);
        }

        /// <summary>
        /// Treats null and empty as equal to each other, then compares only X, pairwise by
        /// position, within 1e-3; Y values are ignored. Example: X values 0,1 and 0.0005,1 are
        /// equal, and lists of different length are not.
        /// </summary>
        public static bool IsEqualValueX(List<FeatPoint> point1, List<FeatPoint> point2)
        {
            if (point1 == null || point1.Count() == 0)
            {
                if (point2 == null || point2.Count() == 0)
                    return true;
                else
                    return false;
            }
            else // 1:!null
            {
                // point1 is non-empty here, so this branch always returns false.
                if (point2 == null || point2.Count() == 0)
                {
                    if (point1 == null || point1.Count() == 0)
                        return true;
                    else
                        return false;
                }
                else // 2:!null
                {
                    if (point1.Count != point2.Count)
                        return false;
                    for (int k = 0; k < point1.Count; k++)
                    {
                        if (Math.Abs(point1[k].X - point2[k].X) > 1e-3)
                            return false;
                    }
                    return true;
                }
            }
        }

        public bool IsInPolygon(FeatPoint pt, bool isClose = true)
        {
            return IsInPolygonLeft(pt, isClose);
        }
        public bool IsInPolygonLeft(FeatPoint pt, bool isClose = true)
        {
            // Applies the even-odd rule: counts the edges met by the horizontal line through pt at
            // or to the right of pt.X, and an odd count means inside. isClose adds the edge from
            // the last point back to the first, which needs at least one point.
            int nIntersect = 0;
            for (int k = 0; k < Count - 1; k++)
            {
                if (IsIntersectLeft(pt, this[k], this[k + 1]))
                {
                    nIntersect++;
                }
            }
            if (isClose && IsIntersectLeft(pt, this[Count - 1], this[0]))
            {
                nIntersect++;
            }

            if (nIntersect == 0)
                return false;
            else if (nIntersect % 2 == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Mirrors IsInPolygonLeft, counting crossings at or to the left of pt.X instead.
        /// </summary>
        public bool IsInPolygonRight(FeatPoint pt, bool isClose = true)
        {
            int nIntersect = 0;
            for (int k = 0; k < Count - 1; k++)
            {
                if (IsIntersectRight(pt, this[k], this[k + 1]))
                {
                    nIntersect++;
                }
            }
            if (isClose && IsIntersectRight(pt, this[Count - 1], this[0]))
            {
                nIntersect++;
            }

            if (nIntersect == 0)
                return false;
            else if (nIntersect % 2 == 0)
                return false;
            else
                return true;
        }

        //   return the  index of the list that contain the closest point of a given point
        public int ClosestPoint(FeatPoint basePoint, out double dis)
        {

            // Runs a linear scan seeded with point 0; the strict < keeps the earliest of equally
            // near points. The list must not be empty, because this[0] is read first.
            int index = 0;
            double distance = Math.Sqrt((this[index].X - basePoint.X) * (this[index].X - basePoint.X) + (this[index].Y - basePoint.Y) * (this[index].Y - basePoint.Y));

            for (int k = 0; k < Count; k++)
            {
                FeatPoint pt = this[k];
                double dist = Math.Sqrt((basePoint.X - pt.X) * (basePoint.X - pt.X) + (basePoint.Y - pt.Y) * (basePoint.Y - pt.Y));
                if (dist < distance)
                {
                    distance = dist;
                    index = k;
                }
            }

            dis = distance;
            return index;

        }

        public int ClosestPoint(FeatPoint basePoint, double min_dis_request)
        {

            int index = 0;
            double distance = Math.Sqrt((this[index].X - basePoint.X) * (this[index].X - basePoint.X) + (this[index].Y - basePoint.Y) * (this[index].Y - basePoint.Y));

            for (int k = 0; k < Count; k++)
            {
                double dist = Math.Sqrt((this[k].X - basePoint.X) * (this[k].X - basePoint.X) + (this[k].Y - basePoint.Y) * (this[k].Y - basePoint.Y));
                if (dist < distance)
                {
                    distance = dist;
                    index = k;
                }
            }
            // Only a distance strictly below min_dis_request counts as a hit. Otherwise -1 is
            // returned, even though a nearest point exists.
            if (distance < min_dis_request)
            {
                return index;
            }
            else
                return -1;
        }

        public static bool IsIntersectLeft(FeatPoint basePoint, FeatPoint pt1, FeatPoint pt2)
        {
            return IsIntersectLeft(basePoint.X, basePoint.Y, pt1.X, pt1.Y, pt2.X, pt2.Y);
        }
        public static bool IsIntersectRight(FeatPoint basePoint, FeatPoint pt1, FeatPoint pt2)
        {
            return IsIntersectRight(basePoint.X, basePoint.Y, pt1.X, pt1.Y, pt2.X, pt2.Y);
        }

        /// <summary>
        /// Tests whether the horizontal line through (x,y) meets the edge at or to the right of x.
        /// Example: (1,1) with edge (2,0)-(2,3): y lies in [0,3), the crossing X is 2, and 1 &lt;=
        /// 2, so the result is true.
        /// </summary>
        public static bool IsIntersectLeft(double x, double y, double x1, double y1, double x2, double y2)
        {
            double maxY = y1 > y2 ? y1 : y2;
            double minY = y1 > y2 ? y2 : y1;
            // A horizontal edge has no single crossing point. It counts only when y lies on its
            // line within 1e-5 and x is left of either endpoint.
            if (Math.Abs(y2 - y1) < 0.00001)
            {
                if (Math.Abs(y - y1) < 0.00001)
                {
                    if (x < x1 || x < x2)
                        return true;
                }
                return false;
            }

            bool bRet = false;
            // The range is half-open: y equal to the lower end counts and the upper end does not.
            // So a vertex joining an edge below it to an edge above it is counted once.
            if (y < maxY && y >= minY)  //射线通过两点区间
            {
                if (x <= (x1 + (x2 - x1) * (y - y1) / (y2 - y1)))  //交点
                    bRet = true;
            }

            return bRet;
        }
        /// <summary>
        /// Mirrors IsIntersectLeft and is true when the crossing is at or to the left of x. Its
        /// horizontal-edge test uses 1e-4 for the edge slope and 1e-5 for the point.
        /// </summary>
        public static bool IsIntersectRight(double x, double y, double x1, double y1, double x2, double y2)
        {
            double maxY = y1 > y2 ? y1 : y2;
            double minY = y1 > y2 ? y2 : y1;
            if (Math.Abs(y2 - y1) < 0.0001)
            {
                if (Math.Abs(y - y1) < 0.00001)
                {
                    if (x > x1 || x > x2)
                        return true;
                }
                return false;
            }

            bool bRet = false;
            if (y < maxY && y >= minY)  //射线通过两点区间
            {
                if (x >= (x1 + (x2 - x1) * (y - y1) / (y2 - y1)))  //交点
                    bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Finds the nearest point by X distance only; ties keep the first point, and null or empty
        /// input gives null.
        /// </summary>
        public static FeatPoint GetClosestPointX(List<FeatPoint> points, double x)
        {
            if (points == null || points.Count() == 0)
                return null;

            FeatPoint result = points.FirstOrDefault();
            double dis = Math.Abs(result.X - x);
            foreach (var item in points)
            {
                double tt = Math.Abs(item.X - x);
                if (tt < dis)
                {
                    dis = tt;
                    result = item;
                }
            }
            return result;
        }

        /// <summary>
        /// Index form of GetClosestPointX; returns -1 for null or empty input.
        /// </summary>
        public static int GetClosestPointX_Index(List<FeatPoint> points, double x)
        {
            if (points == null || points.Count() == 0)
                return -1;

            int index = 0;
            double dis = Math.Abs(points[index].X - x);
            for (int k = 0; k < points.Count; k++ )
            {
                FeatPoint pt = points[k];
                double tt = Math.Abs(pt.X - x);
                if (tt < dis)
                {
                    dis = tt;
                    index = k;
                }
            }
            return index;
        }


        /// <summary>
        /// Min and Max throw InvalidOperationException on an empty sequence, so this method needs
        /// at least one point.
        /// </summary>
        public Boundary BuildBoundary()
        {
            IEnumerable<double> Xs = this.Select(x => x.X);
            IEnumerable<double> Ys = this.Select(y => y.Y);
            Boundary bd = new Boundary();
            bd.MinX = Xs.Min();
            bd.MaxX = Xs.Max();
            bd.MinY = Ys.Min();
            bd.MaxY = Ys.Max();
            return bd;
        }
    }
}
