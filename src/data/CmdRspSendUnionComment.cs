/*
 * Echoes back a comment just left on an alliance, as a single nested UnionSpeakInfo message.
 */
namespace data
{
	/// <summary>
	/// Reply with the comment left on an alliance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspSendUnionComment")]
	public class CmdRspSendUnionComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null until field 1 is read; a reply without it holds no comment, so callers should check
		/// for null before use.
		/// </summary>
		private data.UnionSpeakInfo _union_speak_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_speak_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.UnionSpeakInfo union_speak_info
		{
			get { return _union_speak_info; }
			set { _union_speak_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
