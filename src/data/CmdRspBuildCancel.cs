/*
 * Protobuf-net reply to a cancel with six optional fields at tags 1 to 6: the building, its
 * progress, cash, an item id and count, and the resource change. Scalars default to 0 and
 * submessages to null, and none of them is written when it holds its default.
 */
namespace data
{
	/// <summary>
	/// Reply to cancelling the work on a building.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspBuildCancel")]
	public class CmdRspBuildCancel : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null unless tag 1 carries the building record.
		/// </summary>
		private data.BuildingBaseInfo _building_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"building_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.BuildingBaseInfo building_info
		{
			get { return _building_info; }
			set { _building_info = value; }
		}
		
		/// <summary>
		/// Tag 2 here, while CmdRspBuild keeps progress at tag 3; tag numbers are fixed per
		/// message.
		/// </summary>
		private data.ProgressInfo _progress_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"progress_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ProgressInfo progress_info
		{
			get { return _progress_info; }
			set { _progress_info = value; }
		}
		
		private int _cash = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		
		/// <summary>
		/// An item_id of 0 is not written and reads back as 0.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		/// <summary>
		/// Decoded separately from item_id, so a count can arrive without an id and the reverse.
		/// </summary>
		private int _item_num = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		
		/// <summary>
		/// At tag 6 here but tag 2 in CmdRspBuild, so neither reply can be decoded with the other's
		/// class.
		/// </summary>
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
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
