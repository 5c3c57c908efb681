/*
 * Message listing player uins as repeated field 1 and a trans_id as field 2, both read and written
 * by protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request for the simple records of some players.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetUserSimpleInfo")]
	public class CmdReqGetUserSimpleInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Readonly and filled in place; an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _uin_list = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"uin_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> uin_list
		{
			get { return _uin_list; }
		}
		
		/// <summary>
		/// Unsigned, so TwosComplement here is a plain varint with no negatives; 0 is the default
		/// and is skipped, so a trans_id of 0 is the same as none.
		/// </summary>
		private uint _trans_id = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"trans_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint trans_id
		{
			get { return _trans_id; }
			set { _trans_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
