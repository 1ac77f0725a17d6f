/*
 * Data record for one tree entry holding an ID, a ParentID, a Name and an untyped Tag. Each is a
 * get/set property over a private field, marked as a data-contract member, and the class has no
 * behaviour of its own.
 */
using System.Runtime.Serialization;
using System.Security.Permissions;
using System;

namespace Elnotra.Model
{
    [Serializable]
    [DataContract]
    public class TreeNodeItem
    {
        private long _id;
        [DataMember]
        public long ID { get { return _id; } set { _id = value; } }
        private long _parentid;
        [DataMember]
        public long ParentID { get { return _parentid; } set { _parentid = value; } }
        private string _name;
        [DataMember]
        public string Name { get { return _name; } set { _name = value; } }
        private object _tag;
        [DataMember]
        public object Tag { get { return _tag; } set { _tag = value; } }
    }
}
