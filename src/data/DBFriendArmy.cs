/*
 * Wraps a repeated list of DBFriendArmyInfo entries in one protobuf message, serialized under tag
 * 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace data
{
    [global::ProtoBuf.ProtoContract(Name=@"DBFriendArmy")]
    [Serializable]
    public class DBFriendArmy : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the list is never null; deserializing into an existing
        /// instance appends to it rather than replacing it.
        /// </summary>
        private readonly List<DBFriendArmyInfo> _friend_army = new List<DBFriendArmyInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, Name=@"friend_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DBFriendArmyInfo> friend_army
        {
            get { return _friend_army; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
