/*
 * Protobuf-net message holding one optional int in field 1, encoded as a varint and omitted when
 * zero.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetUnionGift")]
	public class CmdReqGetUnionGift : global::ProtoBuf.IExtensible
	{
		
		private int _gift_inst_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gift_inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gift_inst_id
		{
			get { return _gift_inst_id; }
			set { _gift_inst_id = value; }
		}
		/// <summary>
		/// Stays null until protobuf-net meets a field it has no member for, or code asks with
		/// createIfMissing set; after that it holds those unknown fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
