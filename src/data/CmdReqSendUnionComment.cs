/*
 * Two alliance ids and a text body form fields 1 to 3 of a protobuf-net message. The ids are
 * varints and the text is length-prefixed, and each is skipped on the wire while it still holds
 * its default.
 */
namespace data
{
	/// <summary>
	/// Request to leave a comment on an alliance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqSendUnionComment")]
	public class CmdReqSendUnionComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; to_union_id = 12 goes out as 08 0C.
		/// </summary>
		private int _to_union_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"to_union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int to_union_id
		{
			get { return _to_union_id; }
			set { _to_union_id = value; }
		}
		
		/// <summary>
		/// Tag byte 0x10; zero is omitted and reads back as zero.
		/// </summary>
		private int _from_union_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from_union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int from_union_id
		{
			get { return _from_union_id; }
			set { _from_union_id = value; }
		}
		
		/// <summary>
		/// Tag byte 0x1A; its length prefix counts UTF-8 bytes, not characters, so non-ASCII text
		/// takes more bytes.
		/// </summary>
		private string _content = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
