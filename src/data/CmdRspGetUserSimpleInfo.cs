/*
 * Returns a repeated list of UserSimpleInfo records under tag 1 plus an unsigned trans_id at tag
 * 2. Both are optional on the wire, so an empty reply decodes to an empty list and a trans_id of
 * 0.
 */
namespace data
{
	/// <summary>
	/// Reply with the simple records of the asked players.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetUserSimpleInfo")]
	public class CmdRspGetUserSimpleInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Decoded entries are appended, so a reused instance keeps earlier records alongside the
		/// new ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.UserSimpleInfo> _user_simplet_info_list = new global::System.Collections.Generic.List<data.UserSimpleInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"user_simplet_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.UserSimpleInfo> user_simplet_info_list
		{
			get { return _user_simplet_info_list; }
		}
		
		/// <summary>
		/// A uint with TwosComplement is an unsigned varint: 0 is omitted, values up to 127 take
		/// one byte and the largest take five.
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
