/*
 * Message carrying a server id and rank_id as varint fields 1 and 2, serialized by protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request for the alliance list of a server; rank_id is the number of alliances wanted.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetUnionList")]
	public class CmdReqGetUnionList : global::ProtoBuf.IExtensible
	{
		
		private int _server_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int server_id
		{
			get { return _server_id; }
			set { _server_id = value; }
		}
		
		/// <summary>
		/// 0 is the default and is not written, so asking for zero alliances and leaving rank_id
		/// unset look alike to the reader; negative values cost ten bytes as varints.
		/// </summary>
		private int _rank_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank_id
		{
			get { return _rank_id; }
			set { _rank_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
