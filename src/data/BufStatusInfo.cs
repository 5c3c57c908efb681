/*
 * Holds three int values, tagged 1 to 3 and written as plain varints, as one protobuf-net message,
 * and HeroChangeInfo keeps a list of them in buf_list. A field at zero is skipped on write and
 * reads back as zero, so an explicit zero and an absent field look the same after a read.
 */
using System;
namespace data
{
    [global::ProtoBuf.ProtoContract(Name="BufStatusInfo")]
    [Serializable]
    public class BufStatusInfo : global::ProtoBuf.IExtensible
    {
        public BufStatusInfo() {}
        
        private int _func = default(int);
        /// <summary>
        /// Only tag numbers go on the wire, not names, so renumbering 1, 2 or 3 breaks the reading
        /// of any bytes already stored or sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="func", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int func
        {
            get { return _func; }
            set { _func = value; }
        }
        private int _value = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private int _func_param = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="func_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int func_param
        {
            get { return _func_param; }
            set { _func_param = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
