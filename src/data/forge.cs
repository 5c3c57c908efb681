/*
 * Declares protobuf-net message contracts in namespace data. Each partial class only stores
 * values, and protobuf-net turns each property into a field keyed by the number in its ProtoMember
 * attribute, so those tag numbers, not the property names, fix the wire format. The classes come
 * in CmdReq/CmdRsp pairs by name, but nothing here links them and the code holds no logic, only
 * storage. Scalar fields carry DefaultValue 0 and references carry null, which protobuf-net uses
 * to skip writing them. Every class keeps an extension object, so fields with tags it does not
 * declare survive a read and a re-write.
 */
namespace data {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqSwapInfo")]
  public partial class CmdReqSwapInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Protobuf-net builds instances through this parameterless constructor when reading. All three
    /// fields start at 0, which is also the value an absent field reads back as.
    /// </summary>
    public CmdReqSwapInfo() {}
    
    private int _item_type;
    /// <summary>
    /// Tag 1 is written as a varint because of TwosComplement, so small positive values take one or
    /// two bytes and a negative value is sign-extended to ten bytes. Since DefaultValue is 0, a
    /// value of 0 is not written at all, and a receiver cannot tell an explicit 0 from a missing
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_type
    {
      get { return _item_type; }
      set { _item_type = value; }
    }
    private int _src_item_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"src_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int src_item_id
    {
      get { return _src_item_id; }
      set { _src_item_id = value; }
    }
    /// <summary>
    /// Tags 1 to 3 must stay fixed once messages are exchanged. Renaming a property does not change
    /// the wire format, but renumbering a tag makes old and new code read each other's values into
    /// the wrong fields or drop them.
    /// </summary>
    private int _dst_item_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dst_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dst_item_id
    {
      get { return _dst_item_id; }
      set { _dst_item_id = value; }
    }
    /// <summary>
    /// Holds fields read with tags this class does not declare, so they are kept and written back
    /// out when the object is serialized again. GetExtensionObject passes the field by ref to
    /// ProtoBuf.Extensible so the helper can create and store the object on first use. With
    /// createIfMissing false it can return null.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspSwapInfo")]
  public partial class CmdRspSwapInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeats the request's tags 1 to 3 with the same names and int types and adds cash at tag 4.
    /// Bytes written from a CmdReqSwapInfo therefore parse as this class, with cash left at 0.
    /// </summary>
    public CmdRspSwapInfo() {}
    
    private int _item_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_type
    {
      get { return _item_type; }
      set { _item_type = value; }
    }
    private int _src_item_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"src_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int src_item_id
    {
      get { return _src_item_id; }
      set { _src_item_id = value; }
    }
    private int _dst_item_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dst_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dst_item_id
    {
      get { return _dst_item_id; }
      set { _dst_item_id = value; }
    }
    /// <summary>
    /// Tag 4; like the other ints, 0 is skipped on write, so a response whose cash is 0 is
    /// byte-for-byte the same as one that never set it.
    /// </summary>
    private int _cash;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqDiscardInfo")]
  public partial class CmdReqDiscardInfo : global::ProtoBuf.IExtensible
  {
    public CmdReqDiscardInfo() {}
    
