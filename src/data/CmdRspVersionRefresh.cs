/*
 * Protobuf-net response with two optional strings, client_version under tag 1 and res_version
 * under tag 2, both written length-delimited. Fields are emitted in tag order, and unknown fields
 * are kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdRspVersionRefresh")]
    public class CmdRspVersionRefresh : IExtensible
    {
        /// <summary>
        /// Both strings start as "" so they are non-null after decoding even when the peer omits
        /// them; an empty value is not written.
        /// </summary>
        private string _client_version = "";

        private string _res_version = "";

        private IExtension extensionObject;

        /// <summary>
        /// Held as opaque text; this class does no parsing or comparison of the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"client_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string client_version
        {
            get { return _client_version; }
            set { _client_version = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"res_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string res_version
        {
            get { return _res_version; }
            set { _res_version = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
