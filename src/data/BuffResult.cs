/*
 * Carries a single buff as an id and a parameter, both optional varint integers; FightResult and
 * MissileResult keep lists of these for their buffs.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
    [Serializable, ProtoContract(Name=@"BuffResult")]
    public class BuffResult : IExtensible
    {
        private int _buff_id;
        /// <summary>
        /// TwosComplement writes plain varints, so a negative buff_id takes ten bytes on the wire
        /// where a small positive one takes one.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"buff_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int buff_id
        {
            get { return _buff_id; }
            set { _buff_id = value; }
        }
        private int _buff_param;
        [ProtoMember(2, IsRequired = false, Name=@"buff_param", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int buff_param
        {
            get { return _buff_param; }
            set { _buff_param = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
