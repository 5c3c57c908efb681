/*
 * Protobuf-net message wrapping a single optional int in field 1. Zero matches the default and is
 * dropped on write, so a receiver cannot tell an explicit zero from an absent field.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqMarkUnionItem")]
	public class CmdReqMarkUnionItem : global::ProtoBuf.IExtensible
	{
		
		private int _item_id = default(int);
		/// <summary>
		/// A value of 300 encodes as key 08 followed by the varint AC 02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
