/*
 * Holds a timestamped int reading, with a copy constructor. The nested Comparer sorts by time or
 * by value using exact comparison. EqualComparer matches by time, by value or by both, and hashes
 * so that items equal under the chosen mode hash alike.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [DataContract]
    public class TimeAndInt
    {
        public TimeAndInt()
        {
        }

        /// <summary>
        /// Copies time and value from rhs. A null rhs throws NullReferenceException.
        /// </summary>
        public TimeAndInt(TimeAndInt rhs)
        {
            this.Time = rhs.Time;
            this.IntValue = rhs.IntValue;
        }

        public TimeAndInt(DateTime Time, int Value)
        {
            this.Time = Time;
            this.IntValue = Value;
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

        int v;
        /// <summary>
        /// 值
        /// </summary>
        [DataMember]
        public int IntValue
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
            return string.Format("Time: {0}   Value:{1}", this.Time, this.IntValue);
        }

        public class Comparer : IComparer<TimeAndInt>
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

            #region IComparer<TimeAndInt> 成员

            int IComparer<TimeAndInt>.Compare(TimeAndInt obj1, TimeAndInt obj2)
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
                    // Int values are compared exactly, with no tolerance. For example, 4 against 9
                    // gives -1 and 9 against 9 gives 0.
                    if (obj1.IntValue == obj2.IntValue)
                    {
                        return 0;
                    }
                    else if (obj1.IntValue > obj2.IntValue)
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

        public class EqualComparer : IEqualityComparer<TimeAndInt>
        {
            public enum eCompareType
            {
                Time,
                Value,
                ALL
            }

            /// <summary>
            /// The parameterless constructor replaces this ALL initializer with Time. Only the
            /// one-argument constructor or a later assignment gives Value or ALL.
            /// </summary>
            public eCompareType CompareType = eCompareType.ALL;
            public EqualComparer()
            {
                this.CompareType = eCompareType.Time;
            }

            public EqualComparer(eCompareType compareType)
            {
                this.CompareType = compareType;
            }

            #region IEqualityComparer<TimeAndInt> 成员

            public bool Equals(TimeAndInt lhs, TimeAndInt rhs)
            {
                switch (this.CompareType)
                {
                    case eCompareType.Time:
                        return (lhs.Time == rhs.Time);
                    case eCompareType.Value:
                        if (lhs.IntValue == rhs.IntValue)
                            return true;
                        break;
                    case eCompareType.ALL:
                        // ALL needs both the value and the time to match. For example, readings of
                        // 3 at two different times are equal under Value but not here.
                        if (lhs.IntValue == rhs.IntValue
                            && lhs.Time == rhs.Time)
                            return true;
                        break;
                    // An enum value outside the three listed falls through to return false.
                    default:
                        break;
                }
                return false;
            }

            public int GetHashCode(TimeAndInt obj)
            {
                // Value mode hashes the value; Time and ALL need equal times, so time is hashed.
                if (this.CompareType == eCompareType.Value)
                    return obj.IntValue.GetHashCode();
                return obj.Time.GetHashCode();
            }

            #endregion
        }
    }
}
