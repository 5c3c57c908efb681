/*
 * Reports the result of using an item: which item, how many remain, the resulting resource change
 * and any awards granted. Scalars default to zero, the nested change to null and the award list to
 * empty. protobuf-net omits default values, so a count of zero is simply not sent.
 */
namespace data
{
	/// <summary>
	/// Reply to using an item: the item left, the resource change and the awards.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspUseItem")]
	public class CmdRspUseItem : global::ProtoBuf.IExtensible
	{
		
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		/// <summary>
		/// Count left after use, per the summary; a value of 0 arrives as an absent field, so it
		/// cannot be told apart from a sender that left the field out.
		/// </summary>
		private int _item_num = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		
		/// <summary>
		/// Null if field 3 was not sent.
		/// </summary>
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.SourceChangeInfo source_change_info
		{
			get { return _source_change_info; }
			set { _source_change_info = value; }
		}
		
		/// <summary>
		/// Get-only and never null; awards are appended as they are read, so a reply with no awards
		/// gives an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.AwardInfo> _award_list = new global::System.Collections.Generic.List<data.AwardInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"award_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.AwardInfo> award_list
		{
			get { return _award_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
