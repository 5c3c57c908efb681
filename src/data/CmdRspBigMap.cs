/*
 * Protobuf-net reply with a repeated BigMapInfo list at tag 1 and one optional BossUserData
 * submessage at tag 2.
 */
namespace data
{
	/// <summary>
	/// Reply with the kingdoms of the world map and the boss data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspBigMap")]
	public class CmdRspBigMap : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// The list always exists and is filled by appending, so callers can iterate it without a
		/// null check even when no entries arrived.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.BigMapInfo> _openmap = new global::System.Collections.Generic.List<data.BigMapInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"openmap", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.BigMapInfo> openmap
		{
			get { return _openmap; }
		}
		
		/// <summary>
		/// Null unless tag 2 is present; this field and the list are read independently.
		/// </summary>
		private data.BossUserData _boss_user_data = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_user_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.BossUserData boss_user_data
		{
			get { return _boss_user_data; }
			set { _boss_user_data = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
