/*
 * Carries a single string as field 1 of a protobuf-net message; the property just stores and
 * returns it.
 */
namespace data
{
	/// <summary>
	/// Request to search players by a key word.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqSearchUser")]
	public class CmdReqSearchUser : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Length-prefixed under tag 0x0A, so a 3-letter ASCII word is 0A 03 followed by its 3
		/// bytes, 5 bytes in all.
		/// </summary>
		private string _key_word = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key_word", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string key_word
		{
			get { return _key_word; }
			set { _key_word = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
