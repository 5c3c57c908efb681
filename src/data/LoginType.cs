namespace data
{
	/// <summary>
	/// Kind of account login, as kept in clientProto.UserData.loginType.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"LoginType")]
	public enum LoginType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"FB", Value=1)]
		FB = 1,
	}
	
}
