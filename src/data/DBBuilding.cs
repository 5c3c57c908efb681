/*
 * Defines protobuf-net message contracts for a city's building state, its monster spawn records
 * and its periodic city statistics. The classes hold no logic and only carry data between
 * serialized bytes and objects. DBBuilding is the root: it owns the building list and can point to
 * hospital, research and monster spawn data. InsideMosterData in turn holds InsideMonster entries
 * and a list of cleared positions. CityCount separately groups per-resource yields, capacities,
 * speed percentages and scores, with one SourceRecover per resource splitting a yield by where it
 * comes from; every class keeps an extension object so that fields it does not declare survive a
 * read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;


namespace data {
  /// <summary>
  /// 怪物重生信息
  /// </summary>
  [Serializable, ProtoContract(Name=@"InsideMonster")]
  public class InsideMonster : IExtensible {
    /// <summary>
    /// Backing fields start at zero, which matches the DefaultValue(0) on each property, so a new
    /// instance looks the same as one read from bytes that left the field out.
    /// </summary>
    private int _type;
    private int _pos;
    private int _param;
    private int _monster_id;
    private int _left_hp;
    private int _loss_hp;
    /// <summary>
    /// Holds wire fields whose numbers this class does not declare; it stays null until
    /// protobuf-net asks for it with createIfMissing set to true.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// 怪物等级
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int type {
      // With IsRequired false and DefaultValue(0), protobuf-net leaves this field out of the
      // output when it is 0, so a reader cannot tell an explicit 0 from an absent field.
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// 出生位置
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int pos {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// 怪物等级随机数
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"param", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int param {
      get { return _param; }
      set { _param = value; }
    }
    /// <summary>
    /// 7位怪物id
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"monster_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int monster_id {
      // TwosComplement writes a plain varint: a non-negative id takes one to five bytes, but a
      // negative value is sign-extended and takes ten.
      get { return _monster_id; }
      set { _monster_id = value; }
    }
    /// <summary>
    /// 怪物剩余血量
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"left_hp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int left_hp {
      // left_hp and loss_hp are stored independently; nothing in this class derives one from the
      // other or limits their range.
      get { return _left_hp; }
      set { _left_hp = value; }
    }
    /// <summary>
    /// 创建时扣血量
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"loss_hp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int loss_hp {
      get { return _loss_hp; }
      set { _loss_hp = value; }
    }

    /// <summary>
    /// Explicit IExtensible implementation that protobuf-net calls, not game code;
    /// Extensible.GetExtensionObject creates the store in extensionObject on the first call that
    /// passes true and returns that same store afterwards.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// 怪物集体创建生成数据
  /// </summary>
  [Serializable, ProtoContract(Name=@"InsideMosterData")]
  public class InsideMosterData : IExtensible {
    /// <summary>
    /// Readonly and created up front, so the list is never null; with no setter, protobuf-net
    /// deserializes by adding items to this same instance, so merging bytes into an existing object
    /// appends entries instead of replacing them.
    /// </summary>
    private readonly List<InsideMonster> _inside_monster_list = new List<InsideMonster>();

    /// <summary>
    /// Not marked packed, so each int is written as its own field-2 entry; an empty list writes
    /// nothing at all.
    /// </summary>
    private readonly List<int> _clear_pos = new List<int>();

    private IExtension extensionObject;
    /// <summary>
    /// 怪物生成信息列表
    /// </summary>
    [ProtoMember(1, Name=@"inside_monster_list", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<InsideMonster> inside_monster_list {
      // Callers change the returned list in place, since the property offers no way to assign a
      // new one.
      get { return _inside_monster_list; }
    }

    /// <summary>
    /// 清理占位信息列表
    /// </summary>
    [ProtoMember(2, Name=@"clear_pos", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public List<int> clear_pos {
      get { return _clear_pos; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Root record for a city's building data; base_inst and building_list always have a value in
  /// memory, while the three nested messages stay null unless they are set or read from bytes that
  /// contained them.
  /// </summary>
  [Serializable, ProtoContract(Name=@"DBBuilding")]
	public class DBBuilding : IExtensible
	{
		private int _base_inst;
		/// <summary>
		/// Element order is kept through serialization, because repeated message fields are written
		/// and read in list order.
		/// </summary>
		private readonly List<BuildingBaseInfo> _building_list = new List<BuildingBaseInfo>();
		/// <summary>
		/// These three references start as null; a field missing from the input is never filled
		/// with an empty object, so readers must check for null.
		/// </summary>
		private HospitalInfo _hospital_info;
		private ReseachInfo _reseach_info;
		private int _history_info_base;
		private InsideMosterData _inside_monster_info;
		private IExtension extensionObject;

		/// <summary>
		/// Field numbers, not property names, identify values on the wire: renaming a property
		/// keeps old data readable, while changing a number or reusing it for another type breaks
		/// existing data.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"base_inst", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int base_inst
		{
			get { return _base_inst; }
			set { _base_inst = value; }
		}
		[ProtoMember(2, Name=@"building_list", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<BuildingBaseInfo> building_list
		{
			get { return _building_list; }
		}

    /// <summary>
    /// DefaultValue(null) means a null reference is omitted when writing, while a non-null but
    /// empty message is still written as a zero-length entry.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"hospital_info", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public HospitalInfo hospital_info {
      get { return _hospital_info; }
      set { _hospital_info = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"reseach_info", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public ReseachInfo reseach_info {
      get { return _reseach_info; }
      set { _reseach_info = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"history_info_base", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int history_info_base {
      get { return _history_info_base; }
      set { _history_info_base = value; }
    }
    /// <summary>
    /// When bytes are merged into an object whose inside_monster_info is already set, protobuf-net
    /// reads into the existing instance, so its two lists gain entries rather than being reset.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"inside_monster_info", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public InsideMosterData inside_monster_info {
      get { return _inside_monster_info; }
      set { _inside_monster_info = value; }
    }

    /// <summary>
    /// Same lazy extension store as the other contracts, kept per DBBuilding instance.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// 采集增益
  /// </summary>
  [Serializable, ProtoContract(Name=@"SourceRecover")]
  public class SourceRecover : IExtensible {
    /// <summary>
    /// The four contributions are kept side by side; the class stores no total and does not add
    /// them up.
    /// </summary>
    private int _vip_recover;
    private int _hero_recover;
    private int _item_recover;
    private int _research_recover;
    private IExtension extensionObject;
    /// <summary>
    /// VIP
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"vip_recover", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int vip_recover {
      get { return _vip_recover; }
      set { _vip_recover = value; }
    }
    /// <summary>
    /// 英雄
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"hero_recover", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int hero_recover {
      get { return _hero_recover; }
      set { _hero_recover = value; }
    }
    /// <summary>
    /// 道具
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"item_recover", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int item_recover {
      get { return _item_recover; }
      set { _item_recover = value; }
    }
    /// <summary>
    /// 科技树
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"research_recover", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int research_recover {
      get { return _research_recover; }
      set { _research_recover = value; }
    }

    /// <summary>
    /// Lets unknown fields read into a SourceRecover be written back out with it.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// 城市一定时间内的计数,计算结束时间用OperatorInfo中city_count_end_time
  /// 这个消息会有SequenceW
  /// MSG_ZONE_COUNT
  /// </summary>
  [Serializable, ProtoContract(Name=@"CityCount")]
  public class CityCount : IExtensible {
    /// <summary>
    /// Yields, scores and percentages are int while capacities and upkeep are ulong; C# rejects
    /// arithmetic that mixes int with ulong unless one side is cast explicitly.
    /// </summary>
    private int _source1_recover;
    private int _source2_recover;
    private int _source3_recover;
    private int _source4_recover;
    private int _source5_recover;
    private int _city_score;
    /// <summary>
    /// A ulong with TwosComplement is written as an unsigned varint, so capacities up to
    /// ulong.MaxValue round-trip without loss; zero is omitted.
    /// </summary>
    private ulong _source1_max;
    private ulong _source2_max;
    private ulong _source3_max;
    private ulong _source4_max;
    private ulong _source5_max;
    private int _building_speed_percent;
    private int _source1_speed_percent;
    private int _source2_speed_percent;
    private int _source3_speed_percent;
    private int _source4_speed_percent;
    private int _source5_speed_percent;
    private ulong _upkeep;
    /// <summary>
    /// One SourceRecover per resource slot, numbered 1 to 5 like the sourceN_recover fields; each
    /// stays null until it is assigned or read.
    /// </summary>
    private SourceRecover _source1_recover_from;
    private SourceRecover _source2_recover_from;
    private SourceRecover _source3_recover_from;
    private SourceRecover _source4_recover_from;
    private SourceRecover _source5_recover_from;
    private int _reseach_score;
    private int _army_score;
    private int _building_score;
    private int _mission_score;
    private int _defence_score;
    private int _hero_score;
    private int _city_cap;
    private IExtension extensionObject;

    /// <summary>
    /// 自动采集资源1
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"source1_recover", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source1_recover {
      // Members 1 to 5, 7 to 11, 13 to 17 and 19 to 23 form five parallel sets indexed by resource
      // number, and the wire numbers follow that grouping; a sixth resource would need new numbers
      // after 30, because renumbering inside a group breaks stored data.
      get { return _source1_recover; }
      set { _source1_recover = value; }
    }
    /// <summary>
    /// 自动采集资源2
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"source2_recover", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source2_recover {
      get { return _source2_recover; }
      set { _source2_recover = value; }
    }
    /// <summary>
    /// 自动采集资源3
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"source3_recover", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source3_recover {
      get { return _source3_recover; }
      set { _source3_recover = value; }
    }
    /// <summary>
    /// 自动采集资源4
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"source4_recover", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source4_recover {
      get { return _source4_recover; }
      set { _source4_recover = value; }
    }
    /// <summary>
    /// 自动采集资源5
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"source5_recover", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source5_recover {
      get { return _source5_recover; }
      set { _source5_recover = value; }
    }
    /// <summary>
    /// 城市评分
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"city_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int city_score {
      // Stored as given; nothing here sums the category scores at members 24 to 29 into it.
      get { return _city_score; }
      set { _city_score = value; }
    }
    /// <summary>
    /// 资源1容量
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name=@"source1_max", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
    public ulong source1_max {
      get { return _source1_max; }
      set { _source1_max = value; }
    }
    /// <summary>
    /// 资源2容量
    /// </summary>
    [ProtoMember(8, IsRequired = false, Name=@"source2_max", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
    public ulong source2_max {
      get { return _source2_max; }
      set { _source2_max = value; }
    }
    /// <summary>
    /// 资源3容量
    /// </summary>
    [ProtoMember(9, IsRequired = false, Name=@"source3_max", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
    public ulong source3_max {
      get { return _source3_max; }
      set { _source3_max = value; }
    }
    /// <summary>
    /// 资源4容量
    /// </summary>
    [ProtoMember(10, IsRequired = false, Name=@"source4_max", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
    public ulong source4_max {
      get { return _source4_max; }
      set { _source4_max = value; }
    }
    /// <summary>
    /// 资源5容量
    /// </summary>
    [ProtoMember(11, IsRequired = false, Name=@"source5_max", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
    public ulong source5_max {
      get { return _source5_max; }
      set { _source5_max = value; }
    }
    /// <summary>
    /// 建造时间减免百分比总和
    /// </summary>
    [ProtoMember(12, IsRequired = false, Name=@"building_speed_percent", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int building_speed_percent {
      // Whole-number percentages held as int; the class does no range check, so negative or
      // over-100 values are stored and serialized as they are.
      get { return _building_speed_percent; }
      set { _building_speed_percent = value; }
    }
    /// <summary>
    /// 资源1产出增值百分比总和
    /// </summary>
    [ProtoMember(13, IsRequired = false, Name=@"source1_speed_percent", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source1_speed_percent {
      get { return _source1_speed_percent; }
      set { _source1_speed_percent = value; }
    }
    /// <summary>
    /// 资源2产出增值百分比总和
    /// </summary>
    [ProtoMember(14, IsRequired = false, Name=@"source2_speed_percent", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source2_speed_percent {
      get { return _source2_speed_percent; }
      set { _source2_speed_percent = value; }
    }
    /// <summary>
    /// 资源3产出增值百分比总和
    /// </summary>
    [ProtoMember(15, IsRequired = false, Name=@"source3_speed_percent", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source3_speed_percent {
      get { return _source3_speed_percent; }
      set { _source3_speed_percent = value; }
    }
    /// <summary>
    /// 资源4产出增值百分比总和
    /// </summary>
    [ProtoMember(16, IsRequired = false, Name=@"source4_speed_percent", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source4_speed_percent {
      get { return _source4_speed_percent; }
      set { _source4_speed_percent = value; }
    }
    /// <summary>
    /// 资源5产出增值百分比总和
    /// </summary>
    [ProtoMember(17, IsRequired = false, Name=@"source5_speed_percent", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int source5_speed_percent {
      get { return _source5_speed_percent; }
      set { _source5_speed_percent = value; }
    }
    /// <summary>
    /// 维护费
    /// </summary>
    [ProtoMember(18, IsRequired = false, Name=@"upkeep", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
    public ulong upkeep {
      // Omitted from the output when zero, like the capacities, so an upkeep of 0 and a missing
      // upkeep read back the same.
      get { return _upkeep; }
      set { _upkeep = value; }
    }
    /// <summary>
    /// 资源1采集增益
    /// </summary>
    [ProtoMember(19, IsRequired = false, Name=@"source1_recover_from", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public SourceRecover source1_recover_from {
      // If one SourceRecover instance is assigned to two slots, it is serialized twice, and
      // reading the bytes back yields two separate objects.
      get { return _source1_recover_from; }
      set { _source1_recover_from = value; }
    }
    /// <summary>
    /// 资源2采集增益
    /// </summary>
    [ProtoMember(20, IsRequired = false, Name=@"source2_recover_from", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public SourceRecover source2_recover_from {
      get { return _source2_recover_from; }
      set { _source2_recover_from = value; }
    }
    /// <summary>
    /// 资源3采集增益
    /// </summary>
    [ProtoMember(21, IsRequired = false, Name=@"source3_recover_from", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public SourceRecover source3_recover_from {
      get { return _source3_recover_from; }
      set { _source3_recover_from = value; }
    }
    /// <summary>
    /// 资源4采集增益
    /// </summary>
    [ProtoMember(22, IsRequired = false, Name=@"source4_recover_from", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public SourceRecover source4_recover_from {
      get { return _source4_recover_from; }
      set { _source4_recover_from = value; }
    }
    /// <summary>
    /// 资源5采集增益
    /// </summary>
    [ProtoMember(23, IsRequired = false, Name=@"source5_recover_from", DataFormat = ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public SourceRecover source5_recover_from {
      get { return _source5_recover_from; }
      set { _source5_recover_from = value; }
    }
    /// <summary>
    /// 科研得分
    /// </summary>
    [ProtoMember(24, IsRequired = false, Name=@"reseach_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int reseach_score {
      // The six category scores are plain ints with no upper bound; a negative score costs ten
      // bytes on the wire because of the TwosComplement encoding.
      get { return _reseach_score; }
      set { _reseach_score = value; }
    }
    /// <summary>
    /// 军事得分
    /// </summary>
    [ProtoMember(25, IsRequired = false, Name=@"army_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int army_score {
      get { return _army_score; }
      set { _army_score = value; }
    }
    /// <summary>
    /// 建筑得分
    /// </summary>
    [ProtoMember(26, IsRequired = false, Name=@"building_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int building_score {
      get { return _building_score; }
      set { _building_score = value; }
    }
    /// <summary>
    /// 任务得分
    /// </summary>
    [ProtoMember(27, IsRequired = false, Name=@"mission_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int mission_score {
      get { return _mission_score; }
      set { _mission_score = value; }
    }
    /// <summary>
    /// 防御得分
    /// </summary>
    [ProtoMember(28, IsRequired = false, Name=@"defence_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int defence_score {
      get { return _defence_score; }
      set { _defence_score = value; }
    }
    /// <summary>
    /// 英雄得分
    /// </summary>
    [ProtoMember(29, IsRequired = false, Name=@"hero_score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int hero_score {
      get { return _hero_score; }
      set { _hero_score = value; }
    }
    /// <summary>
    /// 城市容量
    /// </summary>
    [ProtoMember(30, IsRequired = false, Name=@"city_cap", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int city_cap {
      // Read and written like the other int members; 0 is the default and is never written.
      get { return _city_cap; }
      set { _city_cap = value; }
    }

    /// <summary>
    /// Keeps any CityCount fields beyond the 30 declared here, so an older reader passes them
    /// through unchanged when it writes the message back out.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
