/*
 * Declares three protobuf-net contract enums used in serialized data: kinds of map node, kinds of
 * mission, and kinds of timed progress. Each member's ProtoEnum Name and Value repeat its C# name
 * and number. The numbers are what protobuf carries for these enums, so they must stay fixed once
 * data exists. ProgressType gives one number two names.
 */
using ProtoBuf;
namespace data {
    /// <summary>
    /// No member is 0, so default(MapNodeType) and a zero-filled field match no named node kind.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MapNodeType")]
    public enum MapNodeType {
        
        [global::ProtoBuf.ProtoEnum(Name = @"CITY", Value = 1)]
        CITY = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"MINE", Value = 2)]
        MINE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ARMY", Value = 3)]
        ARMY = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"CAMP", Value = 4)]
        CAMP = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"MONSTER", Value = 5)]
        MONSTER = 5,
    }

    [global::ProtoBuf.ProtoContract(Name = @"MissionKind")]
    public enum MissionKind {

        /// <summary>
        /// Zero makes ALL_MISSION the C# default value of MissionKind, so an unset field of this
        /// type reads as ALL_MISSION.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ALL_MISSION", Value = 0)]
        ALL_MISSION = 0,


        [global::ProtoBuf.ProtoEnum(Name = @"BASE_MISSION", Value = 1)]
        BASE_MISSION = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"DAY_MISSION", Value = 2)]
        DAY_MISSION = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"UNION_MISSION", Value = 3)]
        UNION_MISSION = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"VIP_MISSION", Value = 4)]
        VIP_MISSION = 4,
    }
    /// <summary>
    /// Numbers run from 1 to 14. A new member needs a fresh number, since reusing one makes two
    /// kinds compare equal.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProgressType")]
    public enum ProgressType {

        [global::ProtoBuf.ProtoEnum(Name = @"DayMissionProgress", Value = 1)]
        DayMissionProgress = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"UnionMissionProgress", Value = 2)]
        UnionMissionProgress = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"VipMissionProgress", Value = 3)]
        VipMissionProgress = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"BuildProgress", Value = 4)]
        BuildProgress = 4,

        /// <summary>
        /// Shares 5 with RepearProgress below. A ProgressType of 5 equals both members, and a
        /// switch cannot have a separate case label for each, because two labels with the same
        /// value do not compile.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ReseacheProgress", Value = 5)]
        ReseacheProgress = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"ArmyProgress", Value = 6)]
        ArmyProgress = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"TraningProgrss", Value = 7)]
        TraningProgrss = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"RepairProgrss", Value = 8)]
        RepairProgrss = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"DefenceProgrss", Value = 9)]
        DefenceProgrss = 9,

        [global::ProtoBuf.ProtoEnum(Name = @"DefenceRepairProgress", Value = 10)]
        DefenceRepairProgress = 10,

        [global::ProtoBuf.ProtoEnum(Name = @"ForgingProgress", Value = 11)]
        ForgingProgress = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"UnionAttackProgress", Value = 12)]
        UnionAttackProgress = 12,

        [global::ProtoBuf.ProtoEnum(Name = @"MassCD", Value = 13)]
        MassCD = 13,

        [global::ProtoBuf.ProtoEnum(Name = @"BuildingSuperWeapon", Value = 14)]
        BuildingSuperWeapon = 14,

        [global::ProtoBuf.ProtoEnum(Name = @"RepearProgress", Value = 5)]
        RepearProgress = 5, // alias of 5: compared with help types, where 5 is troop repair (HelpType.hTreatment)
    }
}
