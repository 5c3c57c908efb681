/*
 * Message with one player uin as varint field 1, serialized by protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request for a player's VIP record.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetVipInfo")]
	public class CmdReqGetVipInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Left at 0 the uin matches DefaultValue and is not written; the reader then keeps its own
		/// initial 0.
		/// </summary>
		private int _uin = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uin
		{
			get { return _uin; }
			set { _uin = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
