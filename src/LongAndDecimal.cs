/*
 * Pairs a long key with a decimal value. ToDsString and the string constructor convert it to and
 * from "key:value" text. The nested comparers order and match instances by ID only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [Serializable, DataContract]
    public class LongAndDecimal
    {
        private long _id;
        private decimal _decimalValue;

        public LongAndDecimal() { }

        public LongAndDecimal(long id, decimal decimalValue)
        {
            _id = id;
            _decimalValue = decimalValue;
        }

        /// <summary>
        /// Convert.ToDecimal throws OverflowException for NaN, infinities, or doubles outside the
        /// decimal range.
        /// </summary>
        public LongAndDecimal(long id, double doubleValue)
        {
            _id = id;
            _decimalValue = Convert.ToDecimal(doubleValue);
        }

        /// <summary>
        /// Parses like IntAndDecimal but with a 64-bit key. Null or empty input leaves zeros, a
        /// missing colon throws IndexOutOfRangeException, and "9000000000:1.25" gives ID 9000000000
        /// and value 1.25.
        /// </summary>
        public LongAndDecimal(string strPara)
        {
            if (String.IsNullOrEmpty(strPara))
                return;
            string[] vs = strPara.Split(':');

            _id = Convert.ToInt64(vs[0]);
            _decimalValue = Convert.ToDecimal(vs[1]);
        }

        [DataMember]
        public long ID
        {
            set { _id = value; }
            get { return _id; }
        }

        [DataMember]
        public decimal DecimalValue
        {
            set { _decimalValue = value; }
            get { return _decimalValue; }
        }

        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }

        public static string ToDsString(LongAndDecimal model)
        {
            return String.Format("{0}:{1}", model.ID, model.DecimalValue);
        }

        public static LongAndDecimal ToParameter(string strPara)
        {
            return new LongAndDecimal(strPara);
        }

        public class LongAndDecimalComparer : IComparer<LongAndDecimal>
        {
            #region IComparer<LongAndDecimal> 成员

            int IComparer<LongAndDecimal>.Compare(LongAndDecimal obj1, LongAndDecimal obj2)
            {
                // Two long IDs differ by less than 0.01 only when equal, so this sorts ascending
                // by ID.
                if (Math.Abs(obj1.ID - obj2.ID) < 0.01)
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

            #endregion
        }

        public class LongAndDecimalEqualComparer : IEqualityComparer<LongAndDecimal>
        {
            #region IEqualityComparer<LongAndDecimal> 成员

            public bool Equals(LongAndDecimal lhs, LongAndDecimal rhs)
            {
                // True only for equal IDs, which matches the hash below.
                if (Math.Abs(lhs.ID - rhs.ID) < 1)
                    return true;

                return false;
            }

            public int GetHashCode(LongAndDecimal obj)
            {
                // The cast keeps the low 32 bits, so IDs 1 and 4294967297 share a hash code.
                // Equals still tells them apart.
                return (int)obj.ID;
            }

            #endregion
        }
    }
}
