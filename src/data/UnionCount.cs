/*
 * Holds seventeen independent integer counters as one protobuf message under tags 1 to 17, each
 * written as a varint only when non-zero. The class has no logic: it does not add, reset or
 * cross-check counters, so pairs such as win_num and lose_num, or their union_ variants, are not
 * kept consistent by this code. DBUnionData embeds it as its optional union_count field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace data
{
    [global::ProtoBuf.ProtoContract(Name=@"UnionCount")]
    [Serializable]
    public class UnionCount : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All fields start at 0, matching every DefaultValue, so a new UnionCount serializes to
        /// zero bytes until some counter changes.
        /// </summary>
        private int _control_time;
        /// <summary>
        /// kill_num and dead_num are stored apart; nothing here derives one from the other or from
        /// kill_hero_num.
        /// </summary>
        private int _kill_num;
        private int _dead_num;
        private int _distory_num;
        /// <summary>
        /// The sum of win_num and lose_num is not stored and must be computed, for example 7 + 3 =
        /// 10. By default, int addition past 2147483647 wraps without an error.
        /// </summary>
        private int _win_num;
        private int _lose_num;
        private int _union_win_num;
        private int _union_lose_num;
        private int _prison_hero_num;
        private int _kill_hero_num;
        private int _escape_hero_num;
        private int _lose_hero_num;
        private int _help_times;
        private int _rank_gift_times;
        private int _connect_source_num;
        private int _open_gift_num;
        private int _kill_monster_num;
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Counters use int with TwosComplement, so a non-negative count costs at most five bytes,
        /// while a negative one takes ten.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"control_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int control_time
        {
            get { return _control_time; }
            set { _control_time = value; }
        }
        /// <summary>
        /// The setter stores the value as given with no clamp, so decrementing past zero yields a
        /// negative counter.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kill_num
        {
            get { return _kill_num; }
            set { _kill_num = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dead_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int dead_num
        {
            get { return _dead_num; }
            set { _dead_num = value; }
        }
        /// <summary>
        /// Wire data carries only tag 4; the Name string matters only for generated schemas, so
        /// renaming the property leaves the binary format unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"distory_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int distory_num
        {
            get { return _distory_num; }
            set { _distory_num = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"win_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int win_num
        {
            get { return _win_num; }
            set { _win_num = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lose_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int lose_num
        {
            get { return _lose_num; }
            set { _lose_num = value; }
        }
        /// <summary>
        /// union_win_num and union_lose_num sit under tags 7 and 8, beside win_num and lose_num at
        /// 5 and 6. Swapping these numbers would silently reassign values already stored.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"union_win_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int union_win_num
        {
            get { return _union_win_num; }
            set { _union_win_num = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"union_lose_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int union_lose_num
        {
            get { return _union_lose_num; }
            set { _union_lose_num = value; }
        }
        /// <summary>
        /// prison_hero_num, kill_hero_num, escape_hero_num and lose_hero_num (tags 9 to 12) are
        /// separate ints; their sum is not kept anywhere in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"prison_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int prison_hero_num
        {
            get { return _prison_hero_num; }
            set { _prison_hero_num = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"kill_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kill_hero_num
        {
            get { return _kill_hero_num; }
            set { _kill_hero_num = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"escape_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int escape_hero_num
        {
            get { return _escape_hero_num; }
            set { _escape_hero_num = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"lose_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int lose_hero_num
        {
            get { return _lose_hero_num; }
            set { _lose_hero_num = value; }
        }
        /// <summary>
        /// help_times is not linked to DBUnionData.help_list; clearing that list leaves this
        /// counter unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"help_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int help_times
        {
            get { return _help_times; }
            set { _help_times = value; }
        }
        /// <summary>
        /// Each counter is a plain get/set pair, so an increment such as rank_gift_times++ reads
        /// and writes in separate steps and is not atomic across threads.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"rank_gift_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_gift_times
        {
            get { return _rank_gift_times; }
            set { _rank_gift_times = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"connect_source_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int connect_source_num
        {
            get { return _connect_source_num; }
            set { _connect_source_num = value; }
        }
        /// <summary>
        /// Tags 16 and 17 need two-byte keys, so a non-zero open_gift_num or kill_monster_num costs
        /// one byte more than a counter under tags 1 to 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"open_gift_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int open_gift_num
        {
            get { return _open_gift_num; }
            set { _open_gift_num = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"kill_monster_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int kill_monster_num
        {
            get { return _kill_monster_num; }
            set { _kill_monster_num = value; }
        }
        /// <summary>
        /// Unknown tags above 17 met while reading are held in the extension object, created on
        /// demand, and re-emitted when this UnionCount is written.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
