/*
 * Reports the outcome of a mute as two varint ints, a target kind and an id, and each is omitted
 * on the wire when zero.
 */
namespace data
{
	/// <summary>
	/// Reply to a mute: type 1 an alliance, 2 a player, with its id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspRefuseSpeak")]
	public class CmdRspRefuseSpeak : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Zero is the default and names neither kind described above, so a reply missing field 1
		/// reads back as 0 and matches no described case.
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
		/// Interpreted according to type: an alliance id when type is 1, a player id when it is 2.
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
