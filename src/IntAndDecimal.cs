/*
 * Holds an int key with a decimal value and converts it to and from the text form "key:value".
 * ToDsString writes that text, and the string constructor reads it back; ToParameter only wraps
 * that constructor. GetSplitType reports the 单冒号 member for this colon format. The nested
 * comparers order and match instances by ID alone and ignore the decimal value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [Serializable, DataContract]
    public class IntAndDecimal
    {
        private int _id;
        private decimal _decimalValue;

        public IntAndDecimal() { }

        public IntAndDecimal(int id, decimal value)
        {
            _id = id;
            _decimalValue = value;
        }

        /// <summary>
        /// Splits on ':' and parses the first two parts with the current culture, so "7:3.5" gives
        /// ID 7 and value 3.5. Null or empty input leaves both fields at zero. Input without a
        /// colon throws IndexOutOfRangeException, and any parts after a second colon are ignored.
        /// </summary>
        public IntAndDecimal(string strPara)
        {
            if (String.IsNullOrEmpty(strPara))
                return;
            string[] vs = strPara.Split(':');

            _id = Convert.ToInt32(vs[0]);
            _decimalValue = Convert.ToDecimal(vs[1]);
        }

        [DataMember]
        public int ID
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

        public static string ToDsString(IntAndDecimal model)
        {
            return String.Format("{0}:{1}", model.ID, model.DecimalValue);
        }

        public static IntAndDecimal ToParameter(string strPara)
        {
            return new IntAndDecimal(strPara);
        }

        public class IntAndDecimalComparer : IComparer<IntAndDecimal>
        {
            #region IComparer<IntAndDecimal> 成员

            int IComparer<IntAndDecimal>.Compare(IntAndDecimal obj1, IntAndDecimal obj2)
            {
                // Two int IDs differ by less than 0.01 only when they are equal, so this orders
                // ascending by ID.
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

        public class IntAndDecimalEqualComparer : IEqualityComparer<IntAndDecimal>
        {
            #region IEqualityComparer<IntAndDecimal> 成员

            public bool Equals(IntAndDecimal lhs, IntAndDecimal rhs)
            {
                // As in the sort comparer, only equal IDs differ by less than 1. That keeps Equals
                // consistent with GetHashCode, which returns the ID.
                if (Math.Abs(lhs.ID - rhs.ID) < 1)
                    return true;

                return false;
            }

            public int GetHashCode(IntAndDecimal obj)
            {
                return obj.ID;
            }

            #endregion
        }
    }
}
