/*
 * Keeps thirty-four independent int counters as one protobuf-net message, on tags 1 through 34.
 * Each counter is a plain varint that is not written while it holds zero. Callers read and set
 * each counter through a pass-through property, and no method here increments, sums or checks
 * them, so any relation between counters is up to the code that writes them. A fresh instance
 * serializes to no bytes, and reading an empty buffer gives all zeros. Tags this class does not
 * declare are kept in the extension store and written back, so a round trip keeps fields added by
 * a newer schema.
 */
using System;
namespace data
{
    /// <summary>
    /// The contract name is not part of the binary encoding, which carries only tag numbers, so
    /// renaming a property keeps the wire format but changing a tag breaks it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name="DBHeroCount")]
    [Serializable]
    public class DBHeroCount : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field initializers set every counter to zero, which is also the value a counter keeps
        /// when its tag is missing from the input.
        /// </summary>
        public DBHeroCount() {}
        
        /// <summary>
        /// Setters store whatever they are given, so a negative count is accepted. It then costs
        /// ten bytes on the wire, because two's-complement varints sign-extend to 64 bits: -1 is
        /// written as nine 0xFF bytes and a final 0x01.
        /// </summary>
        private int _win_count = default(int);
        /// <summary>
        /// Worked encoding: win_count = 5 gives key byte 0x08 (tag 1 shifted left three bits, wire
        /// type 0) followed by 0x05, two bytes in all. win_count = 300 gives 0x08 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="win_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int win_count
        {
            get { return _win_count; }
            // The setter only assigns, with no validation or notification, so a value set here is
            // picked up by the next serialization and by nothing else.
            set { _win_count = value; }
        }
        /// <summary>
        /// Nothing here links this to win_count, and each is set on its own.
        /// </summary>
        private int _lose_count = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="lose_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lose_count
        {
            get { return _lose_count; }
            set { _lose_count = value; }
        }
        /// <summary>
        /// Nothing in this class sums the attack and defence win and lose counters (tags 3 to 6)
        /// into win_count or lose_count. Each setter stores its value independently, so if totals
        /// must match, the writer has to keep them in step.
        /// </summary>
        private int _attack_win_count = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="attack_win_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attack_win_count
        {
            get { return _attack_win_count; }
            set { _attack_win_count = value; }
        }
        private int _attack_lose_count = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="attack_lose_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attack_lose_count
        {
            get { return _attack_lose_count; }
            set { _attack_lose_count = value; }
        }
        private int _defence_win_count = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="defence_win_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int defence_win_count
        {
            get { return _defence_win_count; }
            set { _defence_win_count = value; }
        }
        private int _defence_lose_count = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="defence_lose_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int defence_lose_count
        {
            get { return _defence_lose_count; }
            set { _defence_lose_count = value; }
        }
        private int _spy_count = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="spy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int spy_count
        {
            get { return _spy_count; }
            set { _spy_count = value; }
        }
        /// <summary>
        /// Like every counter here this is a 32-bit int: army_destroy++ at int.MaxValue wraps to
        /// int.MinValue in an unchecked context, and the value then encodes in ten bytes.
        /// </summary>
        private int _army_destroy = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="army_destroy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int army_destroy
        {
            get { return _army_destroy; }
            set { _army_destroy = value; }
        }
        private int _defence_building_destroy = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="defence_building_destroy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int defence_building_destroy
        {
            get { return _defence_building_destroy; }
            set { _defence_building_destroy = value; }
        }
        private int _lose_army = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="lose_army", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lose_army
        {
            get { return _lose_army; }
            set { _lose_army = value; }
        }
        private int _lose_defence_building = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="lose_defence_building", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lose_defence_building
        {
            get { return _lose_defence_building; }
            set { _lose_defence_building = value; }
        }
        private int _repair_army = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="repair_army", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int repair_army
        {
            get { return _repair_army; }
            set { _repair_army = value; }
        }
        private int _destory_city = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="destory_city", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int destory_city
        {
            get { return _destory_city; }
            set { _destory_city = value; }
        }
        private int _be_destory = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="be_destory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int be_destory
        {
            get { return _be_destory; }
            set { _be_destory = value; }
        }
        /// <summary>
        /// Tag 15 is the last tag whose key fits in one byte: (15 &lt;&lt; 3) | 0 = 120, which is
        /// below 128.
        /// </summary>
        private int _prison_hero_num = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="prison_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int prison_hero_num
        {
            get { return _prison_hero_num; }
            set { _prison_hero_num = value; }
        }
        /// <summary>
        /// From tag 16 on, each key needs two bytes: (16 &lt;&lt; 3) = 128 encodes as 0x80 0x01. So
        /// kill_hero_num = 1 costs three bytes, where win_count = 1 costs two.
        /// </summary>
        private int _kill_hero_num = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="kill_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kill_hero_num
        {
            get { return _kill_hero_num; }
            set { _kill_hero_num = value; }
        }
        private int _beescape_hero_num = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="beescape_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int beescape_hero_num
        {
            get { return _beescape_hero_num; }
            set { _beescape_hero_num = value; }
        }
        /// <summary>
        /// The hero counters on tags 15 to 20 are independent, and nothing here ties
        /// escape_hero_num to beescape_hero_num or prison_hero_num to beprison_hero_num.
        /// </summary>
        private int _escape_hero_num = default(int);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="escape_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int escape_hero_num
        {
            get { return _escape_hero_num; }
            set { _escape_hero_num = value; }
        }
        private int _beprison_hero_num = default(int);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="beprison_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int beprison_hero_num
        {
            get { return _beprison_hero_num; }
            set { _beprison_hero_num = value; }
        }
        private int _bekill_hero_num = default(int);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="bekill_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bekill_hero_num
        {
            get { return _bekill_hero_num; }
            set { _bekill_hero_num = value; }
        }
        /// <summary>
        /// send_source1 to send_source5 are five separate scalar fields on tags 21 to 25, not a
        /// repeated field. Each one is skipped on its own when zero, and another slot would need a
        /// new tag rather than a list entry.
        /// </summary>
        private int _send_source1 = default(int);
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="send_source1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int send_source1
        {
            get { return _send_source1; }
            set { _send_source1 = value; }
        }
        private int _send_source2 = default(int);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="send_source2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int send_source2
        {
            get { return _send_source2; }
            set { _send_source2 = value; }
        }
        private int _send_source3 = default(int);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name="send_source3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int send_source3
        {
            get { return _send_source3; }
            set { _send_source3 = value; }
        }
        private int _send_source4 = default(int);
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name="send_source4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int send_source4
        {
            get { return _send_source4; }
            set { _send_source4 = value; }
        }
        private int _send_source5 = default(int);
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name="send_source5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int send_source5
        {
            get { return _send_source5; }
            set { _send_source5 = value; }
        }
        private int _union_help_times = default(int);
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name="union_help_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int union_help_times
        {
            get { return _union_help_times; }
            set { _union_help_times = value; }
        }
        private int _join_active = default(int);
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name="join_active", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int join_active
        {
            get { return _join_active; }
            set { _join_active = value; }
        }
        private int _source_get = default(int);
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name="source_get", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int source_get
        {
            get { return _source_get; }
            set { _source_get = value; }
        }
        private int _monster_kill = default(int);
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name="monster_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int monster_kill
        {
            get { return _monster_kill; }
            set { _monster_kill = value; }
        }
        private int _attack_city_times = default(int);
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name="attack_city_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int attack_city_times
        {
            get { return _attack_city_times; }
            set { _attack_city_times = value; }
        }
        private int _army_action_times = default(int);
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name="army_action_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int army_action_times
        {
            get { return _army_action_times; }
            set { _army_action_times = value; }
        }
        /// <summary>
        /// Independent of monster_kill on tag 29, and neither one bounds the other.
        /// </summary>
        private int _monster_attack = default(int);
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name="monster_attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int monster_attack
        {
            get { return _monster_attack; }
            set { _monster_attack = value; }
        }
        private int _mission_finish = default(int);
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name="mission_finish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mission_finish
        {
            get { return _mission_finish; }
            set { _mission_finish = value; }
        }
        /// <summary>
        /// Tag 34 is the highest in use. A new counter needs a tag never used before in this
        /// message, because reusing a dropped tag would make old stored bytes decode into the new
        /// member.
        /// </summary>
        private int _destory_power = default(int);
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name="destory_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int destory_power
        {
            get { return _destory_power; }
            set { _destory_power = value; }
        }
        /// <summary>
        /// Null until a read meets an undeclared tag, or until GetExtensionObject is called with
        /// createIfMissing true. It then holds those raw fields so that they are written back on
        /// the next serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through an IExtensible reference.
        /// protobuf-net calls it while reading and writing, and passing false does not create the
        /// store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
