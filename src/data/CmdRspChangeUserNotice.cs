/*
 * Protobuf-net response holding one optional string, notice, under tag 1; unknown fields are kept
 * in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdRspChangeUserNotice")]
    public class CmdRspChangeUserNotice : IExtensible
    {
        /// <summary>
        /// Starts as "" so a decode without tag 1 still yields a non-null string; "ab" is written
        /// as 0A 02 61 62, with the length prefix before the UTF-8 bytes.
        /// </summary>
        private string _notice = "";
        private IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
