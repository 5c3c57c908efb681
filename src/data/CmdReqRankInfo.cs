/*
 * Lists ranking ids and two integer settings as fields 1 to 3 of a protobuf-net message. The list
 * is read-only and filled in place, while the two integers are optional varints that are omitted
 * at zero.
 */
namespace data
{
	/// <summary>
	/// Request for the top rank_num rows of each listed ranking on a server.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqRankInfo")]
	public class CmdReqRankInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Readonly and never null, and decoding appends to it. Without IsPacked every entry
		/// carries its own tag, so ids 1 and 2 encode as 08 01 08 02.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _rank_id = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"rank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rank_id
		{
			get { return _rank_id; }
		}
		
		private int _rank_num = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank_num
		{
			get { return _rank_num; }
			set { _rank_num = value; }
		}
		
		/// <summary>
		/// Tag byte 0x18; a zero server_id is not sent.
		/// </summary>
		private int _server_id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int server_id
		{
			get { return _server_id; }
			set { _server_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
