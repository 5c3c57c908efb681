/*
 * Holds plain data classes that protobuf-net maps to protobuf messages, one contract per class,
 * with each member bound to a fixed wire tag by its ProtoMember attribute. ForgeInfo is the
 * largest graph: it holds ArticleInfo, CorePartsInfo, SparePartsInfo and GemOrMaterialInfo lists
 * plus a single forging_art, and each ArticleInfo in turn nests EmbedGemInfo, BufStatusInfo and
 * ForgeItemInfo entries. DBPrison wraps a list of DBPrisonInfo, and DBHeroInfo nests
 * ReaeachClassInfo, DBHeroEquipItem and Position values. The classes carry no logic and share no
 * state, so whatever graph a caller builds is exactly what gets written. All eleven classes keep
 * an extension store that protobuf-net fills with unrecognised fields, so those fields survive a
 * read-then-write cycle.
 */
namespace data{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmbedGemInfo")]
  	public partial class EmbedGemInfo : global::ProtoBuf.IExtensible
  	{
		/// <summary>
		/// protobuf-net creates instances through this public parameterless constructor while
		/// reading. It then assigns each field found on the wire, so any member whose tag is absent
		/// keeps its initial value.
		/// </summary>
		public EmbedGemInfo() {}
		
		private int _gem_pos;
		/// <summary>
		/// Tag 1 with TwosComplement is written as a plain varint after the key byte (1 &lt;&lt; 3)
		/// | 0 = 8. A value of 5 takes one byte and 300 takes two, because each byte carries 7
		/// bits, but any negative int is sign-extended to 64 bits and always takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gem_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gem_pos
		{
			get { return _gem_pos; }
			set { _gem_pos = value; }
		}
		private int _gem_id;
		/// <summary>
		/// IsRequired is false and the declared default is 0, so a gem_id of 0 is never written. A
		/// reader therefore cannot tell an explicit 0 from an absent field, and both come back as
		/// 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gem_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gem_id
		{
			get { return _gem_id; }
			set { _gem_id = value; }
		}
		/// <summary>
		/// Stores fields read from the wire whose tags match no member of this class. protobuf-net
		/// writes them back out on serialization, so tags this contract does not know survive being
		/// loaded and saved again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this with createIfMissing true when it meets an unknown field, and
		/// with false when it only needs to look for stored ones. The helper creates the store
		/// lazily through the ref, so a message with no unknown fields keeps extensionObject null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArticleInfo")]
  	public partial class ArticleInfo : global::ProtoBuf.IExtensible
  	{
		/// <summary>
		/// ArticleInfo is the element type of ForgeInfo.article and also the type of
		/// ForgeInfo.forging_art. It combines scalar tags 1, 2, 3, 5 and 8 with three nested lists
		/// on tags 4, 6 and 7.
		/// </summary>
		public ArticleInfo() {}
		
		private int _art_uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"art_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int art_uid
		{
			get { return _art_uid; }
			set { _art_uid = value; }
		}
		private int _art_tab;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"art_tab", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int art_tab
		{
			get { return _art_tab; }
			set { _art_tab = value; }
		}
		private int _art_valid_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"art_valid_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int art_valid_time
		{
			get { return _art_valid_time; }
			set { _art_valid_time = value; }
		}
		/// <summary>
		/// The list is created once and has no setter, so protobuf-net fills it with Add while
		/// reading. Deserializing into an existing instance, as a merge does, appends to the
		/// entries already present instead of replacing them; callers reusing an object must clear
		/// it first.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EmbedGemInfo> _embed_gem_info = new global::System.Collections.Generic.List<EmbedGemInfo>();
		/// <summary>
		/// Each EmbedGemInfo is written as its own length-prefixed field with tag 4, in list order,
		/// and an empty list writes nothing at all. Readers match fields by tag rather than by
		/// position, so tag 4 sitting between scalar tags 3 and 5 has no effect on decoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"embed_gem_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EmbedGemInfo> embed_gem_info
		{
			get { return _embed_gem_info; }
		}
		  
