/*
 * The body is a single repeated int field at tag 1.
 */
namespace data
{
	/// <summary>
	/// Push of newly completed base mission ids.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspNoticeMissionComplete")]
	public class CmdRspNoticeMissionComplete : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Ids are written unpacked, one tag per id, and duplicates are kept as sent because the
		/// List does not remove them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _complete_mission = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"complete_mission", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> complete_mission
		{
			get { return _complete_mission; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
