/*
 * Message pairing an int field 1 with a repeated field 2 of data.UnionStoreHistory entries, each
 * written as its own length-prefixed sub-message.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetUnionstoreHistory")]
	public class CmdRspGetUnionstoreHistory : global::ProtoBuf.IExtensible
	{
		
		private int _union_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_id
		{
			get { return _union_id; }
			set { _union_id = value; }
		}
		/// <summary>
		/// Get-only list created with the instance, so it is never null. Decoding adds entries in
		/// wire order, and decoding into a reused instance appends to what is already there; an
		/// empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.UnionStoreHistory> _hitory_list = new global::System.Collections.Generic.List<data.UnionStoreHistory>();
		[global::ProtoBuf.ProtoMember(2, Name=@"hitory_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.UnionStoreHistory> hitory_list
		{
			get { return _hitory_list; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
