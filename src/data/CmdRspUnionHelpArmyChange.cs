/*
 * Pushes changes to reinforcing armies as a repeated list of DBFriendArmyInfo records.
 */
namespace data
{
	/// <summary>
	/// Push of the reinforcing armies that changed; an empty army list means it left.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspUnionHelpArmyChange")]
	public class CmdRspUnionHelpArmyChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// An empty field and an absent field both read back as an empty list, which the summary
		/// above treats as the army leaving; the list is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.DBFriendArmyInfo> _army_list = new global::System.Collections.Generic.List<data.DBFriendArmyInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.DBFriendArmyInfo> army_list
		{
			get { return _army_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
