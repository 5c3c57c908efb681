/*
 * Pairs one optional SourceChangeInfo at tag 1 with a repeated list of BuildingBaseInfo entries at
 * tag 2 in one reply message. The list is created with the object and is exposed only through a
 * getter, so callers fill it with Add rather than replacing it.
 */
namespace data
{
	/// <summary>
	/// Reply with the asked buildings and the resource change.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetBuildingList")]
	public class CmdRspGetBuildingList : global::ProtoBuf.IExtensible
	{
		
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.SourceChangeInfo source_change_info
		{
			get { return _source_change_info; }
			set { _source_change_info = value; }
		}
		
		/// <summary>
		/// Each entry is written as its own tag 2 record. An empty list writes nothing, and reading
		/// into an existing object appends to what is already there.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.BuildingBaseInfo> _building_list = new global::System.Collections.Generic.List<data.BuildingBaseInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"building_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.BuildingBaseInfo> building_list
		{
			get { return _building_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
