/*
 * Sends alliance ids as a repeated int field under tag 1; only the ids travel in this message.
 */
namespace data
{
	/// <summary>
	/// Reply with the alliance ids of the server's list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetUnionList")]
	public class CmdRspGetUnionList : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Not packed, so every id is written with its own tag byte. For example, id 300 costs one
		/// tag byte plus two varint bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _union_id_list = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"union_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> union_id_list
		{
			get { return _union_id_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
