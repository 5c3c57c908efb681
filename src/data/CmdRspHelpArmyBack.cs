/*
 * Protobuf-net response with an int army_inst_id (tag 1) and two optional nested messages,
 * Position pos (tag 2) and DBFriendArmyInfo friend_army_info (tag 3). The members named
 * army_inst_id and pos also appear in CmdReqSourceArmyBack, but with their tag numbers swapped.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
     [Serializable, ProtoContract(Name = @"CmdRspHelpArmyBack")]
    public class CmdRspHelpArmyBack : IExtensible
    {
        private int _army_inst_id;
        /// <summary>
        /// 0 is the default and is not written; army_inst_id 12 goes out as 08 0C.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "army_inst_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int army_inst_id
        {
            get => _army_inst_id;
            set => _army_inst_id = value;
        }
        /// <summary>
        /// Both nested members stay null unless set or decoded, and a null one is skipped on write,
        /// so readers must null-check pos and friend_army_info.
        /// </summary>
        private Position _pos;
        [ProtoMember(2, IsRequired = false, Name = "pos", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Position pos
        {
            get => _pos;
            set => _pos = value;
        }
        private DBFriendArmyInfo _friend_army_info;
        [ProtoMember(3, IsRequired = false, Name = "friend_army_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public DBFriendArmyInfo friend_army_info
        {
            get => _friend_army_info;
            set => _friend_army_info = value;
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
