/*
 * Holds an int ID, a parent ID and a name. The ordering and equality comparers look only at ID, so
 * ParentID and StringValue never affect sorting or duplicate checks. The class is itself an
 * IEqualityComparer, so any instance can be passed where an equality comparer is expected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elnotra.Model
{
    /// <summary>
    /// int类型+字符
    /// </summary>
    [Serializable]
    [DataContract]
    public class IntAndStringEx : IEqualityComparer<IntAndStringEx>
    {
        private int _id;
        private int _parentid;
        private string _stringValue;
        
        public IntAndStringEx()
        {
        }
        
        /// <summary>
        /// 主键ID
        /// </summary>
        [DataMember]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 父级ID
        /// </summary>
        [DataMember]
        public int ParentID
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

        #region IEqualityComparer<IntAndStringEx> 成员

        /// <summary>
        /// The instance's own fields play no part; only the two arguments' IDs are compared, and
        /// GetHashCode hashes the same ID, so the pair stays consistent.
        /// </summary>
        public bool Equals(IntAndStringEx x, IntAndStringEx y)
        {
            return x.ID == y.ID;
        }

        public int GetHashCode(IntAndStringEx obj)
        {
            return obj.ID.GetHashCode();
        }

        #endregion
    }

    public class IntAndStringExComparer : IComparer<IntAndStringEx>
    {
        #region IComparer<IntAndStringEx> 成员

        int IComparer<IntAndStringEx>.Compare(IntAndStringEx obj1, IntAndStringEx obj2)
        {
            // The sign of the difference gives the order, e.g. IDs 3 and 7 give -4, so the first
            // sorts before the second.
            return obj1.ID - obj2.ID;
        }

        /// <summary>
        /// A public helper beside the explicit Compare; it matches on ID only, the same as a
        /// Compare result of 0.
        /// </summary>
        public bool Equals(IntAndStringEx obj1, IntAndStringEx obj2)
        {
            if (obj1.ID == obj2.ID)
                return true;
            return false;
        }

        #endregion
    }

    public class IntAndStringExEqualComparer : IEqualityComparer<IntAndStringEx>
    {
        #region IEqualityComparer<IntAndStringEx> 成员

        public bool Equals(IntAndStringEx lhs, IntAndStringEx rhs)
        {
            // Matches on ID only, e.g. two items with ID 5 and different names are equal.
            if (lhs.ID == rhs.ID) return true;
            return false;
        }

        public int GetHashCode(IntAndStringEx obj)
        {
            // Every object gets the same hash, so hash-based collections fall back to Equals, and
            // duplicates are still decided by ID.
            return 0;
        }

        #endregion
    }
}
