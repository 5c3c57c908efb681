/*
 * Bundles three nested messages: the item record, the VIP record and the resource change. Each is
 * optional and null when not sent. item_info reuses DBItemInfo, the same id-and-count record held
 * in DBItemPack.
 */
namespace data
{
	/// <summary>
	/// Reply to turning VIP on: the item used, the VIP record and the resource change.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspVipOn")]
	public class CmdRspVipOn : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Field 1; null when absent.
		/// </summary>
		private data.DBItemInfo _item_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.DBItemInfo item_info
		{
			get { return _item_info; }
			set { _item_info = value; }
		}
		
		/// <summary>
		/// Field 2, a DBVipInfo carrying level, points, streak and time values.
		/// </summary>
		private data.DBVipInfo _vip_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.DBVipInfo vip_info
		{
			get { return _vip_info; }
			set { _vip_info = value; }
		}
		
		/// <summary>
		/// Field 3; null when no resource change was sent.
		/// </summary>
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
