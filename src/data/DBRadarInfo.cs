/*
 * Defines two protobuf-net messages. DBRadarInfo is one entry of five int fields plus an optional
 * nested progress message. DBRadar holds a list of those entries under tag 1 next to one int under
 * tag 2. Writing a DBRadar writes each list entry as a length-prefixed sub-message in list order,
 * and each entry leaves out any field at zero or null. Undeclared tags in either message are kept
 * and written back.
 */
using System;
using System.Collections.Generic;
namespace data
{
    [global::ProtoBuf.ProtoContract(Name="DBRadarInfo")]
    [Serializable]
    public class DBRadarInfo : global::ProtoBuf.IExtensible
    {
        public DBRadarInfo() {}
        
        /// <summary>
        /// inst_id is an ordinary optional int: an entry with inst_id 0 is written without it, and
        /// nothing here keeps the inst_id values in a list distinct.
        /// </summary>
        private int _inst_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int inst_id
        {
            get { return _inst_id; }
            set { _inst_id = value; }
        }
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _param = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int param
        {
            get { return _param; }
            set { _param = value; }
        }
        private int _uin = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        private int _army_inst_id = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="army_inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int army_inst_id
        {
            get { return _army_inst_id; }
            set { _army_inst_id = value; }
        }
        /// <summary>
        /// A nested message written length-delimited under tag 6. Null is the default and is not
        /// written, and a missing tag 6 leaves it null, so readers must check for null before use.
        /// </summary>
        private data.ProgressInfo _progress_info = default(data.ProgressInfo);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="progress_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public data.ProgressInfo progress_info
        {
            get { return _progress_info; }
            set { _progress_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
        [global::ProtoBuf.ProtoContract(Name="DBRadar")]
        [Serializable]
        public class DBRadar : global::ProtoBuf.IExtensible
        {
            public DBRadar() {}
            
            /// <summary>
            /// Readonly and created with the instance, so rader_list is never null and has no
            /// setter. Reading appends each tag-1 entry in order, and duplicates are kept as
            /// separate items.
            /// </summary>
            private readonly global::System.Collections.Generic.List<data.DBRadarInfo> _rader_list = new global::System.Collections.Generic.List<data.DBRadarInfo>();
            /// <summary>
            /// Not packed: every entry gets its own tag-1 key and length prefix, so three entries
            /// become three separate records on the wire.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, Name="rader_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<data.DBRadarInfo> rader_list
            {
                get { return _rader_list; }
            }
            private int _base_inst = default(int);
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="base_inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int base_inst
            {
                get { return _base_inst; }
                set { _base_inst = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
  
}
