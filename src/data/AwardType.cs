/*
 * Numbers the kinds of award 0 to 20 without gaps for protobuf-net. Each ProtoEnum Name is the
 * identifier in the message schema, and its Value is the number carried on the wire.
 */
namespace data
{
	/// <summary>
	/// Kind of an award (AwardInfo.type); AwardInfo.id and param are read according to it.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"AwardType")]
	public enum AwardType
	{
		/// <summary>
		/// Each attribute Value equals the C# constant beside it, so casting the wire number to
		/// AwardType gives the same kind. Changing either one alone, or renumbering, breaks
		/// agreement with messages from the other end. default(AwardType) is AWARD_ITEM, value 0.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_ITEM", Value=0)]
		AWARD_ITEM = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_SOURCE", Value=1)]
		AWARD_SOURCE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_CASH", Value=2)]
		AWARD_CASH = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_EXP", Value=3)]
		AWARD_EXP = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_MISSION_SCORE", Value=4)]
		AWARD_MISSION_SCORE = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_HERO_SCORE", Value=5)]
		AWARD_HERO_SCORE = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_UNION_SCORE", Value=6)]
		AWARD_UNION_SCORE = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_CONTRIBUTION", Value=7)]
		AWARD_CONTRIBUTION = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_GIFT_SCORE", Value=8)]
		AWARD_GIFT_SCORE = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_HERO_ENERGY", Value=9)]
		AWARD_HERO_ENERGY = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_ARTICLE", Value=10)]
		AWARD_ARTICLE = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_COREPARTS", Value=11)]
		AWARD_COREPARTS = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_PARTS", Value=12)]
		AWARD_PARTS = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_MATERIAL", Value=13)]
		AWARD_MATERIAL = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_GEM", Value=14)]
		AWARD_GEM = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_UNION_POINT", Value=15)]
		AWARD_UNION_POINT = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_UNION_GIFT", Value=16)]
		AWARD_UNION_GIFT = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_SCORE", Value=17)]
		AWARD_SCORE = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_ARMY", Value=18)]
		AWARD_ARMY = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_DEFENCE", Value=19)]
		AWARD_DEFENCE = 19,
		/// <summary>
		/// This is the highest value; a new kind would take 21 in both the attribute and the
		/// constant.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"AWARD_MISILLE", Value=20)]
		AWARD_MISILLE = 20,
	}
	
}
