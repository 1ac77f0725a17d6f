/*
 * Pairs a long key with an int value. The instance or static ToDsString writes it as "key:value"
 * text, and the string constructor or ToParameter reads it back. The nested Comparer sorts by
 * value unless told to sort by ID. EqualComparer matches by ID, by value or by both, and its hash
 * follows the chosen mode so that items equal under a mode always hash alike.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [Serializable, DataContract]
    public class LongAndInt
    {
        private long _id;
        private int _intValue;

        public LongAndInt() { }

        public LongAndInt(long id, int intValue)
        {
            _id = id;
            _intValue = intValue;
        }

        /// <summary>
        /// There are no null or format checks. "12:3" gives ID 12 and value 3, a missing colon
        /// throws IndexOutOfRangeException, and parts after a second colon are dropped.
        /// </summary>
        public LongAndInt(string strPara)
        {
            string[] vs = strPara.Split(':');

            _id = Convert.ToInt64(vs[0]);
            _intValue = Convert.ToInt32(vs[1]);
        }

        [DataMember]
        public long ID
        {
            set { _id = value; }
            get { return _id; }
        }

        [DataMember]
        public int IntValue
        {
            set { _intValue = value; }
            get { return _intValue; }
        }

        public string ToDsString()
        {
            return ToDsString(this);
        }

        public static string ToDsString(LongAndInt model)
        {
            return String.Format("{0}:{1}", model.ID, model.IntValue);
        }

        public static LongAndInt ToParameter(string strPara)
        {
            return new LongAndInt(strPara);
        }

        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }

        public class Comparer : IComparer<LongAndInt>
        {
            public enum eSortType
            {
                ID,
                Value
            }
            /// <summary>
            /// Value is the default, so new Comparer() sorts by IntValue; only
            /// Comparer(eSortType.ID) sorts by ID.
            /// </summary>
            private eSortType sortType = eSortType.Value;

            public Comparer()
            {

            }
            public Comparer(eSortType type)
            {
                sortType = type;
            }

            #region IComparer<LongAndInt> 成员

            int IComparer<LongAndInt>.Compare(LongAndInt obj1, LongAndInt obj2)
            {
                // Each branch returns -1, 0 or 1 from a direct comparison, giving ascending order.
                // For example, values 5 and 2 give 1 under the default mode.
                if (sortType == eSortType.Value)
                {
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
                else
                {
                    if (obj1.ID == obj2.ID)
                    {
                        return 0;
                    }
                    else if (obj1.ID > obj2.ID)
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

        public class EqualComparer : IEqualityComparer<LongAndInt>
        {
            public enum eCompareType
            {
                ID,
                Value,
                ALL
            }
            /// <summary>
            /// Starts as ID, and the parameterless constructor sets ID again. Because the mode is a
            /// public field, it can change later. Changing it while this comparer backs a set or
            /// dictionary makes new hashes disagree with the ones already stored.
            /// </summary>
            public eCompareType CompareType = eCompareType.ID;
            public EqualComparer()
            {
                CompareType = eCompareType.ID;
            }
            public EqualComparer(eCompareType compareType)
            {
                this.CompareType = compareType;
            }

            #region IEqualityComparer<LongAndInt> 成员

            public bool Equals(LongAndInt lhs, LongAndInt rhs)
            {
                switch (CompareType)
                {
                    case eCompareType.ID:
                        return lhs.ID == rhs.ID;
                    case eCompareType.Value:
                        return lhs.IntValue == rhs.IntValue;
                    case eCompareType.ALL:
                    // ALL and any enum value not listed land here and need both ID and value to
                    // match. For example, (1,5) and (1,6) are unequal here but equal under ID.
                    default:
                        if (lhs.IntValue == rhs.IntValue && lhs.ID == rhs.ID)
                        {
                            return true;
                        }
                        return false;
                }

            }

            /// <summary>
            /// The hash uses the value under eCompareType.Value and the ID otherwise.
            /// </summary>
            public int GetHashCode(LongAndInt obj)
            {
                if (CompareType == eCompareType.Value)
                    return obj.IntValue.GetHashCode();
                // ALL also hashes by ID. This stays consistent because ALL equality requires equal
                // IDs.
                return obj.ID.GetHashCode();
            }

            #endregion
        }
    }
}
