/*
 * Holds a time-stamped 2-D point and two comparers for it. FeatTimePointComparer orders points by
 * time, X or Y for sorting. FeatTimePointEqualComparer decides equality by one of those fields, or
 * by all three, for hashed collections and LINQ methods such as Distinct. Both treat X and Y
 * values within a small tolerance as equal.
 */
using System;
using System.Collections.Generic;

namespace Elnotra.Model
{
    [Serializable]
    public class FeatTimePoint
    {
        private DateTime t;
        private double x;
        private double y;

        public DateTime Time
        {
            get { return t; }
            set { t = value; }
        }
        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public FeatTimePoint() { }

        public FeatTimePoint(DateTime t, double x, double y)
        {
            this.t = t;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The int and decimal overloads convert to double, and a decimal with many significant
        /// digits is rounded in the conversion.
        /// </summary>
        public FeatTimePoint(DateTime t, int x, int y)
        {
            this.t = t;
            this.x = Convert.ToDouble(x);
            this.y = Convert.ToDouble(y);
        }

        public FeatTimePoint(DateTime t, decimal x, decimal y)
        {
            this.t = t;
            this.x = Convert.ToDouble(x);
            this.y = Convert.ToDouble(y);
        }

        public override string ToString()
        {
            return string.Format("Time:{0} X:{1},Y:{2}", t, x, y);
        }
    }

    public class FeatTimePointComparer : IComparer<FeatTimePoint>
    {
        public enum eSortType
        {
            Time = 0,
            X = 1,
            Y = 2
        }


        /// <summary>
        /// Defaults to Time (value 0) when the parameterless constructor is used.
        /// </summary>
        private eSortType sortType;


        public FeatTimePointComparer()
        {
        }

        public FeatTimePointComparer(eSortType type)
        {
            sortType = type;
        }

        /// <summary>
        /// Returns -1, 0 or 1. X or Y values within 0.0001 compare equal, so the order among
        /// near-equal points after sorting is not fixed. Any sort type other than Time or X falls
        /// through to Y.
        /// </summary>
        int IComparer<FeatTimePoint>.Compare(FeatTimePoint obj1, FeatTimePoint obj2)
        {
            if (sortType == eSortType.Time)
            {
                if (obj1.Time == obj2.Time)
                {
                    return 0;
                }
                else if (obj1.Time > obj2.Time)
                {
                    return 1;
                }
                else
                {
                    return -1;
                } 
            }
            else if (sortType == eSortType.X)
            {
                if (Math.Abs(obj1.X - obj2.X) < 0.0001)
                    return 0;
                else if (obj1.X > obj2.X)
                    return 1;
                else
                    return -1;
            }
            else // eSortType.Y
            {
                if (Math.Abs(obj1.Y - obj2.Y) < 0.0001)
                    return 0;
                else if (obj1.Y > obj2.Y)
                    return 1;
                else
                    return -1;
            }
        }
    }

    public class FeatTimePointEqualComparer : IEqualityComparer<FeatTimePoint>
    {
        public enum eCompareType
        {
            Time = 0,
            X = 1,
            Y = 2,
            ALL = 3
        }

        /// <summary>
        /// Default tolerance for X and Y matches, used unless the two-argument constructor sets
        /// another.
        /// </summary>
        private double ignoreDis = 0.001;

        /// <summary>
        /// Both constructors overwrite this initializer; the parameterless one selects Time.
        /// </summary>
        public eCompareType CompareType = eCompareType.X;

        public FeatTimePointEqualComparer()
        {
           CompareType = eCompareType.Time;
        }

        public FeatTimePointEqualComparer(double dis, eCompareType compareType)
        {
            this.ignoreDis = dis;
            CompareType = compareType;
        }

        /// <summary>
        /// Tolerance checks are strict "less than" ignoreDis: with 0.001, X values 1.0 and 1.002 do
        /// not match. ALL requires both X and Y within tolerance and an identical time.
        /// </summary>
        public bool Equals(FeatTimePoint lhs, FeatTimePoint rhs)
        {
            switch (CompareType)
            {
                case eCompareType.Time:
                    if (lhs.Time == rhs.Time)
                        return true;
                    break;
                case eCompareType.X:
                    if (Math.Abs(lhs.X - rhs.X) < ignoreDis) // 1e-3,
                        return true;
                    break;
                case eCompareType.Y:
                    if (Math.Abs(lhs.Y - rhs.Y) < ignoreDis) // 1e-3,
                        return true;
                    break;
                case eCompareType.ALL:
                    if (Math.Abs(lhs.X - rhs.X) < ignoreDis && Math.Abs(lhs.Y - rhs.Y) < ignoreDis&&lhs.Time==rhs.Time) // 1e-3,
                        return true;
                    break;
            }
            return false;
        }

        public int GetHashCode(FeatTimePoint obj)
        {
            // Time and ALL need equal times, so Time is hashed; X and Y match within a tolerance,
            // which only a constant hash fits.
            if (CompareType == eCompareType.X || CompareType == eCompareType.Y)
                return 0;
            return obj.Time.GetHashCode();
        }
    }
}
