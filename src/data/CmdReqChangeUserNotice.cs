/*
 * Protobuf-net request pairing an int uin (tag 1, varint) with a string notice (tag 2,
 * length-delimited). A field equal to its default is skipped on write, and unrecognised fields are
 * held by extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqChangeUserNotice")]
    public class CmdReqChangeUserNotice : IExtensible
    {
        private int _uin; 
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        /// <summary>
        /// Starts as "" so a decoded message without tag 2 still gives a non-null string; an empty
        /// notice is not written, so "" and an absent field look the same on the wire.
        /// </summary>
        private string _notice = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