		private int _art_level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"art_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int art_level
		{
			get { return _art_level; }
			set { _art_level = value; }
		}
		private readonly global::System.Collections.Generic.List<BufStatusInfo> _buf_status_info = new global::System.Collections.Generic.List<BufStatusInfo>();
		/// <summary>
		/// Tag 6 here, while CorePartsInfo uses tag 5 for its member of the same name. Tag numbers
		/// are scoped to one message, so the numbers cannot be copied from one class to another.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name=@"buf_status_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BufStatusInfo> buf_status_info
		{
			get { return _buf_status_info; }
		}
  
		private readonly global::System.Collections.Generic.List<ForgeItemInfo> _forge_item_info = new global::System.Collections.Generic.List<ForgeItemInfo>();
		/// <summary>
		/// Every ForgeItemInfo entry is a nested message that may carry its own DBItemInfo. As a
		/// result, the size of an article on the wire grows with the content of each item, not only
		/// with the number of entries.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name=@"forge_item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ForgeItemInfo> forge_item_info
		{
			get { return _forge_item_info; }
		}
  
		private int _art_type;
		/// <summary>
		/// art_type is declared last but uses tag 8, and the tag is all that identifies it on the
		/// wire. Renumbering any tag in this class breaks the reading of data already written with
		/// the old numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"art_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int art_type
		{
			get { return _art_type; }
			set { _art_type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorePartsInfo")]
  public partial class CorePartsInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ForgeInfo stores this same shape under two tags, core_part and core_part_lock. Only the list
    /// an entry sits in distinguishes the two groups.
    /// </summary>
    public CorePartsInfo() {}
    
    private int _cp_uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cp_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int cp_uid
		{
			get { return _cp_uid; }
			set { _cp_uid = value; }
		}
		private int _cp_num;
		/// <summary>
		/// Here the count is tag 2 and the date tag 3, whereas SparePartsInfo uses the reverse
		/// order. Any conversion between the two classes must therefore map members by name, never
		/// by tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cp_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int cp_num
		{
			get { return _cp_num; }
			set { _cp_num = value; }
		}
		private int _cp_pro_date;
		/// <summary>
		/// A plain int with default 0, so a zero date is omitted from the output exactly like any
		/// other zero scalar.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cp_pro_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int cp_pro_date
		{
			get { return _cp_pro_date; }
			set { _cp_pro_date = value; }
		}
		private int _cp_valid_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cp_valid_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int cp_valid_time
		{
			get { return _cp_valid_time; }
			set { _cp_valid_time = value; }
		}
		private readonly global::System.Collections.Generic.List<BufStatusInfo> _buf_status_info = new global::System.Collections.Generic.List<BufStatusInfo>();
		/// <summary>
		/// Tag 5 in this class, unlike tag 6 for the same member name in ArticleInfo and
		/// SparePartsInfo.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name=@"buf_status_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BufStatusInfo> buf_status_info
		{
			get { return _buf_status_info; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SparePartsInfo")]
  public partial class SparePartsInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ForgeInfo holds this shape in both spare_part and spare_part_lock, the same split that
    /// CorePartsInfo has.
    /// </summary>
    public SparePartsInfo() {}
    
    private int _sp_uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sp_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int sp_uid
		{
			get { return _sp_uid; }
			set { _sp_uid = value; }
		}
		private int _sp_pro_date;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sp_pro_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int sp_pro_date
		{
			get { return _sp_pro_date; }
			set { _sp_pro_date = value; }
		}
		private int _sp_num;
		/// <summary>
		/// The count uses tag 3 and the date tag 2, the reverse of CorePartsInfo.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sp_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int sp_num
		{
			get { return _sp_num; }
			set { _sp_num = value; }
		}
		private readonly global::System.Collections.Generic.List<BufStatusInfo> _buf_status_info = new global::System.Collections.Generic.List<BufStatusInfo>();
		/// <summary>
		/// The list sits on tag 6 and no member here uses tags 4 or 5. A reader that meets either
		/// of those tags stores it in the extension object instead of rejecting the message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name=@"buf_status_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BufStatusInfo> buf_status_info
		{
			get { return _buf_status_info; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GemOrMaterialInfo")]
  	public partial class GemOrMaterialInfo : global::ProtoBuf.IExtensible
  	{
		/// <summary>
		/// A single shape serves both ForgeInfo.gem (tag 8) and ForgeInfo.material (tag 9). An
		/// entry carries only a uid and a count, so which list it lands in is the only thing that
		/// separates a gem from a material.
		/// </summary>
		public GemOrMaterialInfo() {}

		private int _gm_uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gm_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gm_uid
		{
			get { return _gm_uid; }
			set { _gm_uid = value; }
		}
		private int _gm_num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gm_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gm_num
		{
			get { return _gm_num; }
			set { _gm_num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ForgeInfo")]
  	public partial class ForgeInfo : global::ProtoBuf.IExtensible
  	{
		/// <summary>
		/// Serializing a ForgeInfo writes its whole graph: every article with its nested lists, all
		/// four part lists, the gem and material lists, art_tabs_info, and forging_art. Reading
		/// rebuilds that graph from scratch into new objects.
		/// </summary>
		public ForgeInfo() {}
		
		/// <summary>
		/// Articles are written as repeated tag-1 messages in list order, and reading appends them
		/// in the order they arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ArticleInfo> _article = new global::System.Collections.Generic.List<ArticleInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"article", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ArticleInfo> article
		{
			get { return _article; }
		}
		
		private int _article_tab;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"article_tab", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int article_tab
		{
			get { return _article_tab; }
			set { _article_tab = value; }
		}
		private ArticleTabsInfo _art_tabs_info = null;
		/// <summary>
		/// Starts as null and stays null unless tag 3 is present on the wire. A null value is
		/// skipped when writing, so callers must check it before dereferencing after a read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"art_tabs_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ArticleTabsInfo))]
		public ArticleTabsInfo art_tabs_info
		{
			get { return _art_tabs_info; }
			set { _art_tabs_info = value; }
		}
		private readonly global::System.Collections.Generic.List<CorePartsInfo> _core_part = new global::System.Collections.Generic.List<CorePartsInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"core_part", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CorePartsInfo> core_part
		{
			get { return _core_part; }
		}
  
		private readonly global::System.Collections.Generic.List<CorePartsInfo> _core_part_lock = new global::System.Collections.Generic.List<CorePartsInfo>();
		/// <summary>
		/// Same element type as core_part but a separate list on tag 5. An entry moved between the
		/// two lists changes only which tag it is written under.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name=@"core_part_lock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CorePartsInfo> core_part_lock
		{
			get { return _core_part_lock; }
		}
  
		private readonly global::System.Collections.Generic.List<SparePartsInfo> _spare_part = new global::System.Collections.Generic.List<SparePartsInfo>();
		[global::ProtoBuf.ProtoMember(6, Name=@"spare_part", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SparePartsInfo> spare_part
		{
			get { return _spare_part; }
		}
  
		private readonly global::System.Collections.Generic.List<SparePartsInfo> _spare_part_lock = new global::System.Collections.Generic.List<SparePartsInfo>();
		/// <summary>
		/// Mirrors core_part_lock for SparePartsInfo, on tag 7.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name=@"spare_part_lock", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SparePartsInfo> spare_part_lock
		{
			get { return _spare_part_lock; }
		}
  
		private readonly global::System.Collections.Generic.List<GemOrMaterialInfo> _gem = new global::System.Collections.Generic.List<GemOrMaterialInfo>();
		[global::ProtoBuf.ProtoMember(8, Name=@"gem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GemOrMaterialInfo> gem
		{
			get { return _gem; }
		}
		
		private readonly global::System.Collections.Generic.List<GemOrMaterialInfo> _material = new global::System.Collections.Generic.List<GemOrMaterialInfo>();
		/// <summary>
		/// Shares its element type with gem, and its tag 9 is what keeps the two lists apart after
		/// a round trip.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, Name=@"material", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GemOrMaterialInfo> material
		{
			get { return _material; }
		}
  
		private ArticleInfo _forging_art = null;
		/// <summary>
		/// forging_art is written by value as its own nested message. If it refers to the same
		/// instance as an entry in article, reading still produces two separate objects, and a
		/// change to one will not show in the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"forging_art", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ArticleInfo))]
		public ArticleInfo forging_art
		{
			get { return _forging_art; }
			set { _forging_art = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ForgeItemInfo")]
  public partial class ForgeItemInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Pairs an item_type number with an optional DBItemInfo message. Nothing here ties the two
    /// together; each is stored as given.
    /// </summary>
    public ForgeItemInfo() {}
    
    private int _item_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int item_type
		{
			get { return _item_type; }
			set { _item_type = value; }
		}
		private DBItemInfo _item_info = null;
		/// <summary>
		/// Defaults to null. When it is null, tag 2 is simply omitted and item_info reads back as
		/// null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(DBItemInfo))]
		public DBItemInfo item_info
		{
			get { return _item_info; }
			set { _item_info = value; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBHeroEquipItem")]
  public partial class DBHeroEquipItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// DBHeroInfo.equip_list_ holds these entries. Three of its five members are ints and
    /// equit_time is a uint.
    /// </summary>
    public DBHeroEquipItem() {}
    
    private int _pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private uint _equit_time;
		/// <summary>
		/// A uint written as a plain varint never exceeds five bytes, even at 4294967295, unlike a
		/// negative int field, which always takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equit_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint equit_time
		{
			get { return _equit_time; }
			set { _equit_time = value; }
		}
		private int _art_tab;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"art_tab", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int art_tab
		{
			get { return _art_tab; }
			set { _art_tab = value; }
		}
		private int _type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _id;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBPrisonInfo")]
  public partial class DBPrisonInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// DBPrison.hero_list_ holds these entries. They reuse several member names from DBHeroInfo but
    /// under different tags: hero_level is 4 here and 8 there, hero_name 5 against 9, and
    /// status_last_time 8 against 17. Only hero_id shares tag 1 in both classes.
    /// </summary>
    public DBPrisonInfo() {}
    
    private int _hero_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		private int _release_time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"release_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int release_time
		{
			get { return _release_time; }
			set { _release_time = value; }
		}
		private int _user;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int user
		{
			get { return _user; }
			set { _user = value; }
		}
		private int _hero_level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hero_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int hero_level
		{
			get { return _hero_level; }
			set { _hero_level = value; }
		}
		private string _hero_name = "";
		/// <summary>
		/// Initialised to the empty string, so reading a message without tag 5 yields an empty
		/// string rather than null. An empty string equals the declared default and is not written;
		/// any other value goes out as length-prefixed UTF-8.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string hero_name
		{
			get { return _hero_name; }
			set { _hero_name = value; }
		}
		private string _user_name = "";
		/// <summary>
		/// Follows the same empty-string default rule as hero_name, on tag 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
		}
		private string _army_index = "";
		/// <summary>
		/// Typed as a string, not an int, so it is sent as length-prefixed UTF-8 and an empty value
		/// is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"army_index", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string army_index
		{
			get { return _army_index; }
			set { _army_index = value; }
		}
		private int _status_last_time;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"status_last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int status_last_time
		{
			get { return _status_last_time; }
			set { _status_last_time = value; }
		}
    private int _type;
		/// <summary>
		/// Tag 9 in this class, while DBHeroEquipItem carries its own member of the same name on
		/// tag 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBPrison")]
  public partial class DBPrison : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A list of DBPrisonInfo on tag 1 plus three scalars. No member here is derived from the list;
    /// every value is stored exactly as set.
    /// </summary>
    public DBPrison() {}
    
    private readonly global::System.Collections.Generic.List<DBPrisonInfo> _hero_list_ = new global::System.Collections.Generic.List<DBPrisonInfo>();
		/// <summary>
		/// The list is get-only, like every list in this document, so reading into a reused
		/// instance appends to its existing entries.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"hero_list_", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<DBPrisonInfo> hero_list_
		{
			get { return _hero_list_; }
		}
  
		private uint _buff_end_time;
		/// <summary>
		/// An unsigned varint, so the maximum value still fits in five bytes; a value of 0 is
		/// omitted from the output.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint buff_end_time
		{
			get { return _buff_end_time; }
			set { _buff_end_time = value; }
		}
		private int _up_percent;
		/// <summary>
		/// A plain int stored as given, with no range check. A negative value costs ten bytes on
		/// the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"up_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int up_percent
		{
			get { return _up_percent; }
			set { _up_percent = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBHeroInfo")]
  	public partial class DBHeroInfo : global::ProtoBuf.IExtensible
  	{
		/// <summary>
		/// The largest contract here, with tags 1 to 19 mixing ints, uints, a string, two lists and
		/// a nested Position.
		/// </summary>
		public DBHeroInfo() {}
		
		private int _hero_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		private int _hero_exp;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int hero_exp
		{
			get { return _hero_exp; }
			set { _hero_exp = value; }
		}
		private readonly global::System.Collections.Generic.List<ReaeachClassInfo> _id_list = new global::System.Collections.Generic.List<ReaeachClassInfo>();
		/// <summary>
		/// Each ReaeachClassInfo entry is a length-prefixed message on tag 3. The list reads back
		/// in the order it was written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"id_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ReaeachClassInfo> id_list
		{
			get { return _id_list; }
		}
		  
		private int _fight_use_skill;
		/// <summary>
		/// No code ties fight_use_skill to fight_total_skill, or work_use_skill to
		/// work_total_skill, so any pair of values is stored and sent unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fight_use_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int fight_use_skill
		{
			get { return _fight_use_skill; }
			set { _fight_use_skill = value; }
		}
		private int _fight_total_skill;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight_total_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int fight_total_skill
		{
			get { return _fight_total_skill; }
			set { _fight_total_skill = value; }
		}
		private int _work_use_skill;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"work_use_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int work_use_skill
		{
			get { return _work_use_skill; }
			set { _work_use_skill = value; }
		}
		private int _work_total_skill;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"work_total_skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int work_total_skill
		{
			get { return _work_total_skill; }
			set { _work_total_skill = value; }
		}
		
		private int _hero_level;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"hero_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int hero_level
		{
			get { return _hero_level; }
			set { _hero_level = value; }
		}
		private string _hero_name = "";
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string hero_name
		{
			get { return _hero_name; }
			set { _hero_name = value; }
		}
		private readonly global::System.Collections.Generic.List<DBHeroEquipItem> _equip_list_ = new global::System.Collections.Generic.List<DBHeroEquipItem>();
		/// <summary>
		/// Tag 10 holds DBHeroEquipItem entries. The key byte is (10 &lt;&lt; 3) | 2 = 82, since
		/// wire type 2 marks a length-delimited message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, Name=@"equip_list_", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<DBHeroEquipItem> equip_list_
		{
			get { return _equip_list_; }
		}
		  
		private int _energy;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int energy
		{
			get { return _energy; }
			set { _energy = value; }
		}
		private uint _charge_energy_time;
		/// <summary>
		/// A uint on tag 12. A value of 0 is omitted, so a reader cannot tell a stored 0 from an
		/// unset field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"charge_energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint charge_energy_time
		{
			get { return _charge_energy_time; }
			set { _charge_energy_time = value; }
		}
		
		private int _status;
		/// <summary>
		/// status and status_time sit on separate tags, 13 and 14. Nothing keeps them consistent
		/// with each other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private uint _status_time;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"status_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint status_time
		{
			get { return _status_time; }
			set { _status_time = value; }
		}
		private int _hero_power;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"hero_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int hero_power
		{
			get { return _hero_power; }
			set { _hero_power = value; }
		}
		
		private Position _prision_pos = null;
		/// <summary>
		/// Tag 16 is the first tag in this class whose key no longer fits in one byte: (16 &lt;&lt;
		/// 3) | 2 = 130 exceeds 127, so the key takes two varint bytes. Like the other message
		/// members, it stays null when absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"prision_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(Position))]
		public Position prision_pos
		{
			get { return _prision_pos; }
			set { _prision_pos = value; }
		}
		private int _status_last_time;
		/// <summary>
		/// Same member name as in DBPrisonInfo but tag 17 here, so the two messages cannot be
		/// decoded as each other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"status_last_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int status_last_time
		{
			get { return _status_last_time; }
			set { _status_last_time = value; }
		}
		private int _prison_user;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"prison_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int prison_user
		{
			get { return _prison_user; }
			set { _prison_user = value; }
		}
		private int _kill_hero_num;
		/// <summary>
		/// Tag 19 is the highest tag in the document. Any new member needs an unused number, and
		/// any number not listed in this class lands in the extension store.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"kill_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int kill_hero_num
		{
			get { return _kill_hero_num; }
			set { _kill_hero_num = value; }
		}
		/// <summary>
		/// Unknown tags read into a DBHeroInfo are kept here and written back out when the object
		/// is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
