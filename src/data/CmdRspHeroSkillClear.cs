/*
 * Returns the outcome of a skill reset as five optional fields: an int type at tag 1, a nested
 * HeroChangeInfo at tag 2, and item_id, item_num and cash at tags 3 to 5. Every scalar is a varint
 * omitted when zero, so any of them left unset decodes as 0. The nested message is the only
 * reference field and stays null when absent.
 */
namespace data
{
	/// <summary>
	/// Reply to resetting the hero's skills.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspHeroSkillClear")]
	public class CmdRspHeroSkillClear : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Its value is not checked here, so any int round-trips unchanged.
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
		/// Written as a length-prefixed sub-message when set, and skipped while null.
		/// </summary>
		private data.HeroChangeInfo _hero_change_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.HeroChangeInfo hero_change_info
		{
			get { return _hero_change_info; }
			set { _hero_change_info = value; }
		}
		
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		/// <summary>
		/// item_num and item_id are independent fields; nothing here requires a count to come with
		/// an id.
		/// </summary>
		private int _item_num = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		
		/// <summary>
		/// Signed, so a negative amount can be sent, taking ten bytes as a varint.
		/// </summary>
		private int _cash = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		/// <summary>
		/// Keeps unknown-tag fields from decoding so they survive a re-encode.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
