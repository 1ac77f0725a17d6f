/*
 * Pairs an int key with text, converts it to and from "key:value" form, and can turn a list into a
 * dictionary. ToDsString escapes colons in the text so that the string constructor's split still
 * yields key and value. ToString shows only the text. The two comparers beside the class order and
 * match by ID alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /*IntID与String值
     * 
     */
    /// <summary>
    /// Key/value pair with an int key and a text value.
    /// </summary>
    [Serializable, DataContract]
    public class IntAndString
    {
        private int _id;
        private string _stringValue;

        public IntAndString() { }

        public IntAndString(int id, string stringValue)
        {
            _id = id;
            _stringValue = stringValue;
        }

        /// <summary>
        /// Only the part between the first and second colon becomes the text, so "2:a:b" gives "a".
        /// A missing colon throws IndexOutOfRangeException, and a non-numeric key throws
        /// FormatException.
        /// </summary>
        public IntAndString(string strPara)
        {
            string[] vs = strPara.Split(':');

            _id = Convert.ToInt32(vs[0]);
            _stringValue = vs[1];
        }

        [DataMember]
        public int ID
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

        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }

        public static string ToDsString(IntAndString model)
        {
            // A null or empty value is written as a single space after the colon. Parsing "5: "
            // then gives StringValue " ", not the original null or empty value.
            if (String.IsNullOrEmpty(model.StringValue))
                return String.Format("{0}: ", model.ID);
            // Colons in the text become full-width colons so that the written line splits into
            // exactly two parts. Parsing does not undo this replacement.
            return String.Format("{0}:{1}", model.ID, model.StringValue.Replace(":", "："));
        }

        public static IntAndString ToParameter(string strPara)
        {
            return new IntAndString(strPara);
        }

        public static Dictionary<int, string> ToDict(List<IntAndString> list)
        {
            // Null or empty input returns null rather than an empty dictionary.
            if (list == null || list.Count() == 0)
                return null;

            Dictionary<int, string> result = new Dictionary<int, string>();
            foreach (IntAndString point in list)
            {
                // The indexer overwrites, so when IDs repeat, the last entry's text is kept.
                result[point.ID] = point.StringValue;
            }

            return result;
        }

    }

    public class IntAndStringComparer : IComparer<IntAndString>
    {
        #region IComparer<IntAndString> 成员

        /// <summary>
        /// Two int IDs differ by under 0.01 only when equal, so the result is an ascending order by
        /// ID.
        /// </summary>
        int IComparer<IntAndString>.Compare(IntAndString obj1, IntAndString obj2)
        {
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

    public class IntAndStringEqualComparer : IEqualityComparer<IntAndString>
    {
        #region IEqualityComparer<IntAndString> 成员

        public bool Equals(IntAndString lhs, IntAndString rhs)
        {
            if (Math.Abs(lhs.ID - rhs.ID) < 1)
                return true;

            return false;
        }

        public int GetHashCode(IntAndString obj)
        {
            return obj.ID;
        }

        #endregion
    }
}
