/*
 * Serializable protobuf-net message with one repeated nested-message field and three scalar
 * fields, numbered 1 to 4; DBMissionData holds two separate instances of it. The accessors only
 * read and write their backing fields, with no checks or rules linking the members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace data
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBSpecialMissionData")]
    public partial class DBSpecialMissionData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor, and the field
        /// initializers run before its body, so union_mission_list is never null.
        /// </summary>
        public DBSpecialMissionData() {}
        
        private readonly global::System.Collections.Generic.List<DBSpecialMission> _union_mission_list = new global::System.Collections.Generic.List<DBSpecialMission>();
        [global::ProtoBuf.ProtoMember(1, Name=@"union_mission_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DBSpecialMission> union_mission_list
        {
          get { return _union_mission_list; }
        }
        
        private uint _round_begin_time;
        /// <summary>
        /// The uint is written as an unsigned varint; zero is the default and is not written, so an
        /// unset begin time and a begin time of 0 read back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"round_begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint round_begin_time
        {
          get { return _round_begin_time; }
          set { _round_begin_time = value; }
        }
        private int _complete_num;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"complete_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int complete_num
        {
          get { return _complete_num; }
          set { _complete_num = value; }
        }
        private int _doing_mission;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"doing_mission", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int doing_mission
        {
          get { return _doing_mission; }
          set { _doing_mission = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
