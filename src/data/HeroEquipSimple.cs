/*
 * Pairs two ints, pos under tag 1 and id under tag 2, as a small protobuf-net message. A value
 * left at zero is not written, so an entry with pos 0 and id 0 serializes to no bytes.
 */
using System;
namespace data
{
    [global::ProtoBuf.ProtoContract(Name="HeroEquipSimple")]
    [Serializable]
    public class HeroEquipSimple : global::ProtoBuf.IExtensible
    {
        public HeroEquipSimple() {}
        
        /// <summary>
        /// Any int is accepted, and nothing here limits pos to a range or keeps positions unique
        /// across entries.
        /// </summary>
        private int _pos = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
