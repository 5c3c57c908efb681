/*
 * Protobuf-net notice with four optional submessages: the city at tag 1, a resource change at tag
 * 2 and two DBDefenceInfo records at tags 3 and 4. Any of them can be null after decoding.
 */
namespace data
{
	/// <summary>
	/// Notice that a city changed: its troops and repair flags, resources, missiles and defences.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspCityChange")]
	public class CmdRspCityChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null unless tag 1 carries a city.
		/// </summary>
		private data.CityShowInfo _city_show_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"city_show_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.CityShowInfo city_show_info
		{
			get { return _city_show_info; }
			set { _city_show_info = value; }
		}
		
		/// <summary>
		/// The serializer matches this field by tag 2, not by its name, so the spelling does not
		/// affect the bytes.
		/// </summary>
		private data.SourceChangeInfo _souce_change_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"souce_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.SourceChangeInfo souce_change_info
		{
			get { return _souce_change_info; }
			set { _souce_change_info = value; }
		}
		
		/// <summary>
		/// Same type as defence_info; only tags 3 and 4 tell the two records apart.
		/// </summary>
		private data.DBDefenceInfo _tactics_missile = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tactics_missile", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.DBDefenceInfo tactics_missile
		{
			get { return _tactics_missile; }
			set { _tactics_missile = value; }
		}
		
		/// <summary>
		/// Null when tag 4 is absent, independent of tactics_missile.
		/// </summary>
		private data.DBDefenceInfo _defence_info = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"defence_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.DBDefenceInfo defence_info
		{
			get { return _defence_info; }
			set { _defence_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
