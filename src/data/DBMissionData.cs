/*
 * Holds one serializable mission record for protobuf-net: three repeated fields, two int counters
 * and three optional nested messages of the types declared beside it. Serialization walks the
 * members by their field numbers 1 to 8. The getters and setters only read and write their backing
 * fields, so no member depends on another and calls can come in any order. The lists are created
 * with the object and never replaced, while the nested messages start null and are left out of the
 * output until assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace data
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBMissionData")]
    public partial class DBMissionData : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// The list field is readonly and has no setter, so protobuf-net fills it by adding to the
        /// existing instance; deserializing into an object that already holds items appends to them
        /// rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DBBaseMission> _base_mission_list = new global::System.Collections.Generic.List<DBBaseMission>();
        [global::ProtoBuf.ProtoMember(1, Name=@"base_mission_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DBBaseMission> base_mission_list
        {
          get { return _base_mission_list; }
        }
        
        private readonly global::System.Collections.Generic.List<int> _base_complete_mission = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Each int is written as a plain varint under tag 2; a negative value costs ten bytes on
        /// the wire, and an empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"base_complete_mission", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> base_complete_mission
        {
          get { return _base_complete_mission; }
        }
        
        private int _base_mission_inst;
        /// <summary>
        /// With IsRequired false and a default of zero, protobuf-net omits the field when it is 0,
        /// so after a round trip an explicit 0 and an absent value look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"base_mission_inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int base_mission_inst
        {
          get { return _base_mission_inst; }
          set { _base_mission_inst = value; }
        }
        /// <summary>
        /// single_mission and union_mission share one message type but sit at tags 4 and 5, so each
        /// keeps its own data; a null reference is simply not written.
        /// </summary>
        private DBSpecialMissionData _single_mission = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"single_mission", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBSpecialMissionData single_mission
        {
          get { return _single_mission; }
          set { _single_mission = value; }
        }
        private DBSpecialMissionData _union_mission = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"union_mission", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBSpecialMissionData union_mission
        {
          get { return _union_mission; }
          set { _union_mission = value; }
        }
        /// <summary>
        /// DBVipMissionData uses the same numbers and types as DBSpecialMissionData for its fields
        /// 1 to 4, so bytes of either type can be read as the other for those fields.
        /// </summary>
        private DBVipMissionData _vip_mission = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vip_mission", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public DBVipMissionData vip_mission
        {
          get { return _vip_mission; }
          set { _vip_mission = value; }
        }
        private int _mission_score;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mission_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mission_score
        {
          get { return _mission_score; }
          set { _mission_score = value; }
        }
        
        private readonly global::System.Collections.Generic.List<int> _base_got_mission = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(8, Name=@"base_got_mission", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> base_got_mission
        {
          get { return _base_got_mission; }
        }
        
        /// <summary>
        /// Holds fields that arrive with tag numbers not declared here; protobuf-net creates it on
        /// demand through GetExtensionObject when createIfMissing is true and writes its contents
        /// back out, so unknown fields survive a read-and-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
