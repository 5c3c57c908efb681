/*
 * Protobuf-net request combining a nested Position message under tag 1 with an int army_inst_id
 * under tag 2. Both are optional, and extensionObject keeps any fields not declared here.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
 namespace data { 
    [Serializable, ProtoContract(Name = @"CmdReqSourceArmyBack")]
    public class CmdReqSourceArmyBack : IExtensible
    {
        /// <summary>
        /// Null by default; a null pos is not written, and a message without tag 1 decodes with pos
        /// still null, so readers must check it before use.
        /// </summary>
        private Position _pos; 
        [ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _army_inst_id;
        /// <summary>
        /// army_inst_id 0 is omitted; a non-zero id is written with key 10 after the
        /// length-delimited pos bytes, because fields are emitted in tag order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"army_inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int army_inst_id
        {
            get { return _army_inst_id; }
            set { _army_inst_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
