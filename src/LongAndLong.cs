/*
 * Pairs a long key with a long value and converts it to and from "key:value" text. The instance
 * and static ToDsString give the same output, and the string constructor and ToParameter parse it
 * back.
 */
using System;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    [Serializable, DataContract]
    public class LongAndLong
    {
        private long _id;
        private long _longValue;

        public LongAndLong() { }

        public LongAndLong(long id, long longValue)
        {
            _id = id;
            _longValue = longValue;
        }

        /// <summary>
        /// Both parts are parsed as 64-bit integers, so "1:-20" gives ID 1 and value -20. Null
        /// input, a missing colon or non-numeric parts throw.
        /// </summary>
        public LongAndLong(string strPara)
        {
            string[] vs = strPara.Split(':');

            _id = Convert.ToInt64(vs[0]);
            _longValue = Convert.ToInt64(vs[1]);
        }

        [DataMember]
        public long ID
        {
            set { _id = value; }
            get { return _id; }
        }

        [DataMember]
        public long LongValue
        {
            set { _longValue = value; }
            get { return _longValue; }
        }

        public string ToDsString()
        {
            return ToDsString(this);
        }

        public static string ToDsString(LongAndLong point)
        {
            return String.Format("{0}:{1}", point.ID, point.LongValue);
        }

        public static LongAndLong ToParameter(string strPara)
        {
            return new LongAndLong(strPara);
        }

        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }
    }
}
