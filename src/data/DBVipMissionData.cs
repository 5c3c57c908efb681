/*
 * Serializable protobuf-net message whose tags 1 to 4 repeat DBSpecialMissionData field for field,
 * with the same names, numbers, types and formats, followed by a counter, a repeated AwardInfo
 * list and a second uint time at tags 5 to 7. Because the shared tags match, bytes written from
 * either class read into the other for those four fields, and the extra tags end up in the
 * extension storage of a DBSpecialMissionData reader. DBMissionData holds one of these at its tag
 * 6.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace data
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBVipMissionData")]
    public partial class DBVipMissionData : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Same tag 1 and element type as in DBSpecialMissionData; the list is created here and the
        /// serializer only appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DBSpecialMission> _union_mission_list = new global::System.Collections.Generic.List<DBSpecialMission>();
        [global::ProtoBuf.ProtoMember(1, Name=@"union_mission_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DBSpecialMission> union_mission_list
        {
          get { return _union_mission_list; }
        }
        
        private uint _round_begin_time;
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
        /// <summary>
        /// vip_count is signed and defaults to 0, so a count of zero leaves no bytes on the wire.
        /// </summary>
        private int _vip_count;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vip_count
        {
          get { return _vip_count; }
          set { _vip_count = value; }
        }
        
        /// <summary>
        /// A second list, at tag 6; on a merge read, both lists grow independently of each other.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AwardInfo> _award_list = new global::System.Collections.Generic.List<AwardInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"award_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AwardInfo> award_list
        {
          get { return _award_list; }
        }
        
        /// <summary>
        /// score_begin_time at tag 7 is separate from round_begin_time at tag 2; each is unsigned
        /// and omitted when 0.
        /// </summary>
        private uint _score_begin_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"score_begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint score_begin_time
        {
          get { return _score_begin_time; }
          set { _score_begin_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
