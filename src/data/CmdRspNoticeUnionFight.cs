/*
 * Sends an int type at tag 1 with a nested UnionAttack at tag 2. The class only carries the two
 * values and leaves acting on type to its reader.
 */
namespace data
{
	/// <summary>
	/// Push of an alliance attack; type 1 adds or updates it, other types remove it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspNoticeUnionFight")]
	public class CmdRspNoticeUnionFight : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Zero is the default and is omitted, so a sender that leaves type unset sends no tag 1 at
		/// all.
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
		/// May be null if tag 2 is absent, whatever the type value.
		/// </summary>
		private data.UnionAttack _union_fight_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"union_fight_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.UnionAttack union_fight_info
		{
			get { return _union_fight_info; }
			set { _union_fight_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
