/*
 * Holds a GUID key paired with an integer and converts it to and from a "guid:int" text form.
 * ToDsString writes the GUID in 32-digit "N" form, and the string constructor, also reached
 * through ToParameter, parses it back. The two comparer classes look only at the GUID, so sorting,
 * equality and hashing ignore IntValue.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /// <summary>
    /// 一个GUID与一个整数组合
    /// </summary>
    [Serializable]
    [DataContract]
    public class GuidAndInt
    {
        #region "字段"
        private Guid _gid;
        /// <summary>
        /// 键
        /// </summary>
        [DataMember]
        public Guid GID
        {
            get { return _gid; }
            set { _gid = value; }
        }
        private int _intValue;
        /// <summary>
        /// 整数值
        /// </summary>
        [DataMember]
        public int IntValue
        {
            get { return _intValue; }
            set { _intValue = value; }
        }
        #endregion
        #region "构造函数"
        /// <summary> 
        /// 构造函数
        /// </summary>
        public GuidAndInt()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public GuidAndInt(Guid gid, int intValue)
        {
            _gid = gid;
            _intValue = intValue;
        }
        /// <summary>
        /// 加载字符串
        /// </summary>
        /// <param name="strPara"></param>
        public GuidAndInt(String strPara)
        {
            // Expects "guid:int"; Guid.Parse accepts the N form written by ToDsString as well as
            // hyphenated GUIDs. Input without a colon throws IndexOutOfRangeException, a bad GUID
            // or integer throws a format error, and text after a second colon is ignored.
            string[] items = strPara.Split(':');
            _gid = Guid.Parse(items[0]);
            _intValue = Convert.ToInt32(items[1]);
        }
        #endregion
        #region "方法"
        /// <summary>
        /// 信息
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the hyphenated GUID only, so it differs from ToDsString and drops IntValue.
            return GID.ToString();
        }
        /// <summary>
        /// 返回分隔符类型
        /// </summary>
        /// <returns></returns>
        public eKeyAndValueToStringSplitType GetSplitType()
        {
            return eKeyAndValueToStringSplitType.单冒号;
        }
        /// <summary>
        /// 生成字符串
        /// </summary>
        /// <returns></returns>
        public static string ToDsString(GuidAndInt model)
        {
            // Example: a GUID with IntValue 7 becomes its 32 hex digits, without hyphens, followed
            // by ":7".
            return String.Format("{0}:{1}", model.GID.ToString("N"), model.IntValue);
        }

        /// <summary>
        /// 从字符串中取参数
        /// </summary>
        /// <param name="strPara"></param>
        /// <returns></returns>
        public static GuidAndInt ToParameter(string strPara)
        {
            return new GuidAndInt(strPara);
        }
        #endregion
    }

    /// <summary>
    /// GuidAndInt比较器
    /// </summary>
    public class GuidAndIntComparer : IComparer<GuidAndInt>
    {
        int IComparer<GuidAndInt>.Compare(GuidAndInt obj1, GuidAndInt obj2)
        {
            Guid gid1 = obj1.GID;
            // Equal text forms return 0; otherwise Guid.CompareTo orders the keys, so entries
            // sharing a GUID sort as equal whatever their IntValue.
            if(gid1.ToString() == obj2.GID.ToString())
            {
                return 0;
            }
            else
            {
                return gid1.CompareTo(obj2.GID);
            }
        }
    }
    /// <summary>
    /// GuidAndInt相等比较器
    /// </summary>
    public class GuidAndIntEqualComparer : IEqualityComparer<GuidAndInt>
    {
        #region "方法"
        #region IEqualityComparer<GuidAndInt> Members

        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public bool Equals(GuidAndInt lhs, GuidAndInt rhs)
        {
            // Only GID decides equality, so in Distinct or a HashSet two entries differing only in
            // IntValue count as duplicates and the first one added is kept.
            return lhs.GID == rhs.GID;
        }
        #endregion
        /// <summary>
        /// Hashes the GUID alone, matching Equals so equal entries share a bucket.
        /// </summary>
        public int GetHashCode(GuidAndInt obj)
        {
            return obj.GID.GetHashCode();
        }
        #endregion
    }
}
