/*
 * Holds a timestamped double reading, with a copy constructor and a constructor that converts from
 * decimal. The nested Comparer sorts by time, or by value with a 0.0001 tolerance. EqualComparer
 * matches by time, by value within a settable tolerance, or by both, and picks a hash that agrees
 * with that mode. TimeAndDoubleListExName is a list of readings that also carries a name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [DataContract]
    public class TimeAndDouble
    {
        public TimeAndDouble()
        {
        }

        /// <summary>
        /// Copies time and value from rhs into this new object. A null rhs throws
        /// NullReferenceException.
        /// </summary>
        public TimeAndDouble(TimeAndDouble rhs)
        {
            this.Time = rhs.Time;
            this.DoubleValue = rhs.DoubleValue;
        }

        public TimeAndDouble(DateTime Time, double Value)
        {
            this.Time = Time;
            this.DoubleValue = Value;
        }

        public TimeAndDouble(DateTime Time, decimal Value)
        {
            this.Time = Time;
            // Converting decimal to double can round, because a double holds fewer significant
            // digits than a decimal.
            this.DoubleValue = Convert.ToDouble(Value);
        }

        DateTime t;
        /// <summary>
        /// 时间
        /// </summary>
        [DataMember]
        public DateTime Time
        {
            get { return t; }
            set { t = value; }
        }

        double v;
        /// <summary>
        /// 值
        /// </summary>
        [DataMember]
        public double DoubleValue
        {
            get { return v; }
            set { v = value; }
        }

        /// <summary>
        /// 方便查看
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Time: {0}   Value:{1}", this.Time, this.DoubleValue);
        }

        public class Comparer : IComparer<TimeAndDouble>
        {
            public enum eSortType
            {
                Time,
                Value
            }
            /// <summary>
            /// The parameterless constructor leaves this at the enum's first member, Time, so new
            /// Comparer() sorts by time.
            /// </summary>
            private eSortType sortType;

            public Comparer()
            { }
            public Comparer(eSortType type)
            {
                this.sortType = type;
            }

            #region IComparer<TimeAndDouble> 成员

            int IComparer<TimeAndDouble>.Compare(TimeAndDouble obj1, TimeAndDouble obj2)
            {
                if (this.sortType == eSortType.Time)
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
                else
                {
                    // Values closer than 0.0001 compare as equal. So 3.00005 against 3.0 gives 0,
                    // and 2.9 against 3.0 gives -1.
                    if (Math.Abs(obj1.DoubleValue - obj2.DoubleValue) < 0.0001)
                    {
                        return 0;
                    }
                    else if (obj1.DoubleValue > obj2.DoubleValue)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }

            #endregion
        }


        public class EqualComparer : IEqualityComparer<TimeAndDouble>
        {
            public enum eCompareType
            {
                Time,
                Value,
                ALL
            }

            /// <summary>
            /// Default tolerance for Value and ALL; the difference must be strictly below it. So
            /// 7.0 and 7.0005 match, while 7.0 and 7.01 do not.
            /// </summary>
            private double ignoreDis = 0.001;
            /// <summary>
            /// The parameterless constructor replaces this ALL initializer with Time. Only the
            /// two-argument constructor or a later assignment selects Value or ALL.
            /// </summary>
            public eCompareType CompareType = eCompareType.ALL;
            public EqualComparer()
            {
                this.CompareType = eCompareType.Time;
            }

            public EqualComparer(double dis, eCompareType compareType)
            {
                this.ignoreDis = dis;
                this.CompareType = compareType;
            }

            #region IEqualityComparer<TimeAndDouble> 成员

            public bool Equals(TimeAndDouble lhs, TimeAndDouble rhs)
            {
                switch (this.CompareType)
                {
                    case eCompareType.Time:
                        return (lhs.Time == rhs.Time);
                    case eCompareType.Value:
                        // Only the distance between values counts.
                        if (Math.Abs(lhs.DoubleValue - rhs.DoubleValue) < this.ignoreDis)
                            return true;
                        break;
                    case eCompareType.ALL:
                        // ALL requires the same time and values within ignoreDis. For example,
                        // equal times with 5.0 and 5.0004 match at the default tolerance, and
                        // differing times never match.
                        if (Math.Abs(lhs.DoubleValue - rhs.DoubleValue) < this.ignoreDis
                            && lhs.Time == rhs.Time)
                            return true;
                        break;
                    default:
                        // Any value outside the enum reaches the final return false, so it matches
                        // nothing.
                        break;
                }
                return false;
            }

            public int GetHashCode(TimeAndDouble obj)
            {
                // Time and ALL need equal times, so time is hashed; Value matches within a
                // tolerance, which only a constant hash fits.
                if (this.CompareType == eCompareType.Value)
                    return 0;
                return obj.Time.GetHashCode();
            }

            #endregion
        }
    }

    /// <summary>
    /// A List&lt;TimeAndDouble&gt; with an added Name, so a named series travels as one object.
    /// </summary>
    public class TimeAndDoubleListExName : List<TimeAndDouble>
    {
        public string Name { get; set; }
    }
}
