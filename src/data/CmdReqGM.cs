/*
 * Message wrapping a single nested GMInfo as field 1; protobuf-net writes it as a length-prefixed
 * sub-message.
 */
namespace data
{
	/// <summary>
	/// GM command request; the command and its arguments travel in gm_info.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGM")]
	public class CmdReqGM : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Starts null; a null gm_info is not written, and on read it stays null unless the field
		/// is present.
		/// </summary>
		private data.GMInfo _gm_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gm_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.GMInfo gm_info
		{
			get { return _gm_info; }
			set { _gm_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
