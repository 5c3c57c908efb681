/*
 * Addresses a text from one uin to another as fields 1 to 3 of a protobuf-net message. The ids are
 * varints and the text is a length-prefixed string, and none is written while at its default.
 */
namespace data
{
	/// <summary>
	/// Request to leave a comment on a player.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqSendUserComment")]
	public class CmdReqSendUserComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; to_uin = 1000 encodes as 08 E8 07.
		/// </summary>
		private int _to_uin = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"to_uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int to_uin
		{
			get { return _to_uin; }
			set { _to_uin = value; }
		}
		
		/// <summary>
		/// Tag byte 0x10; a negative from_uin would take ten bytes as a TwosComplement varint.
		/// </summary>
		private int _from_uin = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from_uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int from_uin
		{
			get { return _from_uin; }
			set { _from_uin = value; }
		}
		
		/// <summary>
		/// Tag byte 0x1A, followed by the byte length and then the UTF-8 text.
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
