/*
 * Two integers, a help type and a target id, form fields 1 and 2 of a protobuf-net message.
 * Nothing here checks that the two values fit together.
 */
namespace data
{
	/// <summary>
	/// Request to ask the alliance for help of a help type with the given target id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionNeedSpeed")]
	public class CmdReqUnionNeedSpeed : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; zero is omitted and reads back as zero.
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
		/// Tag byte 0x10; id = 128 needs two bytes, 80 01, since it exceeds seven bits.
		/// </summary>
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
