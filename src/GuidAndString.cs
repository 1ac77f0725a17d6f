/*
 * Pairs a Guid with a text value and converts the pair to and from a colon-separated string of the
 * form "guid:value". Parsing and formatting work through the string constructor, ToParameter and
 * ToDsString, with colons in the value replaced on output so that one colon still separates the
 * two parts. Two comparers order and test equality by the Guid alone and ignore the text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /// <summary>
    /// Guid+字符
    /// </summary>
    [Serializable]
    [DataContract]
    public class GuidAndString
    {
        private Guid _gid;
        private string _stringValue;

        public GuidAndString()
        {
        }

        public GuidAndString(Guid id, string stringValue)
        {
            _gid = id;
            _stringValue = stringValue;
        }

        /// <summary>
        /// Splits on ':' and reads only the first two parts. Guid.Parse accepts the 32-digit "N"
        /// form that ToDsString writes, and input without a colon fails at paras[1].
        /// </summary>
        public GuidAndString(string strPara)
        {
            var paras = strPara.Split(':');
            _gid = Guid.Parse(paras[0]);
            _stringValue = paras[1];
        }

        /// <summary>
        /// GID
        /// </summary>
        [DataMember]
        public Guid GID
        {
            get { return _gid; }
            set { _gid = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [DataMember]
        public string StringValue
        {
            get { return _stringValue; }
            set { _stringValue = value; }
        }

        public override string ToString()
        {
            // Returns the text part, which can be null when the default constructor was used.
            return StringValue;
        }

        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }

        public static string ToDsString(GuidAndString model)
        {
            // An empty or null value is written as "guid: " with a trailing space, which the
            // string constructor reads back as a single-space value rather than empty.
            if (string.IsNullOrEmpty(model.StringValue))
                return string.Format("{0}: ", model.GID.ToString("N"));
            else
                return string.Format("{0}:{1}", model.GID.ToString("N"), model.StringValue.Replace(":","："));
        }

        public static GuidAndString ToParameter(string strPara)
        {
            // The same as the string constructor, so the same format rules and exceptions apply.
            return new GuidAndString(strPara);
        }
    }


    public class GuidAndStringComparer : IComparer<GuidAndString>
    {
        #region IComparer<GuidAndString> 成员

        /// <summary>
        /// Orders by GID.
        /// </summary>
        int IComparer<GuidAndString>.Compare(GuidAndString obj1, GuidAndString obj2)
        {
            // Guids with equal text are equal, so this returns 0 exactly when the IDs match and
            // otherwise the ordering from Guid.CompareTo.
            if (obj1.GID.ToString() != obj2.GID.ToString())
                return obj1.GID.CompareTo(obj2.GID);
            else
                return 0;
        }

        #endregion
    }


    public class GuidAndStringEqualComparer : IEqualityComparer<GuidAndString>
    {
        public bool Equals(GuidAndString lhs, GuidAndString rhs)
        {
            // Equality uses only GID, and GetHashCode hashes the same field, so pairs with the
            // same Guid and different text count as duplicates in sets and Distinct.
            return lhs.GID == rhs.GID;
        }

        public int GetHashCode(GuidAndString obj)
        {
            return obj.GID.GetHashCode();
        }
    }
}
