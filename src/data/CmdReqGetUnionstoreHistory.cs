/*
 * Carries one optional int, field 1, which defaults to zero and is not emitted at zero, so an
 * untouched instance serializes to zero bytes.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetUnionstoreHistory")]
	public class CmdReqGetUnionstoreHistory : global::ProtoBuf.IExtensible
	{
		
		private int _union_id = default(int);
		/// <summary>
		/// Values 0 to 127 fit in a one-byte varint after the one-byte key; for example, 5 encodes
		/// as 08 05.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_id
		{
			get { return _union_id; }
			set { _union_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
