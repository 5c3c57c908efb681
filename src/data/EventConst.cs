namespace data
{
	/// <summary>
	/// Event types (EventBaseInfo.type, 1 to 4) and event statuses (EventBaseInfo.status, 0 to 2);
	/// the two groups are compared with different fields, so their numbers overlap.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EventConst")]
	public enum EventConst
	{
		[global::ProtoBuf.ProtoEnum(Name=@"EventTypeKingdom", Value=1)]
		EventTypeKingdom = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"EventTypeAlliance", Value=2)]
		EventTypeAlliance = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"EventTypePersional", Value=3)]
		EventTypePersional = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"EventTypeChallenge", Value=4)]
		EventTypeChallenge = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"EventStatusUnBegin", Value=0)]
		EventStatusUnBegin = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"EventStatusDoing", Value=1)]
		EventStatusDoing = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"EventStatusBeginDone", Value=2)]
		EventStatusBeginDone = 2,
	}
	
}
