/*
 * Mirrors PersonEventInfo's layout with the same tag numbers 1 to 4, three int lists and a
 * RankSection list, but under its own field names. The lists are read-only and start empty, so an
 * absent field reads as empty and reading into a used instance appends.
 */
namespace data
{
	/// <summary>
	/// The alliance's part of an event: point sections with their prizes and rank sections with their prizes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionEventInfo")]
	public class UnionEventInfo : global::ProtoBuf.IExtensible
	{
		
		private readonly global::System.Collections.Generic.List<int> _union_point_section = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"union_point_section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> union_point_section
		{
			get { return _union_point_section; }
		}
		
		/// <summary>
		/// Not tied in length to union_point_section; pairing the two by index needs a check of
		/// both counts.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _union_prize = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"union_prize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> union_prize
		{
			get { return _union_prize; }
		}
		
		private readonly global::System.Collections.Generic.List<data.RankSection> _rank_section = new global::System.Collections.Generic.List<data.RankSection>();
		[global::ProtoBuf.ProtoMember(3, Name=@"rank_section", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.RankSection> rank_section
		{
			get { return _rank_section; }
		}
		
		/// <summary>
		/// Likewise independent of rank_section's count: four ranges with three prizes leaves the
		/// last range without one.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _union_rank_prize = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(4, Name=@"union_rank_prize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> union_rank_prize
		{
			get { return _union_rank_prize; }
		}
		/// <summary>
		/// Unknown tags that are read in are kept and written back.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
