/*
 * A protobuf-net message wrapping one ArmyInfo at tag 1.
 */
namespace data
{
	/// <summary>
	/// Request to send an army out.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqArmyAction")]
	public class CmdReqArmyAction : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// army_info is null until set. A null one is left out, giving an empty message, and reads
		/// back as null.
		/// </summary>
		private data.ArmyInfo _army_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ArmyInfo army_info
		{
			get { return _army_info; }
			set { _army_info = value; }
		}
		/// <summary>
		/// Keeps unknown tags.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
