/*
 * Describes one army entry as a protobuf message: the integers uin and army_inst_id, a repeated
 * ArmyDesc list, and an optional nested ProgressInfo. UnionAttack stores this type both as
 * main_army and inside add_army.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace data
{
  
    [global::ProtoBuf.ProtoContract(Name=@"UnionArmy")]
    [Serializable]
    public class UnionArmy : global::ProtoBuf.IExtensible
    {
        private int _uin;
        private int _army_inst_id;
        /// <summary>
        /// Readonly and pre-created, so army_list is non-null even after reading a message without
        /// tag 3.
        /// </summary>
        private readonly List<ArmyDesc> _army_list = new List<ArmyDesc>();
        /// <summary>
        /// Stays null unless tag 4 is read or a caller assigns it; null is skipped on write.
        /// </summary>
        private ProgressInfo _progress_info;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"army_inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int army_inst_id
        {
            get { return _army_inst_id; }
            set { _army_inst_id = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ArmyDesc> army_list
        {
            get { return _army_list; }
        }
      
        /// <summary>
        /// Assigning a new ProgressInfo makes tag 4 appear on the wire even if that object holds
        /// only defaults, because only null is skipped; the result is a key plus a zero length.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"progress_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProgressInfo progress_info
        {
            get { return _progress_info; }
            set { _progress_info = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
