/*
 * Defines the help kinds as protobuf enum values 1 to 6. The wire carries the number and the
 * ProtoEnum Name is fixed, so renaming a C# member leaves the wire unchanged, but renumbering one
 * changes its meaning in sent data.
 */
namespace data
{
	/// <summary>
	/// Kind of an alliance help request (UnionHelpInfo.type, CmdReqUnionNeedSpeed.type).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"HelpType")]
	public enum HelpType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"hFirstBuild", Value=1)]
		hFirstBuild = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"hFirstResearch", Value=2)]
		hFirstResearch = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"hBuildUpgrade", Value=3)]
		hBuildUpgrade = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"hBuildDestroy", Value=4)]
		hBuildDestroy = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"hTreatment", Value=5)]
		hTreatment = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"hRepairDef", Value=6)]
		hRepairDef = 6,
	}
	
}
