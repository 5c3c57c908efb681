/*
 * Message carrying a type and an item id as varint fields 1 and 2 for protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request to reset the hero's skills.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqHeroSkillClear")]
	public class CmdReqHeroSkillClear : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Both fields default to 0 and are omitted when 0, so the reader cannot tell 0 from unset
		/// for either.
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
		/// item_id is sent apart from type, so it can go out alone; negative ids cost ten bytes on
		/// the wire.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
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
