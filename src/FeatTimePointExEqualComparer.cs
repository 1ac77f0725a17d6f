/*
 * Decides equality of FeatTimePointEx items on one chosen criterion, for Distinct, dictionaries
 * and hash sets. ID and Time compare exactly. X and Y match when their difference is below
 * ignoreDis, and ALL needs X and Y within it plus an exact Time.
 */
using System;
using System.Collections.Generic;

namespace Elnotra.Model
{
    public class FeatTimePointExEqualComparer : IEqualityComparer<FeatTimePointEx>
    {
        public eCompareType CompareType = eCompareType.ID;
        /// <summary>
        /// Tolerance for X and Y, 0.001 unless the two-argument constructor sets it. The test is
        /// strict, so a difference equal to it is not a match.
        /// </summary>
        private double ignoreDis = 0.001;

        public FeatTimePointExEqualComparer()
        {
            CompareType = eCompareType.ID;
        }

        public FeatTimePointExEqualComparer(eCompareType compareType)
        {
            CompareType = compareType;
        }

        public FeatTimePointExEqualComparer(double dis, eCompareType compareType)
        {
            ignoreDis = dis;
            CompareType = compareType;
        }

        public bool Equals(FeatTimePointEx lhs, FeatTimePointEx rhs)
        {
            switch (CompareType)
            {
                case eCompareType.ID:
                    return lhs.ID == rhs.ID;
                case eCompareType.Time:
                    return lhs.Time == rhs.Time;
                // X mode looks only at X, so Y, Time and ID may differ. Example: X 2.0 and 2.0009
                // match with the default tolerance, while 2.0 and 2.002 do not.
                case eCompareType.X:
                    if (Math.Abs(lhs.X - rhs.X) < ignoreDis)
                    {
                        return true;
                    }
                    break;
                case eCompareType.Y:
                    if (Math.Abs(lhs.Y - rhs.Y) < ignoreDis)
                    {
                        return true;
                    }
                    break;
                case eCompareType.ALL:
                    if (Math.Abs(lhs.X - rhs.X) < ignoreDis && Math.Abs(lhs.Y - rhs.Y) < ignoreDis && lhs.Time == rhs.Time)
                    {
                        return true;
                    }
                    break;
            }
            // Reached when X, Y or ALL fail their tolerance test, and for any value not in the
            // enum.
            return false;
        }

        /// <summary>
        /// The hash follows CompareType: ID for ID, Time for Time and ALL, and a constant for X and
        /// Y, whose tolerance no other hash fits.
        /// </summary>
        public int GetHashCode(FeatTimePointEx obj)
        {
            if (CompareType == eCompareType.ID)
                return obj.ID.GetHashCode();
            if (CompareType == eCompareType.Time || CompareType == eCompareType.ALL)
                return obj.Time.GetHashCode();
            return 0;
        }

        public enum eCompareType
        {
            ID = 0,
            Time=1,
            X = 2,
            Y = 3,
            ALL =4
        }
    }
}
