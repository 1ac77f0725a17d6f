/*
 * Holds a long ID, a parent ID and a name. The ordering and equality comparers use only ID, so
 * items with the same ID and different parents or names sort together and count as duplicates. The
 * class is also its own IEqualityComparer, so an instance can serve as the comparer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /// <summary>
    /// long类型+字符
    /// </summary>
    [Serializable]
    [DataContract]
    public class LongAndStringEx : IEqualityComparer<LongAndStringEx>
    {
        private long _id;
        private long _parentid;
        private string _stringValue;

        public LongAndStringEx()
        { }
        
        /// <summary>
        /// 主键ID
        /// </summary>
        [DataMember]
        public long ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 父级ID
        /// </summary>
        [DataMember]
        public long ParentID
        {
            get { return _parentid; }
            set { _parentid = value; }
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

        #region IEqualityComparer<LongAndStringEx> 成员

        /// <summary>
        /// Compares the two arguments' IDs and ignores the instance's own fields; GetHashCode uses
        /// the same ID so equal items hash alike.
        /// </summary>
        public bool Equals(LongAndStringEx x, LongAndStringEx y)
        {
            return x.ID == y.ID;
        }
        public int GetHashCode(LongAndStringEx obj)
        {
            return obj.ID.GetHashCode();
        }
        #endregion
    }


    public class LongAndStringExComparer : IComparer<LongAndStringEx>
    {
        #region IComparer<LongAndStringEx> 成员
        /// <summary>
        /// Returns -1, 0 or 1 from direct comparisons, because Compare must return an int and the
        /// difference of two longs is a long.
        /// </summary>
        int IComparer<LongAndStringEx>.Compare(LongAndStringEx obj1, LongAndStringEx obj2)
        {
            if (obj1.ID == obj2.ID)
                return 0;
            else if (obj1.ID > obj2.ID)
                return 1;
            else
                return -1;
        }
        /// <summary>
        /// A public helper outside the IComparer contract that matches on ID, the same as a Compare
        /// result of 0.
        /// </summary>
        public bool Equals(LongAndStringEx obj1, LongAndStringEx obj2)
        {
            if (obj1.ID == obj2.ID)
                return true;
            return false;
        }
        #endregion
    }

    public class LongAndStringExEqualComparer : IEqualityComparer<LongAndStringEx>
    {
        #region IEqualityComparer<LongAndStringEx> 成员

        public bool Equals(LongAndStringEx lhs, LongAndStringEx rhs)
        {
            // Equal when the IDs match, whatever ParentID and StringValue hold.
            if (lhs.ID == rhs.ID) return true;
            return false;
        }

        public int GetHashCode(LongAndStringEx obj)
        {
            // Every object gets the same hash, so hash-based collections decide duplicates through
            // Equals on ID.
            return 0;
        }

        #endregion
    }
}
