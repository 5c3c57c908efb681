/*
 * Wraps a single ArmyDesc as field 1 of a protobuf-net message, and the message has no other
 * content.
 */
namespace data
{
	/// <summary>
	/// Request to dismiss soldiers.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqSoldierDismiss")]
	public class CmdReqSoldierDismiss : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null by default, and then not written at all; when set, it is encoded as a nested,
		/// length-prefixed value under tag byte 0x0A.
		/// </summary>
		private data.ArmyDesc _army_desc = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"army_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ArmyDesc army_desc
		{
			get { return _army_desc; }
			set { _army_desc = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
