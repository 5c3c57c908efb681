/*
 * Carries seven int fields, one uint and a list of BufStatusInfo entries under tag 6 as one
 * protobuf-net message. Each scalar is a plain varint that is skipped at zero. The list is written
 * as one length-prefixed BufStatusInfo record per entry, in list order. The class only stores
 * values, so no field here is derived from or checked against another.
 */
using System;
using System.Collections.Generic;
namespace data
{
    [global::ProtoBuf.ProtoContract(Name="HeroChangeInfo")]
    [Serializable]
    public class HeroChangeInfo : global::ProtoBuf.IExtensible
    {
        public HeroChangeInfo() {}
        
        private int _hero_level = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="hero_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hero_level
        {
            get { return _hero_level; }
            set { _hero_level = value; }
        }
        private int _hero_exp = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="hero_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hero_exp
        {
            get { return _hero_exp; }
            set { _hero_exp = value; }
        }
        /// <summary>
        /// hero_energy and hero_energy_max are set independently. Nothing clamps energy to the
        /// maximum, so a value above it is stored and sent as given.
        /// </summary>
        private int _hero_energy = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="hero_energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hero_energy
        {
            get { return _hero_energy; }
            set { _hero_energy = value; }
        }
        private int _hero_energy_recover = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="hero_energy_recover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hero_energy_recover
        {
            get { return _hero_energy_recover; }
            set { _hero_energy_recover = value; }
        }
        private int _hero_energy_max = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="hero_energy_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hero_energy_max
        {
            get { return _hero_energy_max; }
            set { _hero_energy_max = value; }
        }
        /// <summary>
        /// A getter-only list created with the instance, so it is never null and is emptied with
        /// Clear. An empty list writes nothing under tag 6, and reading that back yields an empty
        /// list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<data.BufStatusInfo> _buf_list = new global::System.Collections.Generic.List<data.BufStatusInfo>();
        [global::ProtoBuf.ProtoMember(6, Name="buf_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<data.BufStatusInfo> buf_list
        {
            get { return _buf_list; }
        }
        /// <summary>
        /// Because the field is unsigned, the two's-complement format acts as a plain unsigned
        /// varint here: values up to 4,294,967,295 fit in at most five bytes, and no negative value
        /// can occur.
        /// </summary>
        private uint _energy_charge_time = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="energy_charge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint energy_charge_time
        {
            get { return _energy_charge_time; }
            set { _energy_charge_time = value; }
        }
        /// <summary>
        /// hero_cap and hero_power are plain ints with no computation here, and tag 9 is the
        /// highest tag in use.
        /// </summary>
        private int _hero_cap = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="hero_cap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hero_cap
        {
            get { return _hero_cap; }
            set { _hero_cap = value; }
        }
        private int _hero_power = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="hero_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hero_power
        {
            get { return _hero_power; }
            set { _hero_power = value; }
        }
        /// <summary>
        /// Holds tags this class does not declare, so a message with extra fields keeps them
        /// through a read and write by this class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
