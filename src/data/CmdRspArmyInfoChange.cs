/*
 * Protobuf-net notice pairing one ArmyInfo submessage at tag 1 with a repeated ProgressInfo list
 * at tag 2.
 */
namespace data
{
	/// <summary>
	/// Notice that an army changed, with its progresses.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspArmyInfoChange")]
	public class CmdRspArmyInfoChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Holds a single ArmyInfo, not a list, and stays null when tag 1 is absent.
		/// </summary>
		private data.ArmyInfo _armyinfo_list = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"armyinfo_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ArmyInfo armyinfo_list
		{
			get { return _armyinfo_list; }
			set { _armyinfo_list = value; }
		}
		
		/// <summary>
		/// Readonly with no setter, so protobuf-net adds each tag-2 entry to this same list.
		/// Decoding into an object that already has entries appends to them, and an empty list
		/// writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.ProgressInfo> _progress_info = new global::System.Collections.Generic.List<data.ProgressInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"progress_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.ProgressInfo> progress_info
		{
			get { return _progress_info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
