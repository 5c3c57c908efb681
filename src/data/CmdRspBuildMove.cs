/*
 * Protobuf-net reply with two BuildingBaseInfo submessages: from at tag 1 and to at tag 2.
 */
namespace data
{
	/// <summary>
	/// Reply to moving a building: the buildings now on both slots.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspBuildMove")]
	public class CmdRspBuildMove : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Both fields share a type, so only the tag tells them apart; swapping the tag numbers
		/// would swap the two buildings on decode.
		/// </summary>
		private data.BuildingBaseInfo _from_building_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"from_building_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.BuildingBaseInfo from_building_info
		{
			get { return _from_building_info; }
			set { _from_building_info = value; }
		}
		
		/// <summary>
		/// Null when tag 2 is absent; each field is decoded on its own.
		/// </summary>
		private data.BuildingBaseInfo _to_building_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"to_building_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.BuildingBaseInfo to_building_info
		{
			get { return _to_building_info; }
			set { _to_building_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