    private int _item_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_type
    {
      get { return _item_type; }
      set { _item_type = value; }
    }
    /// <summary>
    /// A nested message at tag 2, written length-prefixed because DataFormat.Default is used for a
    /// class type. The null default means an unset reference is left out, and a reader that
    /// receives no tag 2 leaves the property null, so code reading item_info must handle null.
    /// </summary>
    private DBItemInfo _item_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBItemInfo item_info
    {
      get { return _item_info; }
      set { _item_info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspDiscardInfo")]
  public partial class CmdRspDiscardInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has the same tags and types as CmdReqDiscardInfo, and since only tag numbers travel on the
    /// wire, the bytes of either class deserialize as the other.
    /// </summary>
    public CmdRspDiscardInfo() {}
    
    private int _item_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item_type
    {
      get { return _item_type; }
      set { _item_type = value; }
    }
    private DBItemInfo _item_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBItemInfo item_info
    {
      get { return _item_info; }
      set { _item_info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqEmbedInfo")]
  public partial class CmdReqEmbedInfo : global::ProtoBuf.IExtensible
  {
    public CmdReqEmbedInfo() {}
    
    private int _embed_item_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"embed_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int embed_item_id
    {
      get { return _embed_item_id; }
      set { _embed_item_id = value; }
    }
    /// <summary>
    /// Repeated field at tag 2, backed by a readonly list that is never null and has no setter, so
    /// callers fill it with Add. Protobuf-net appends each element it reads to this existing list,
    /// which means merging bytes into an instance that already holds items adds to them rather than
    /// replacing them. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EmbedGemInfo> _embed_gem_info = new global::System.Collections.Generic.List<EmbedGemInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"embed_gem_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EmbedGemInfo> embed_gem_info
    {
      get { return _embed_gem_info; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspEmbedInfo")]
  public partial class CmdRspEmbedInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both members are nested messages with a null default, so after a read either, both or
    /// neither may be present and each needs its own null check.
    /// </summary>
    public CmdRspEmbedInfo() {}
    
    private ArticleInfo _articleInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"articleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArticleInfo articleInfo
    {
      get { return _articleInfo; }
      set { _articleInfo = value; }
    }
    private HeroChangeInfo _hero_change_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqRemoveGemInfo")]
  public partial class CmdReqRemoveGemInfo : global::ProtoBuf.IExtensible
  {
    public CmdReqRemoveGemInfo() {}
    
    private int _remove_item_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remove_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remove_item_id
    {
      get { return _remove_item_id; }
      set { _remove_item_id = value; }
    }
    /// <summary>
    /// Holds one EmbedGemInfo at tag 2, whereas CmdReqEmbedInfo carries a list of the same type at
    /// the same tag.
    /// </summary>
    private EmbedGemInfo _embed_gem_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"embed_gem_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EmbedGemInfo embed_gem_info
    {
      get { return _embed_gem_info; }
      set { _embed_gem_info = value; }
    }
    /// <summary>
    /// Tag 3; a gem_saver_id of 0 is not sent, so 0 reads back the same as leaving the field unset.
    /// </summary>
    private int _gem_saver_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gem_saver_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gem_saver_id
    {
      get { return _gem_saver_id; }
      set { _gem_saver_id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspRemovedGemInfo")]
  public partial class CmdRspRemovedGemInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With five fields this is the widest message in the file: nested messages at tags 1, 2, 3 and
    /// 5 and one int at tag 4. Tag order follows declaration order here but does not depend on
    /// field type.
    /// </summary>
    public CmdRspRemovedGemInfo() {}
    
    private ArticleInfo _articleInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"articleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArticleInfo articleInfo
    {
      get { return _articleInfo; }
      set { _articleInfo = value; }
    }
    private GemOrMaterialInfo _gem_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gem_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GemOrMaterialInfo gem_info
    {
      get { return _gem_info; }
      set { _gem_info = value; }
    }
    /// <summary>
    /// Uses DBItemInfo, the same type that CmdReqDiscardInfo and CmdRspDiscardInfo carry as
    /// item_info, and is null when the sender left it out.
    /// </summary>
    private DBItemInfo _gem_saver_info;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gem_saver_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBItemInfo gem_saver_info
    {
      get { return _gem_saver_info; }
      set { _gem_saver_info = value; }
    }
    private int _cash;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    private HeroChangeInfo _hero_change_info;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqBreakItemInfo")]
  public partial class CmdReqBreakItemInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Single int at tag 1, so an instance with break_item_id 0 serializes to zero bytes, identical
    /// to a freshly constructed one.
    /// </summary>
    public CmdReqBreakItemInfo() {}
    
    private int _break_item_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"break_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int break_item_id
    {
      get { return _break_item_id; }
      set { _break_item_id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspBreakItemInfo")]
  public partial class CmdRspBreakItemInfo : global::ProtoBuf.IExtensible
  {
    public CmdRspBreakItemInfo() {}
    
    private int _break_item_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"break_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int break_item_id
    {
      get { return _break_item_id; }
      set { _break_item_id = value; }
    }
    /// <summary>
    /// Repeated ForgeItemInfo at tag 2, readonly and appended to on read as in CmdReqEmbedInfo. An
    /// empty list means either that no items were sent or that tag 2 was absent, and the two cases
    /// cannot be told apart.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ForgeItemInfo> _item_info = new global::System.Collections.Generic.List<ForgeItemInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ForgeItemInfo> item_info
    {
      get { return _item_info; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetForgeInfo")]
  public partial class CmdReqGetForgeInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Wraps a single int at tag 1; with the value 0 the message is empty on the wire.
    /// </summary>
    public CmdReqGetForgeInfo() {}
    
    private int _get_forge_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"get_forge_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int get_forge_info {
      get { return _get_forge_info; }
      set { _get_forge_info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspGetForgeInfo")]
  public partial class CmdRspGetForgeInfo : global::ProtoBuf.IExtensible {
    public CmdRspGetForgeInfo() {}
    
    /// <summary>
    /// Nested ForgeInfo at tag 1 with a null default; a response that leaves it null encodes as an
    /// empty message, and a reader gets null back.
    /// </summary>
    private ForgeInfo _forge_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"forge_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ForgeInfo forge_info {
      get { return _forge_info; }
      set { _forge_info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
