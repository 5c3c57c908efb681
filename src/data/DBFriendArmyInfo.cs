/*
 * Pairs the integers uin (tag 1) and army_inst_id (tag 3) with a list of ArmyDesc entries (tag 2).
 * Each ArmyDesc is written as a nested message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace data
{
  
    [global::ProtoBuf.ProtoContract(Name=@"DBFriendArmyInfo")]
    [Serializable]
    public class DBFriendArmyInfo : global::ProtoBuf.IExtensible
    {
        private int _uin;
        /// <summary>
        /// Repeated field: each ArmyDesc is written as its own tag-2 entry in list order. The
        /// getter exposes the list itself, so callers edit it with Add and Clear, and there is no
        /// setter.
        /// </summary>
        private readonly List<ArmyDesc> _army_list = new List<ArmyDesc>();
        private int _army_inst_id;
        /// <summary>
        /// Created only when GetExtensionObject is called with createIfMissing true or when an
        /// unknown tag is read; otherwise it stays null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ArmyDesc> army_list
        {
            get { return _army_list; }
        }
    
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"army_inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int army_inst_id
        {
            get { return _army_inst_id; }
            set { _army_inst_id = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
