/*
 * Message holding one optional nested data.Position in field 1, written as a length-prefixed
 * sub-message.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionFightCancel")]
	public class CmdReqUnionFightCancel : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null by default; a null value is not written, and an absent field 1 decodes back to
		/// null, so readers must check before use.
		/// </summary>
		private data.Position _cancel_pos = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cancel_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public data.Position cancel_pos
		{
			get { return _cancel_pos; }
			set { _cancel_pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
