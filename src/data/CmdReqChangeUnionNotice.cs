/*
 * Message pairing an alliance id (field 1, varint) with the new notice text (field 2) for
 * protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request to change the alliance notice.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqChangeUnionNotice")]
	public class CmdReqChangeUnionNotice : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A zero id is the default and is dropped on write.
		/// </summary>
		private int _union_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int union_id
		{
			get { return _union_id; }
			set { _union_id = value; }
		}
		
		/// <summary>
		/// The text goes out as a length-prefixed UTF-8 string; an empty notice is the default, so
		/// it is not written and clearing the notice looks like sending nothing.
		/// </summary>
		private string _notice = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
