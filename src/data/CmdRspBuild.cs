/*
 * Protobuf-net reply to a build request with four optional fields at tags 1 to 4: the building,
 * the resource change, a progress record and a cash amount. These tags use the same types as
 * CmdRspBuildUpdate, so both classes encode to the same layout.
 */
namespace data
{
	/// <summary>
	/// Reply to a build request.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspBuild")]
	public class CmdRspBuild : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null when the reply carries no building record.
		/// </summary>
		private data.BuildingBaseInfo _building_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"building_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.BuildingBaseInfo building_info
		{
			get { return _building_info; }
			set { _building_info = value; }
		}
		
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.SourceChangeInfo source_change_info
		{
			get { return _source_change_info; }
			set { _source_change_info = value; }
		}
		
		/// <summary>
		/// A single ProgressInfo, null when tag 3 is absent.
		/// </summary>
		private data.ProgressInfo _progress_info = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"progress_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ProgressInfo progress_info
		{
			get { return _progress_info; }
			set { _progress_info = value; }
		}
		
		/// <summary>
		/// An int written as a twos-complement varint; 0 is the default and is not sent.
		/// </summary>
		private int _cash = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
