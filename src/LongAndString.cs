/*
 * Pairs a long key with text and converts it to and from "key:value" form, escaping colons in the
 * text on output. ToString returns only the text. The nested comparers order and match instances
 * by ID alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [Serializable, DataContract]
    public class LongAndString
    {
        private long _id;
        private string _stringValue;

        public LongAndString() { }

        public LongAndString(long id, string stringValue)
        {
            _id = id;
            _stringValue = stringValue;
        }

        public LongAndString(string strPara)
        {
            string[] vs = strPara.Split(':');
            // Only input with exactly one colon is parsed. "3:a:b" or "abc" leaves ID 0 and a null
            // value instead of throwing, although a non-numeric key still throws FormatException.
            if (vs.Count() == 2)
            {
                _id = Convert.ToInt64(vs[0]);
                _stringValue = vs[1];
            }
        }

        [DataMember]
        public long ID
        {
            set { _id = value; }
            get { return _id; }
        }

        [DataMember]
        public string StringValue
        {
            set { _stringValue = value; }
            get { return _stringValue; }
        }

        public override string ToString()
        {
            return _stringValue;
        }

        public static string ToDsString(LongAndString point)
        {
            // Null or empty text is written as a space, which reads back as " ".
            if (String.IsNullOrEmpty(point.StringValue))
                return String.Format("{0}: ", point.ID);
            // Full-width colons replace ASCII ones so the line keeps exactly one colon and passes
            // the two-part check when parsed back.
            return String.Format("{0}:{1}", point.ID, point.StringValue.Replace(":", "："));
        }

        public static LongAndString ToParameter(string strPara)
        {
            return new LongAndString(strPara);
        }

        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }

        public class Comparer : IComparer<LongAndString>
        {
            #region IComparer<LongAndString> 成员

            int IComparer<LongAndString>.Compare(LongAndString obj1, LongAndString obj2)
            {
                // Two long IDs differ by under 0.01 only when equal, so this sorts ascending by
                // ID.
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

        public class EqualComparer : IEqualityComparer<LongAndString>
        {
            #region IEqualityComparer<LongAndString> 成员

            public bool Equals(LongAndString lhs, LongAndString rhs)
            {
                if (Math.Abs(lhs.ID - rhs.ID) < 1)
                    return true;

                return false;
            }

            public int GetHashCode(LongAndString obj)
            {
                // The cast keeps the low 32 bits, so distinct IDs can share a hash. Equals, which
                // is true only for equal IDs, still separates them.
                return (int)obj.ID;
            }

            #endregion
        }
    }
}
