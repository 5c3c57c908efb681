/*
 * Protobuf-net message carrying two optional nested messages, a data.DBUnionUserGift in field 1
 * and a data.SourceChangeInfo in field 2, each length-prefixed.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetUnionGift")]
	public class CmdRspGetUnionGift : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// May be null after decoding if the sender left it out; nothing here creates a default
		/// instance.
		/// </summary>
		private data.DBUnionUserGift _gift_award = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gift_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public data.DBUnionUserGift gift_award
		{
			get { return _gift_award; }
			set { _gift_award = value; }
		}
		
		/// <summary>
		/// Decoded independently of field 1, so either one may be present without the other.
		/// </summary>
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public data.SourceChangeInfo source_change_info
		{
			get { return _source_change_info; }
			set { _source_change_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
