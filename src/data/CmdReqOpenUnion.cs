/*
 * Message carrying one optional int, field 1, as its entire payload; an instance left at zero
 * encodes to an empty byte sequence.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqOpenUnion")]
	public class CmdReqOpenUnion : global::ProtoBuf.IExtensible
	{
		
		private int _revert = default(int);
		/// <summary>
		/// No range is enforced here: any int is accepted and written, and a negative value takes
		/// ten varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"revert", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int revert
		{
			get { return _revert; }
			set { _revert = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
