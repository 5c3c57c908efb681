/*
 * Protobuf-net message carrying one optional int in field 1, left out of the output when zero.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspOpenUnion")]
	public class CmdRspOpenUnion : global::ProtoBuf.IExtensible
	{
		
		private int _open_flag = default(int);
		/// <summary>
		/// Readers see zero both when the sender wrote nothing and when the sender's value was
		/// zero, because protobuf-net omits values that equal the DefaultValue attribute.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"open_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int open_flag
		{
			get { return _open_flag; }
			set { _open_flag = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
