/*
 * Gives one id, a server id and a list of ranking ids as fields 1 to 3 of a protobuf-net message.
 * The integers are optional varints, and the list is read-only and filled in place.
 */
namespace data
{
	/// <summary>
	/// Request for where a player or alliance (id) stands in each listed ranking.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqSpecialRank")]
	public class CmdReqSpecialRank : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; zero is not sent.
		/// </summary>
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		/// <summary>
		/// Tag byte 0x10; a zero server_id leaves the field out.
		/// </summary>
		private int _server_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int server_id
		{
			get { return _server_id; }
			set { _server_id = value; }
		}
		
		/// <summary>
		/// Created once and never replaced, so callers Add to it. Each entry is written with its
		/// own tag 0x18, so ids 5 and 9 become 18 05 18 09, and an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _rank_id = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"rank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rank_id
		{
			get { return _rank_id; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
