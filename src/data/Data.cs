/*
 * Defines protobuf-net message contracts: a large snapshot with five numbered source slots plus
 * several scores, timed progress entries and a container that groups them, reward and
 * system-reward records, and mission and award records. Each class is a property bag whose private
 * fields are initialized to the same values named in their DefaultValue attributes. protobuf-net
 * therefore skips writing a member still at that value, and a member missing from the input reads
 * back as the initializer. Three classes nest others through readonly lists: DBProgress holds
 * ProgressInfo, DBSysReward holds DBSysRewardInfo and DBSpecialMission holds AwardInfo. Every
 * class keeps an extension object, so tags it does not declare survive a read followed by a write.
 */
namespace data
{
    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"SourceChangeInfo")]
    public partial class SourceChangeInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor when it builds an instance, so the
        /// field initializers run first and any member absent from the bytes keeps its zero value.
        /// The 39 tags follow a fixed layout per slot. For slot N the amount is tag N, charge time
        /// 5+N, recover 10+N, max 16+N, speed percent 23+N and recover_from 34+N. Slot 3, for
        /// example, lands on tags 3, 8, 13, 19, 26 and 37.
        /// </summary>
        public SourceChangeInfo() {}
        
        /// <summary>
        /// Tag numbers identify members on the wire, not property names or declaration order.
        /// Renaming a property keeps old bytes readable, but changing a tag or a member's type
        /// breaks data already stored or sent.
        /// </summary>
        private ulong _source1 = default(ulong);
        /// <summary>
        /// TwosComplement writes a ulong as a plain varint. Values up to 127 take one byte, 300
        /// takes two, and values near ulong.MaxValue take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong source1
        {
            get { return _source1; }
            set { _source1 = value; }
        }
        private ulong _source2 = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong source2
        {
            get { return _source2; }
            set { _source2 = value; }
        }
        /// <summary>
        /// The five amounts share one shape and are independent fields. No setter compares one slot
        /// with another or with its max, so any combination of values is stored as given.
        /// </summary>
        private ulong _source3 = default(ulong);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong source3
        {
            get { return _source3; }
            set { _source3 = value; }
        }
        private ulong _source4 = default(ulong);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong source4
        {
            get { return _source4; }
            set { _source4 = value; }
        }
        private ulong _source5 = default(ulong);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"source5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong source5
        {
            get { return _source5; }
            set { _source5 = value; }
        }
        /// <summary>
        /// The charge times are unsigned, so each encodes in at most five varint bytes, the size
        /// reached at uint.MaxValue.
        /// </summary>
        private uint _source1_charge_time = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"source1_charge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint source1_charge_time
        {
            get { return _source1_charge_time; }
            set { _source1_charge_time = value; }
        }
        private uint _source2_charge_time = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"source2_charge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint source2_charge_time
        {
            get { return _source2_charge_time; }
            set { _source2_charge_time = value; }
        }
        private uint _source3_charge_time = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"source3_charge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint source3_charge_time
        {
            get { return _source3_charge_time; }
            set { _source3_charge_time = value; }
        }
        private uint _source4_charge_time = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"source4_charge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint source4_charge_time
        {
            get { return _source4_charge_time; }
            set { _source4_charge_time = value; }
        }
        private uint _source5_charge_time = default(uint);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"source5_charge_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint source5_charge_time
        {
            get { return _source5_charge_time; }
            set { _source5_charge_time = value; }
        }
        /// <summary>
        /// The recover values are signed but use TwosComplement rather than ZigZag. A negative
        /// value such as -1 is sign-extended to 64 bits and always costs ten bytes, while small
        /// positive values cost one.
        /// </summary>
        private int _source1_recover = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"source1_recover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source1_recover
        {
            get { return _source1_recover; }
            set { _source1_recover = value; }
        }
        private int _source2_recover = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"source2_recover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source2_recover
        {
            get { return _source2_recover; }
            set { _source2_recover = value; }
        }
        private int _source3_recover = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"source3_recover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source3_recover
        {
            get { return _source3_recover; }
            set { _source3_recover = value; }
        }
        private int _source4_recover = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"source4_recover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source4_recover
        {
            get { return _source4_recover; }
            set { _source4_recover = value; }
        }
        private int _source5_recover = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"source5_recover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source5_recover
        {
            get { return _source5_recover; }
            set { _source5_recover = value; }
        }
        /// <summary>
        /// city_score is the first member at tag 16 or above. From here on the field key, the tag
        /// shifted left three bits plus wire type 0, is at least 128. Here that is 16 &lt;&lt; 3 =
        /// 128, so every key needs two varint bytes instead of one.
        /// </summary>
        private int _city_score = default(int);
        /// <summary>
        /// None of the score fields is derived from another in this class. city_score at tag 16 and
        /// the six scores at tags 29 to 34 are each set and read independently.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"city_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int city_score
        {
            get { return _city_score; }
            set { _city_score = value; }
        }
        /// <summary>
        /// The max values at tags 17 to 21 line up slot for slot with the amounts at tags 1 to 5.
        /// The setters do no range check, so an amount above its max is kept and serialized
        /// unchanged.
        /// </summary>
        private ulong _source1_max = default(ulong);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"source1_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong source1_max
        {
            get { return _source1_max; }
            set { _source1_max = value; }
        }
        private ulong _source2_max = default(ulong);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"source2_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong source2_max
        {
            get { return _source2_max; }
            set { _source2_max = value; }
        }
        private ulong _source3_max = default(ulong);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"source3_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong source3_max
        {
            get { return _source3_max; }
            set { _source3_max = value; }
        }
        private ulong _source4_max = default(ulong);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"source4_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong source4_max
        {
            get { return _source4_max; }
            set { _source4_max = value; }
        }
        private ulong _source5_max = default(ulong);
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"source5_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong source5_max
        {
            get { return _source5_max; }
            set { _source5_max = value; }
        }
        /// <summary>
        /// city_cap is signed while the slot maxima are ulong. A negative cap is representable and
        /// costs ten bytes on the wire.
        /// </summary>
        private int _city_cap = default(int);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"city_cap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int city_cap
        {
            get { return _city_cap; }
            set { _city_cap = value; }
        }
        /// <summary>
        /// upkeep is the only unsigned 64-bit member outside the five slot groups. It defaults to
        /// zero and is then left off the wire.
        /// </summary>
        private ulong _upkeep = default(ulong);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"upkeep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong upkeep
        {
            get { return _upkeep; }
            set { _upkeep = value; }
        }
        /// <summary>
        /// The speed percentages are raw ints with no clamping. Values outside 0 to 100, including
        /// negatives, are held and sent exactly as assigned.
        /// </summary>
        private int _source1_speed_percent = default(int);
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"source1_speed_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source1_speed_percent
        {
            get { return _source1_speed_percent; }
            set { _source1_speed_percent = value; }
        }
        private int _source2_speed_percent = default(int);
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"source2_speed_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source2_speed_percent
        {
            get { return _source2_speed_percent; }
            set { _source2_speed_percent = value; }
        }
        private int _source3_speed_percent = default(int);
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"source3_speed_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source3_speed_percent
        {
            get { return _source3_speed_percent; }
            set { _source3_speed_percent = value; }
        }
        private int _source4_speed_percent = default(int);
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"source4_speed_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source4_speed_percent
        {
            get { return _source4_speed_percent; }
            set { _source4_speed_percent = value; }
        }
        private int _source5_speed_percent = default(int);
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"source5_speed_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int source5_speed_percent
        {
            get { return _source5_speed_percent; }
            set { _source5_speed_percent = value; }
        }
        /// <summary>
        /// The six scores at tags 29 to 34 all start at zero. A message that sets only one of them
        /// writes just that one key and value.
        /// </summary>
        private int _reseach_score = default(int);
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"reseach_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int reseach_score
        {
            get { return _reseach_score; }
            set { _reseach_score = value; }
        }
        private int _army_score = default(int);
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"army_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int army_score
        {
            get { return _army_score; }
            set { _army_score = value; }
        }
        private int _building_score = default(int);
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"building_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int building_score
        {
            get { return _building_score; }
            set { _building_score = value; }
        }
        private int _mission_score = default(int);
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"mission_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int mission_score
        {
            get { return _mission_score; }
            set { _mission_score = value; }
        }
        private int _defence_score = default(int);
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"defence_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int defence_score
        {
            get { return _defence_score; }
            set { _defence_score = value; }
        }
        private int _hero_score = default(int);
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"hero_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int hero_score
        {
            get { return _hero_score; }
            set { _hero_score = value; }
        }
        /// <summary>
        /// DataFormat.Default lets protobuf-net choose the encoding from the SourceRecover type
        /// itself. default(SourceRecover) is both what an unset member holds and what the writer
        /// skips.
        /// </summary>
        private SourceRecover _source1_recover_from = default(SourceRecover);
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"source1_recover_from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(SourceRecover))]
        public SourceRecover source1_recover_from
        {
            get { return _source1_recover_from; }
            set { _source1_recover_from = value; }
        }
        private SourceRecover _source2_recover_from = default(SourceRecover);
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"source2_recover_from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(SourceRecover))]
        public SourceRecover source2_recover_from
        {
            get { return _source2_recover_from; }
            set { _source2_recover_from = value; }
        }
        private SourceRecover _source3_recover_from = default(SourceRecover);
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"source3_recover_from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(SourceRecover))]
        public SourceRecover source3_recover_from
        {
            get { return _source3_recover_from; }
            set { _source3_recover_from = value; }
        }
        private SourceRecover _source4_recover_from = default(SourceRecover);
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"source4_recover_from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(SourceRecover))]
        public SourceRecover source4_recover_from
        {
            get { return _source4_recover_from; }
            set { _source4_recover_from = value; }
        }
        private SourceRecover _source5_recover_from = default(SourceRecover);
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"source5_recover_from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(SourceRecover))]
        public SourceRecover source5_recover_from
        {
            get { return _source5_recover_from; }
            set { _source5_recover_from = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net reads a tag this contract does not declare, or until
        /// GetExtensionObject is called with createIfMissing true. It then keeps those unknown
        /// fields so they are written back on the next serialize.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference.
        /// Extensible.GetExtensionObject fills the ref field lazily, only when asked to create.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ProgressInfo")]
    public partial class ProgressInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// ProgressInfo is the one class here whose fields are not declared in tag order: type
        /// carries tag 4 but sits second. protobuf-net orders members by tag, so moving the
        /// declaration changes nothing on the wire.
        /// </summary>
        public ProgressInfo() {}
        
        private int _progress_inst = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"progress_inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int progress_inst
        {
            get { return _progress_inst; }
            set { _progress_inst = value; }
        }
        /// <summary>
        /// The initializer and the DefaultValue attribute must name the same enum member.
        /// protobuf-net omits type when it equals the attribute's value and, on reading, leaves the
        /// initializer untouched. If the two drifted apart, a DayMissionProgress value would come
        /// back as whatever the initializer held.
        /// </summary>
        private ProgressType _type = ProgressType.DayMissionProgress;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ProgressType.DayMissionProgress)]
        public ProgressType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// begin and totaltime are unsigned while speedtime at tag 5 is signed. No member of this
        /// class adds or compares them.
        /// </summary>
        private uint _begin = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint begin
        {
            get { return _begin; }
            set { _begin = value; }
        }
        private uint _totaltime = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totaltime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint totaltime
        {
            get { return _totaltime; }
            set { _totaltime = value; }
        }
        /// <summary>
        /// Being a signed TwosComplement int, a negative speedtime is accepted and costs ten bytes.
        /// </summary>
        private int _speedtime = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"speedtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int speedtime
        {
            get { return _speedtime; }
            set { _speedtime = value; }
        }
        /// <summary>
        /// The string initializer matches its DefaultValue, so an unset param is not written and
        /// reads back as the initializer rather than null.
        /// </summary>
        private string _param = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string param
        {
            get { return _param; }
            set { _param = value; }
        }
        /// <summary>
        /// helpflag is a plain int with no named states. Every value, zero included, round-trips as
        /// given.
        /// </summary>
        private int _helpflag = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"helpflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int helpflag
        {
            get { return _helpflag; }
            set { _helpflag = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"DBProgress")]
    public partial class DBProgress : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Groups ProgressInfo entries under one base_inst value. protobuf-net writes each list
        /// element as its own length-prefixed sub-message under tag 2, in list order.
        /// </summary>
        public DBProgress() {}
        
        private int _base_inst = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base_inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int base_inst
        {
            get { return _base_inst; }
            set { _base_inst = value; }
        }
        /// <summary>
        /// The list is readonly and has no setter, so the getter never returns null and
        /// protobuf-net fills this same instance while reading. Merging bytes into an existing
        /// object appends entries instead of replacing them. Nothing checks progress_inst, so
        /// duplicates are kept.
        /// </summary>
        private readonly global::System.Collections.Generic.List<data.ProgressInfo> _progress_info = new global::System.Collections.Generic.List<data.ProgressInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"progress_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<data.ProgressInfo> progress_info
        {
            get { return _progress_info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"DBSysRewardInfo")]
    public partial class DBSysRewardInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// One element of DBSysReward.reward_list. Nothing in the class keeps id unique among its
        /// siblings.
        /// </summary>
        public DBSysRewardInfo() {}
        
        private int _id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// gift_time is unsigned while last_time is signed. A negative last_time is legal here and
        /// costs ten bytes on the wire.
        /// </summary>
        private uint _gift_time = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gift_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint gift_time
        {
            get { return _gift_time; }
            set { _gift_time = value; }
        }
        private int _last_time = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int last_time
        {
            get { return _last_time; }
            set { _last_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"DBSysReward")]
    public partial class DBSysReward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Pairs a flat int list at tag 2 with a list of DBSysRewardInfo messages at tag 3. No code
        /// here links an entry in got_id to an id in reward_list, so the two can disagree.
        /// </summary>
        public DBSysReward() {}

        private uint _del_time = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"del_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint del_time
        {
            get { return _del_time; }
            set { _del_time = value; }
        }
        /// <summary>
        /// No IsPacked option is set, so each int is written with its own key rather than as one
        /// packed block. Three small ids therefore take at least six bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _got_id = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"got_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> got_id
        {
            get { return _got_id; }
        }
  
        /// <summary>
        /// Like the other readonly lists, merging into an existing instance appends. Clear it
        /// before reusing an object for a fresh read, or entries from both reads accumulate.
        /// </summary>
        private readonly global::System.Collections.Generic.List<data.DBSysRewardInfo> _reward_list = new global::System.Collections.Generic.List<data.DBSysRewardInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<data.DBSysRewardInfo> reward_list
        {
            get { return _reward_list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"DBReward")]
    public partial class DBReward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// get_times and last_get_time are stored side by side, but the class neither increments
        /// the count nor updates the time when the other changes.
        /// </summary>
        public DBReward() {}
        
        private uint _begin_time = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint begin_time
        {
            get { return _begin_time; }
            set { _begin_time = value; }
        }
        private int _get_times = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"get_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int get_times
        {
            get { return _get_times; }
            set { _get_times = value; }
        }
        private uint _last_get_time = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_get_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint last_get_time
        {
            get { return _last_get_time; }
            set { _last_get_time = value; }
        }
        /// <summary>
        /// cost_time is signed while both time stamps in this class are unsigned. Mixing them in
        /// arithmetic needs explicit casts.
        /// </summary>
        private int _cost_time = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int cost_time
        {
            get { return _cost_time; }
            set { _cost_time = value; }
        }
        /// <summary>
        /// gift_id defaults to zero like every member here. A DBReward with all five fields at zero
        /// serializes to no bytes beyond any preserved unknown fields.
        /// </summary>
        private int _gift_id = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gift_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int gift_id
        {
            get { return _gift_id; }
            set { _gift_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	[System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"DBBaseMission")]
	public partial class DBBaseMission : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Four ints keyed by tags 1 to 4, each defaulting to zero. A record with func_id 2 and
		/// everything else zero writes only two bytes: key 0x10 and value 0x02.
		/// </summary>
		public DBBaseMission() {}
		
		private int _mission_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mission_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mission_id
		{
			get { return _mission_id; }
			set { _mission_id = value; }
		}
		private int _func_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"func_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int func_id
		{
			get { return _func_id; }
			set { _func_id = value; }
		}
		/// <summary>
		/// Same name as ProgressInfo.param but an int here. The two are members of unrelated
		/// contracts and do not convert into each other.
		/// </summary>
		private int _param = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		private int _value = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"AwardInfo")]
	public partial class AwardInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// AwardInfo appears inside DBSpecialMission.award_list. Because type defaults to
		/// AWARD_ITEM, an award of that type writes only id and param, and only those that are
		/// nonzero.
		/// </summary>
		public AwardInfo() {}
		
		/// <summary>
		/// As in ProgressInfo, the initializer and the DefaultValue attribute must stay equal, or a
		/// stored AWARD_ITEM would read back as the initializer's value.
		/// </summary>
		private AwardType _type = AwardType.AWARD_ITEM;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(AwardType.AWARD_ITEM)]
		public AwardType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _param = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"DBSpecialMission")]
	public partial class DBSpecialMission : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds a level, an award list and timing and status values keyed by inst_id. The award
		/// list at tag 3 sits between scalar members, which has no effect on the encoding.
		/// </summary>
		public DBSpecialMission() {}
		
		private int _inst_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int inst_id
		{
			get { return _inst_id; }
			set { _inst_id = value; }
		}
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// The list cannot be replaced, only emptied. Merging a second payload into a live instance
		/// appends its awards after the existing ones, and entries with the same type and id are
		/// both kept.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.AwardInfo> _award_list = new global::System.Collections.Generic.List<data.AwardInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"award_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.AwardInfo> award_list
		{
			get { return _award_list; }
		}
  
		/// <summary>
		/// begin_time is unsigned while use_time is signed. The class does no arithmetic between
		/// them, so any elapsed or remaining time is computed wherever these fields are read.
		/// </summary>
		private uint _begin_time = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint begin_time
		{
			get { return _begin_time; }
			set { _begin_time = value; }
		}
		private int _use_time = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"use_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int use_time
		{
			get { return _use_time; }
			set { _use_time = value; }
		}
		/// <summary>
		/// status is a raw int with no named states defined here. Any value, negatives included, is
		/// stored and serialized unchanged.
		/// </summary>
		private int _status = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		/// <summary>
		/// Last of the per-class unknown-field stores. Tags this contract lacks are parked here on
		/// read and emitted again on write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
