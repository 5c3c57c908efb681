/*
 * Message with two player ids, uin and from_uin, plus a repeated list of comment indexes, tags 1
 * to 3, for protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request for replies between two players' comments.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetReplyComment")]
	public class CmdReqGetReplyComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Both ids are varints and a 0 id is omitted on write.
		/// </summary>
		private int _uin = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uin
		{
			get { return _uin; }
			set { _uin = value; }
		}
		
		private int _from_uin = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from_uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int from_uin
		{
			get { return _from_uin; }
			set { _from_uin = value; }
		}
		
		/// <summary>
		/// The index list is readonly and created up front, so callers fill it with Add; each entry
		/// is written under tag 3 on its own, and on read new entries are appended to whatever the
		/// list already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _index = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> index
		{
			get { return _index; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
