/*
 * Defines two protobuf-net messages. PayInfo is one record of a string, two ints and a uint. DBPay
 * holds two optional PayInfo sub-messages, two repeated int lists and five int values. DBPay
 * writes each PayInfo only when it is not null, embedding it length-prefixed under tag 1 or 2.
 * Scalars at their default are skipped and read back as that default, and nothing here matches
 * entries across the two lists.
 */
using System;
using System.Collections.Generic;
namespace data
{
    [global::ProtoBuf.ProtoContract(Name="PayInfo")]
    [Serializable]
    public class PayInfo : global::ProtoBuf.IExtensible
    {
        public PayInfo() {}
        
        /// <summary>
        /// A text field encoded as UTF-8 with a length prefix under tag 1, and the setter accepts
        /// any string without checks.
        /// </summary>
        private string _orderserial = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="orderserial", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string orderserial
        {
            get { return _orderserial; }
            set { _orderserial = value; }
        }
        /// <summary>
        /// A single int under tag 2 of PayInfo, separate from the repeated product_id that DBPay
        /// writes under tag 3 of its own message.
        /// </summary>
        private int _product_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int product_id
        {
            get { return _product_id; }
            set { _product_id = value; }
        }
        /// <summary>
        /// Written as an unsigned varint, and zero is not written. This class fixes no unit or
        /// starting point for the value.
        /// </summary>
        private uint _create_time = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint create_time
        {
            get { return _create_time; }
            set { _create_time = value; }
        }
        /// <summary>
        /// pay_type is a free int, and no values are listed or checked here.
        /// </summary>
        private int _pay_type = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="pay_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pay_type
        {
            get { return _pay_type; }
            set { _pay_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
        [global::ProtoBuf.ProtoContract(Name="DBPay")]
        [Serializable]
        public class DBPay : global::ProtoBuf.IExtensible
        {
            public DBPay() {}
            
            /// <summary>
            /// Holds one PayInfo or null, not a collection. Null is the default and is not written,
            /// and the member stays null when tag 1 is absent.
            /// </summary>
            private data.PayInfo _ios_pay_info_list = default(data.PayInfo);
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ios_pay_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public data.PayInfo ios_pay_info_list
            {
                get { return _ios_pay_info_list; }
                set { _ios_pay_info_list = value; }
            }
            /// <summary>
            /// Follows the same rules as the tag-1 member, under tag 2. The two are independent, so
            /// both may be set or both may be null.
            /// </summary>
            private data.PayInfo _google_pay_info_list = default(data.PayInfo);
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="google_pay_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public data.PayInfo google_pay_info_list
            {
                get { return _google_pay_info_list; }
                set { _google_pay_info_list = value; }
            }
            /// <summary>
            /// Repeated, unpacked ints under tag 3: each entry is written with its own key and
            /// varint, and duplicates and order are kept. The list is created with the instance, so
            /// it is never null.
            /// </summary>
            private readonly global::System.Collections.Generic.List<int> _product_id = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(3, Name="product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public global::System.Collections.Generic.List<int> product_id
            {
                get { return _product_id; }
            }
            private int _normal_points = default(int);
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="normal_points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int normal_points
            {
                get { return _normal_points; }
                set { _normal_points = value; }
            }
            private int _normal_level = default(int);
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="normal_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int normal_level
            {
                get { return _normal_level; }
                set { _normal_level = value; }
            }
            /// <summary>
            /// act_id, act_points and act_level on tags 6 to 8 are separate ints, and nothing here
            /// resets the points or level when act_id changes.
            /// </summary>
            private int _act_id = default(int);
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="act_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int act_id
            {
                get { return _act_id; }
                set { _act_id = value; }
            }
            private int _act_points = default(int);
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="act_points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int act_points
            {
                get { return _act_points; }
                set { _act_points = value; }
            }
            private int _act_level = default(int);
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="act_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int act_level
            {
                get { return _act_level; }
                set { _act_level = value; }
            }
            /// <summary>
            /// product_level is filled and read apart from product_id. Nothing ensures the two
            /// lists have equal length or that index i in one matches index i in the other.
            /// </summary>
            private readonly global::System.Collections.Generic.List<int> _product_level = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(9, Name="product_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public global::System.Collections.Generic.List<int> product_level
            {
                get { return _product_level; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            /// <summary>
            /// PayInfo and DBPay each keep undeclared tags in their own extension field, so each
            /// level of the nesting round-trips fields it does not declare.
            /// </summary>
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
  
}
