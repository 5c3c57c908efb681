/*
 * Returns the union_id at tag 1 together with the repeated UnionSpeakInfo entries at tag 2, so the
 * receiver gets the id and its list in one message.
 */
namespace data
{
	/// <summary>
	/// Reply with the comments left on an alliance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetUnionComment")]
	public class CmdRspGetUnionComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// An id of 0 equals the default and is omitted, so after decoding it cannot be told apart
		/// from an absent field.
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
		/// Filled by Add or by the deserializer, which appends each tag 2 record in the order it
		/// arrives.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.UnionSpeakInfo> _union_speak_info = new global::System.Collections.Generic.List<data.UnionSpeakInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"union_speak_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.UnionSpeakInfo> union_speak_info
		{
			get { return _union_speak_info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
