/*
 * Carries one DBUnionData record as a protobuf-net message of thirty tagged fields. These are
 * scalar integers and strings, repeated integer lists, repeated nested DBUnionUser, DBUnionGift,
 * DBUnionStoreInfo, UnionHelpInfo and UnionAttack messages, and two optional nested messages,
 * UnionCount and GameEventInfo. When written, a scalar equal to its declared default and a null
 * nested message are skipped, so a freshly constructed instance encodes to zero bytes. Readonly
 * lists can only be edited in place, and reading into an existing instance appends to them.
 * Unknown tags are held in the extension object and written back out.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace data
{
  
    [global::ProtoBuf.ProtoContract(Name=@"DBUnionData")]
    [Serializable]
    public class DBUnionData : global::ProtoBuf.IExtensible
    {
        private int _union_id;
        /// <summary>
        /// Strings start as empty rather than null. A read without tag 2, 3, 13 or 18 therefore
        /// returns "", which matches the "" default and keeps an unset string off the wire.
        /// </summary>
        private string _union_name = string.Empty;
        private string _union_nick = string.Empty;
        private int _union_boss;
        private int _union_cash;
        /// <summary>
        /// Every repeated field in this class is readonly and initialized here, so its getter never
        /// returns null and it has no setter; replace the contents with Clear, then Add or
        /// AddRange.
        /// </summary>
        private readonly List<DBUnionUser> _user_list = new List<DBUnionUser>();
        private readonly List<DBUnionGift> _union_gift_list = new List<DBUnionGift>();
        /// <summary>
        /// join_id_list, invite_id_list, refuse_union and refuse_member are repeated ints written
        /// unpacked: each element gets its own key and varint. A list of three ids under tag 8
        /// therefore costs three one-byte keys plus three varints.
        /// </summary>
        private readonly List<int> _join_id_list = new List<int>();
        private readonly List<int> _invite_id_list = new List<int>();
        private int _union_gift_base_inst;
        private readonly List<DBUnionStoreInfo> _store_info = new List<DBUnionStoreInfo>();
        private int _store_history_num;
        private string _notice = string.Empty;
        private readonly List<UnionHelpInfo> _help_list = new List<UnionHelpInfo>();
        private int _gift_score;
        /// <summary>
        /// union_attack_list and union_defence_list share the UnionAttack type but sit under tags
        /// 16 and 17. On read, only an entry's tag decides which list it lands in.
        /// </summary>
        private readonly List<UnionAttack> _union_attack_list = new List<UnionAttack>();
        private readonly List<UnionAttack> _union_defence_list = new List<UnionAttack>();
        private string _desc = string.Empty;
        private int _open_flag;
        private int _union_pic;
        private readonly List<int> _refuse_union = new List<int>();

        private readonly List<int> _refuse_member = new List<int>();
        
        private int _speak_num;
        private int _word;
        private int _help_base_inst;
        private int _oldest_store_history_index;
        private int _oldest_speak_index;
        /// <summary>
        /// Nested messages start as null and, unlike the lists, nothing here creates them. Code
        /// reading union_count or event_info must handle null when tag 28 or 29 was absent.
        /// </summary>
        private UnionCount _union_count;
        private GameEventInfo _event_info;
        private int _union_k;
        /// <summary>
        /// Filled lazily through GetExtensionObject; holds any tags this class does not declare, so
        /// they are re-emitted on write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// With DefaultValue 0 and IsRequired false, a union_id of 0 is left out of the output and
        /// a reader sees 0 again. A value of 0 and a value that was never sent cannot be told
        /// apart.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }
        /// <summary>
        /// Tag 2 is a length-delimited UTF-8 string; an empty name is omitted because it equals the
        /// "" default.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"union_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string union_name
        {
            get { return _union_name; }
            set { _union_name = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"union_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string union_nick
        {
            get { return _union_nick; }
            set { _union_nick = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"union_boss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_boss
        {
            get { return _union_boss; }
            set { _union_boss = value; }
        }
        /// <summary>
        /// TwosComplement encodes a plain varint: 300 takes two bytes, while a negative value such
        /// as -1 is sign-extended to ten bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"union_cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_cash
        {
            get { return _union_cash; }
            set { _union_cash = value; }
        }
        /// <summary>
        /// Each DBUnionUser is written as a separate length-prefixed tag-6 entry in list order and
        /// read back in that same order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"user_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DBUnionUser> user_list
        {
            get { return _user_list; }
        }
    
        [global::ProtoBuf.ProtoMember(7, Name=@"union_gift_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DBUnionGift> union_gift_list
        {
            get { return _union_gift_list; }
        }
    
        [global::ProtoBuf.ProtoMember(8, Name=@"join_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> join_id_list
        {
            get { return _join_id_list; }
        }
    
        [global::ProtoBuf.ProtoMember(9, Name=@"invite_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> invite_id_list
        {
            get { return _invite_id_list; }
        }
    
        /// <summary>
        /// Stored under tag 10 independently of union_gift_list; no code in this class links the
        /// two values.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"union_gift_base_inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_gift_base_inst
        {
            get { return _union_gift_base_inst; }
            set { _union_gift_base_inst = value; }
        }
        [global::ProtoBuf.ProtoMember(11, Name=@"store_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DBUnionStoreInfo> store_info
        {
            get { return _store_info; }
        }
  
        /// <summary>
        /// Kept apart from store_info.Count; this class does not synchronize them, so changing one
        /// leaves the other as it was.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"store_history_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int store_history_num
        {
            get { return _store_history_num; }
            set { _store_history_num = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        [global::ProtoBuf.ProtoMember(14, Name=@"help_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UnionHelpInfo> help_list
        {
            get { return _help_list; }
        }
    
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"gift_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gift_score
        {
            get { return _gift_score; }
            set { _gift_score = value; }
        }
        [global::ProtoBuf.ProtoMember(16, Name=@"union_attack_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UnionAttack> union_attack_list
        {
            get { return _union_attack_list; }
        }
    
        [global::ProtoBuf.ProtoMember(17, Name=@"union_defence_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UnionAttack> union_defence_list
        {
            get { return _union_defence_list; }
        }
    
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        /// <summary>
        /// Attribute order differs from the neighbouring properties but has no effect, since
        /// protobuf-net reads both attributes regardless of order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"open_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int open_flag
        {
            get { return _open_flag; }
            set { _open_flag = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"union_pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_pic
        {
            get { return _union_pic; }
            set { _union_pic = value; }
        }
        [global::ProtoBuf.ProtoMember(21, Name=@"refuse_union", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> refuse_union
        {
            get { return _refuse_union; }
        }
    
        [global::ProtoBuf.ProtoMember(22, Name=@"refuse_member", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> refuse_member
        {
            get { return _refuse_member; }
        }
    
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"speak_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speak_num
        {
            get { return _speak_num; }
            set { _speak_num = value; }
        }
    
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"word", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int word
        {
            get { return _word; }
            set { _word = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"help_base_inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int help_base_inst
        {
            get { return _help_base_inst; }
            set { _help_base_inst = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"oldest_store_history_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oldest_store_history_index
        {
            get { return _oldest_store_history_index; }
            set { _oldest_store_history_index = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"oldest_speak_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oldest_speak_index
        {
            get { return _oldest_speak_index; }
            set { _oldest_speak_index = value; }
        }
        /// <summary>
        /// When union_count is null, tag 28 is skipped. When it is set, the whole UnionCount is
        /// nested as one length-delimited message, even if all its counters are 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"union_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public UnionCount union_count
        {
            get { return _union_count; }
            set { _union_count = value; }
        }
        /// <summary>
        /// Same rule as union_count: null omits tag 29, and any assigned GameEventInfo is written
        /// as a nested message.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"event_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GameEventInfo event_info
        {
            get { return _event_info; }
            set { _event_info = value; }
        }
        /// <summary>
        /// Highest tag in this message; tags 1 to 30 are all in use, so a new field needs 31 or
        /// above to avoid clashing with existing data.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"union_k", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int union_k
        {
            get { return _union_k; }
            set { _union_k = value; }
        }
        /// <summary>
        /// Explicit interface implementation, reachable only through IExtensible. It forwards to
        /// Extensible.GetExtensionObject, which creates the store only when createIfMissing is
        /// true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
