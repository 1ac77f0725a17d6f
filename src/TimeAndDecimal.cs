/*
 * Holds a timestamped decimal reading, with a copy constructor and a constructor that converts
 * from double. The nested Comparer sorts by time, or by value with a small tolerance.
 * EqualComparer matches by time, by value within a settable tolerance, or by both, and picks a
 * hash that agrees with that mode. TimeAndDecimalListExName is a list of readings that also
 * carries a name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [DataContract]
    public class TimeAndDecimal
    {
        public TimeAndDecimal()
        {
        }

        /// <summary>
        /// Copies both fields from rhs. DateTime and decimal are value types, so later changes to
        /// rhs do not reach the copy. A null rhs throws NullReferenceException.
        /// </summary>
        public TimeAndDecimal(TimeAndDecimal rhs)
        {
            this.Time = rhs.Time;
            this.DecimalValue = rhs.DecimalValue;
        }

        /// <summary>
        /// Convert.ToDecimal throws OverflowException for NaN, infinities, or doubles beyond the
        /// decimal range.
        /// </summary>
        public TimeAndDecimal(DateTime Time, double Value)
        {
            this.Time = Time;
            this.DecimalValue = Convert.ToDecimal(Value);
        }

        public TimeAndDecimal(DateTime Time, decimal Value)
        {
            this.Time = Time;
            this.DecimalValue = Value;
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

        decimal v;
        /// <summary>
        /// 值
        /// </summary>
        [DataMember]
        public decimal DecimalValue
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
            return string.Format("Time: {0}   Value:{1}", this.Time, this.DecimalValue);
        }

        public class Comparer : IComparer<TimeAndDecimal>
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

            #region IComparer<TimeAndDecimal> 成员

            int IComparer<TimeAndDecimal>.Compare(TimeAndDecimal obj1, TimeAndDecimal obj2)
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
                    // Values closer than 0.0001 compare as equal. So 1.00005 against 1.0 gives 0,
                    // while 1.0002 against 1.0 gives 1.
                    if (Math.Abs(obj1.DecimalValue - obj2.DecimalValue) < 0.0001M)
                    {
                        return 0;
                    }
                    else if (obj1.DecimalValue > obj2.DecimalValue)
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

        public class EqualComparer : IEqualityComparer<TimeAndDecimal>
        {
            public enum eCompareType
            {
                Time,
                Value,
                ALL
            }

            /// <summary>
            /// Tolerance for the Value and ALL modes; a difference must be strictly below it. With
            /// 0.001, the values 2.0005 and 2.0 match, but 2.001 and 2.0 do not.
            /// </summary>
            private decimal ignoreDis = 0.001M;
            /// <summary>
            /// The parameterless constructor replaces this ALL initializer with Time. Only the
            /// two-argument constructor or a later assignment gives Value or ALL.
            /// </summary>
            public eCompareType CompareType = eCompareType.ALL;
            public EqualComparer()
            {
                this.CompareType = eCompareType.Time;
            }

            public EqualComparer(decimal dis, eCompareType compareType)
            {
                this.ignoreDis = dis;
                this.CompareType = compareType;
            }

            #region IEqualityComparer<TimeAndDecimal> 成员

            public bool Equals(TimeAndDecimal lhs, TimeAndDecimal rhs)
            {
                switch (this.CompareType)
                {
                    case eCompareType.Time:
                        return (lhs.Time == rhs.Time);
                    case eCompareType.Value:
                        if (Math.Abs(lhs.DecimalValue - rhs.DecimalValue) < this.ignoreDis)
                            return true;
                        break;
                    case eCompareType.ALL:
                        // ALL needs the same time and values within ignoreDis. For example, equal
                        // times with 5.0 and 5.0004 match at the default tolerance. When a test
                        // fails, break leads to the shared return false.
                        if (Math.Abs(lhs.DecimalValue - rhs.DecimalValue) < this.ignoreDis
                            && lhs.Time == rhs.Time)
                            return true;
                        break;
                    default:
                        break;
                }
                return false;
            }

            public int GetHashCode(TimeAndDecimal obj)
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
    /// A List&lt;TimeAndDecimal&gt; with an added Name, so a named series can be passed around as
    /// one object.
    /// </summary>
    public class TimeAndDecimalListExName : List<TimeAndDecimal>
    {
        public string Name { get; set; }
    }
}
