/*
 * Holds one army entry of a battle report as a protobuf message of six optional integer fields,
 * and is carried in the army_result lists of UserArmyResult and UserMissileResult. protobuf-net
 * reads and writes it through the ProtoMember tags, and the extension store keeps any field this
 * class does not declare.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
    [Serializable, ProtoContract(Name=@"ArmyResult")]
    public class ArmyResult : IExtensible
    {
        private int _type;
        /// <summary>
        /// Tags 1 to 6 fix each field's identity on the wire, so changing a number breaks exchange
        /// with the other side while renaming a property does not; a value of 0 matches the
        /// DefaultValue and is left out when writing, so a receiver cannot tell a sent 0 from a
        /// missing field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _armylose;
        [ProtoMember(2, IsRequired = false, Name=@"armylose", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int armylose
        {
            get { return _armylose; }
            set { _armylose = value; }
        }
        private int _armyleft;
        [ProtoMember(3, IsRequired = false, Name=@"armyleft", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int armyleft
        {
            get { return _armyleft; }
            set { _armyleft = value; }
        }
        private int _armyrecover;
        [ProtoMember(4, IsRequired = false, Name=@"armyrecover", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int armyrecover
        {
            get { return _armyrecover; }
            set { _armyrecover = value; }
        }
        private int _inst_id;
        [ProtoMember(5, IsRequired = false, Name=@"inst_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int inst_id
        {
            get { return _inst_id; }
            set { _inst_id = value; }
        }
        private int _index;
        [ProtoMember(6, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
