/*
 * Returns a type int at tag 1 and a repeated list of int index values at tag 2.
 */
namespace data
{
	/// <summary>
	/// Reply to marking mails.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspMarkMail")]
	public class CmdRspMarkMail : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Zero is the default and is omitted on write.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// An unpacked repeated field, so each index carries its own tag: three indexes 1, 2 and 3
		/// take six bytes, a key byte and a value byte each.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _index = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> index
		{
			get { return _index; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
