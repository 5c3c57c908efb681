/*
 * Reports an attack as one nested InsideMonster at tag 1 and three repeated lists: ArmyResult
 * entries at tag 2, and AwardInfo entries split into kill_award at tag 3 and attack_award at tag
 * 4. The two award lists share a type and differ only by tag, so swapping their tag numbers would
 * silently move awards between them. The lists are never null; the monster info is null when not
 * sent.
 */
namespace data
{
	/// <summary>
	/// Result of an attack on a monster inside the city.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspMonsterInsideAttack")]
	public class CmdRspMonsterInsideAttack : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null unless tag 1 was present on read or a value was set.
		/// </summary>
		private data.InsideMonster _inside_monster_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inside_monster_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.InsideMonster inside_monster_info
		{
			get { return _inside_monster_info; }
			set { _inside_monster_info = value; }
		}
		
		/// <summary>
		/// One ArmyResult per tag 2 record, kept in arrival order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.ArmyResult> _army_result = new global::System.Collections.Generic.List<data.ArmyResult>();
		[global::ProtoBuf.ProtoMember(2, Name=@"army_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.ArmyResult> army_result
		{
			get { return _army_result; }
		}
		
		/// <summary>
		/// Empty when no tag 3 records arrive; entries are appended during decoding.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.AwardInfo> _kill_award = new global::System.Collections.Generic.List<data.AwardInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"kill_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.AwardInfo> kill_award
		{
			get { return _kill_award; }
		}
		
		/// <summary>
		/// Kept apart from kill_award only by tag 4, so both lists must keep their tags for sender
		/// and receiver to agree.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.AwardInfo> _attack_award = new global::System.Collections.Generic.List<data.AwardInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"attack_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.AwardInfo> attack_award
		{
			get { return _attack_award; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
