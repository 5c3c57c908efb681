/*
 * Protobuf-net message with a single optional int field 1; a zero equals the default and is not
 * written, so an empty message decodes to zero.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqChangeLeader")]
	public class CmdReqChangeLeader : global::ProtoBuf.IExtensible
	{
		
		private int _new_leader = default(int);
		/// <summary>
		/// TwosComplement means a plain varint, so a negative value such as -1 costs ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int new_leader
		{
			get { return _new_leader; }
			set { _new_leader = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
