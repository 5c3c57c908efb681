/*
 * Holds four repeated protobuf fields: three int lists and one list of RankSection messages. Every
 * list is read-only and created empty, so a missing field reads as an empty list, never null, and
 * reading into a used instance appends.
 */
namespace data
{
	/// <summary>
	/// The player's part of an event: point sections with their prizes and rank sections with their gifts.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PersonEventInfo")]
	public class PersonEventInfo : global::ProtoBuf.IExtensible
	{
		
		private readonly global::System.Collections.Generic.List<int> _point_section = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"point_section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> point_section
		{
			get { return _point_section; }
		}
		
		/// <summary>
		/// Nothing here keeps prize the same length as point_section. A reader pairing them by
		/// index must check both counts; for example, three sections with two prizes leaves the
		/// third section unmatched.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _prize = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"prize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> prize
		{
			get { return _prize; }
		}
		
		/// <summary>
		/// Each RankSection is written as its own nested message under tag 3.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.RankSection> _rank_section = new global::System.Collections.Generic.List<data.RankSection>();
		[global::ProtoBuf.ProtoMember(3, Name=@"rank_section", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.RankSection> rank_section
		{
			get { return _rank_section; }
		}
		
		/// <summary>
		/// Likewise not tied in length to rank_section.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _rank_gift = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(4, Name=@"rank_gift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rank_gift
		{
			get { return _rank_gift; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
