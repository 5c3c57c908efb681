/*
 * Defines protobuf-net message contracts that only hold data: each class pairs private backing
 * fields with public properties tagged by ProtoMember numbers, and a protobuf serializer turns
 * instances into bytes and back. No class calls another. Their link is that several of them embed
 * the same nested message types, such as HeroChangeInfo, SourceChangeInfo, DBHeroInfo and
 * DBHeroCount, as optional sub-messages. On decode, protobuf-net builds each object through its
 * public parameterless constructor, so field initializers run first and any tag missing from the
 * bytes keeps that initial value. Tags a class does not declare are held in its extension object,
 * so a read-then-write pass keeps them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
    /// <summary>
    /// Carries two strings at tags 1 and 2 and three ints at tags 3 to 5. protobuf-net writes
    /// members in tag order, so the wire order follows these numbers and not the order in which the
    /// backing fields are declared below.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmdRspChangeUnionName")]
  public class CmdRspChangeUnionName : global::ProtoBuf.IExtensible
  {
    

    /// <summary>
    /// All three ints start at 0, which matches their DefaultValue attributes. protobuf-net then
    /// skips them when writing, and a reader cannot tell an explicit 0 from an absent tag.
    /// </summary>
    private int _item_id;
    private int _item_num;
    private int _cash;
    /// <summary>
    /// The string.Empty initializer matches DefaultValueAttribute(""). An instance whose tag was
    /// absent in the input therefore returns "" rather than null, and an empty value is not written
    /// at all.
    /// </summary>
    private string _name = string.Empty;
    private string _nick = string.Empty;
    /// <summary>
    /// Starts as null. The GetExtensionObject method below creates it only when asked with
    /// createIfMissing true, and protobuf-net stores tags it does not recognise there so that they
    /// can be written out again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net needs this public parameterless constructor to create the object before it
    /// fills in the decoded members.
    /// </summary>
    public CmdRspChangeUnionName() {}
      
    /// <summary>
    /// Tag 1 with the length-delimited wire type gives the key byte 0x0A. For example, a name of
    /// "Ab" is written as 0A 02 41 42: the key, then the length 2, then the UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string name
    {
      get { return _name; }
      // Assigning null replaces the empty-string initial value, and the getter then returns null.
      // Code that reads this property cannot rely on it being non-null after a caller has set it.
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string nick
    {
      get { return _nick; }
      set { _nick = value; }
    }
    /// <summary>
    /// TwosComplement is the plain varint form. For example, item_id = 300 is written as key 0x18
    /// (3 &lt;&lt; 3 | 0) followed by AC 02, the low seven bits with the continuation bit set and
    /// then the remaining bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int item_num
    {
      get { return _item_num; }
      set { _item_num = value; }
    }
    /// <summary>
    /// Under TwosComplement, a negative value is sign-extended to 64 bits. So cash = -1 takes ten
    /// varint bytes after its key byte, while small positive values take one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    #region IExtensible
    /// <summary>
    /// Explicit interface implementation, so this method is reachable only through an IExtensible
    /// reference. The field is passed by ref so the helper can store a newly created extension in
    /// it; with createIfMissing false and nothing stored yet, the result is null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// Shares tags 1 and 2 (name and nick) with CmdRspChangeUnionName, and both use an int at tag
    /// 3. Bytes written by either class therefore decode into the other with name and nick intact,
    /// and tag 3 lands in whichever int this class declares there.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspNoticeChangeUnionName")]
  public class CmdRspNoticeChangeUnionName : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declared first but tagged 3, so it is written after both strings. A value of 0 is omitted
    /// from the output.
    /// </summary>
    private int _union_id;
    private string _name = string.Empty;
    private string _nick = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Used by protobuf-net to create instances during deserialization; both strings already hold
    /// "" before any tag is read.
    /// </summary>
    public CmdRspNoticeChangeUnionName() {}

    /// <summary>
    /// Same tag number and wire type as name in CmdRspChangeUnionName.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string nick
    {
      get { return _nick; }
      set { _nick = value; }
    }
    /// <summary>
    /// A fourth or fifth tag from CmdRspChangeUnionName has no member here. protobuf-net skips such
    /// tags into the extension object instead of failing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int union_id
    {
      get { return _union_id; }
      set { _union_id = value; }
    }
    #region IExtensible
    /// <summary>
    /// Same lazy extension pattern as the other contracts in this file: nothing is allocated unless
    /// unknown tags arrive or a caller passes true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// The string is tagged 1 and the int is tagged 2 here. That is the reverse of
    /// CmdRspNoticeHeroNameChange, where user is tag 1 and new_name is tag 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdReqChangeHeroName")]
  public class CmdReqChangeHeroName : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Defaults to 0, which is never put on the wire. A message with only new_name set encodes as a
    /// single tag-1 string record.
    /// </summary>
    private int _user;
    private string _new_name = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;
    public CmdReqChangeHeroName() {}

      /// <summary>
      /// If new_name is "" and user is 0, the whole message serializes to zero bytes, and decoding
      /// zero bytes gives back exactly that state.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string new_name
    {
      get { return _new_name; }
      set { _new_name = value; }
    }
    /// <summary>
    /// The varint key for tag 2 is 0x10. user = 7 is therefore written as 10 07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }

    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// Holds four ints and one string. The string comes last in tag order (tag 5) even though its
    /// backing field is declared among the others.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdRspNoticeHeroNameChange")]
  public class CmdRspNoticeHeroNameChange : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Tag 1, key byte 0x08. These ints start at 0 and are left out when still 0.
    /// </summary>
    private int _user;
    private int _item_id;
    private int _item_num;
    private int _cash;
    /// <summary>
    /// Initialized to "" to match its DefaultValue, so an absent tag 5 decodes to an empty string,
    /// not null.
    /// </summary>
    private string _new_name = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Parameterless constructor required for protobuf-net to create the object when it reads the
    /// message.
    /// </summary>
    public CmdRspNoticeHeroNameChange() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int item_num
    {
      get { return _item_num; }
      set { _item_num = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    /// <summary>
    /// Placed after the three ints at tag 5. Its key byte is 0x2A (5 &lt;&lt; 3 | 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"new_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string new_name
    {
      get { return _new_name; }
      set { _new_name = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  /// <summary>
  /// Two int members only. With pos = 2 and article_inst = 9, the encoding is 08 02 10 09.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdReqEquit")]
  public class CmdReqEquit : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// A negative value here would cost ten bytes on the wire, because TwosComplement does not
    /// zig-zag encode.
    /// </summary>
    private int _pos;
    private int _article_inst;
    private global::ProtoBuf.IExtension extensionObject;
      /// <summary>
      /// Public so that protobuf-net can create the instance before it assigns the decoded members.
      /// </summary>
      public CmdReqEquit() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// Tag 2 is encoded as a varint, so values up to 127 take one byte and larger ones take more.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"article_inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int article_inst
    {
      get { return _article_inst; }
      set { _article_inst = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// Every member is a nested message that starts as null. protobuf-net writes nothing for a null
    /// member, so a reader gets null back for each sub-message the sender did not fill, and callers
    /// must check for null before using their members.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdRspEquit")]
  public class CmdRspEquit : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// A nested message is written as a length-delimited record under tag 1. If tag 1 appears twice
    /// in the input, protobuf-net merges the second record into the object built from the first
    /// instead of replacing it.
    /// </summary>
    private DBHeroEquipItem _equit_info;
    private ArticleInfo _take_off_article;
    private HeroChangeInfo _hero_change_info;
    private SourceChangeInfo _source_change_info;
    private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The constructor leaves all four references null; nothing is created in advance.
        /// </summary>
        public CmdRspEquit() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equit_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public DBHeroEquipItem equit_info
    {
      get { return _equit_info; }
      set { _equit_info = value; }
    }
    /// <summary>
    /// Same ArticleInfo record under tag 2. It is omitted entirely while the property is null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"take_off_article", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ArticleInfo take_off_article
    {
      get { return _take_off_article; }
      set { _take_off_article = value; }
    }
    /// <summary>
    /// The HeroChangeInfo type is also used by several other contracts here, but at different tag
    /// numbers: 3 here, 2 in CmdRspHeroCountChange and 1 in CmdRspHeroAttack.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }
    /// <summary>
    /// SourceChangeInfo sits at tag 4 here and at tag 3 in CmdRspHeroSkillLearn.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public SourceChangeInfo source_change_info
    {
      get { return _source_change_info; }
      set { _source_change_info = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// Pairs an int key with one nested HeroChangeInfo. If the nested member is null, only the int
    /// is written, and only when it is nonzero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdRspHeroCountChange")]
  public class CmdRspHeroCountChange : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Tag 1 varint. It is skipped at 0, like every int member in this file.
    /// </summary>
    private int _user;
    private HeroChangeInfo _hero_change_info;
    private global::ProtoBuf.IExtension extensionObject;
        public CmdRspHeroCountChange() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }
    /// <summary>
    /// Tag 2 is length-delimited for a sub-message, which gives the key byte 0x12.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// Holds a single nested Position. While pos is null, the message serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdReqHeroAttackBegin")]
  public class CmdReqHeroAttackBegin : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Stays null until it is assigned or read from the input.
    /// </summary>
    private Position _pos;
    private global::ProtoBuf.IExtension extensionObject;
        public CmdReqHeroAttackBegin() { }

    /// <summary>
    /// On decode, the Position object is created by protobuf-net and filled from the tag-1 record;
    /// an absent tag leaves this property null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public Position pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// Combines one optional nested message with a repeated list of AwardInfo entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdRspHeroAttack")]
  public class CmdRspHeroAttack : global::ProtoBuf.IExtensible
  {
    
    private HeroChangeInfo _hero_change_info;
    /// <summary>
    /// The list is created once by the initializer and can never be swapped out. A freshly decoded
    /// instance starts with it empty, and merging more input into an existing instance appends
    /// items rather than replacing them.
    /// </summary>
    private readonly List<AwardInfo> _award_info = new List<AwardInfo>();
    private global::ProtoBuf.IExtension extensionObject;
        public CmdRspHeroAttack() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }
    /// <summary>
    /// A repeated field, so it has no IsRequired or DefaultValue. Each AwardInfo is written as its
    /// own tag-2 record with key 0x12: three awards give three such records, and an empty list
    /// writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"award_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AwardInfo> award_info
    {
        // Getter only. protobuf-net fills the list through this getter, and callers change its
        // contents with Add or Clear on the returned object.
        get { return _award_info; }
    }

    #region IExtensible
    /// <summary>
    /// Unknown tags read into this message are kept in the extension object and are written back
    /// with the known ones.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// A single int at tag 1. When it is 0, the message encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdReqHeroInfo")]
  public class CmdReqHeroInfo : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Defaults to 0 and is omitted when unchanged.
    /// </summary>
    private int _user;
    private global::ProtoBuf.IExtension extensionObject;
        public CmdReqHeroInfo() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }

    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// The largest contract here, with sixteen members at tags 1 to 16. The backing fields are
    /// grouped by type, but the wire order follows the tags, with strings at 6, 9 and 12 between
    /// the ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdRspHeroInfo")]
  public class CmdRspHeroInfo : global::ProtoBuf.IExtensible
  {
    
    private int _user;
    /// <summary>
    /// The three nested message members start as null and are written only when they have been
    /// assigned.
    /// </summary>
    private DBHeroInfo _hero_info;
    private DBHeroCount _hero_count;
    private HeroChangeInfo _hero_change_info;
    /// <summary>
    /// This group of ints all default to 0 and are omitted from the output while they are 0.
    /// </summary>
    private int _union_id;    
    private int _vip_level;
    private int _vip_status;
    private int _user_union_level;
    private int _user_union_score;
    private int _title_id;
    private int _title_end_time;
    private int _score;
    private int _user_speak_num;
    /// <summary>
    /// The three strings start as "" to match their DefaultValue attributes, so absent tags leave
    /// them empty rather than null.
    /// </summary>
    private string _union_nick = string.Empty;
    private string _user_name = string.Empty;
    private string _notice = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;
        public CmdRspHeroInfo() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }
    /// <summary>
    /// Tag 2 is length-delimited, so the DBHeroInfo record is preceded by its byte length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public DBHeroInfo hero_info
    {
        get { return _hero_info; }
      set { _hero_info = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public DBHeroCount hero_count
    {
      get { return _hero_count; }
      set { _hero_count = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int union_id
    {
      get { return _union_id; }
      set { _union_id = value; }
    }
    /// <summary>
    /// Tag 6 holds a string, even though its backing field is declared after all the ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"union_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string union_nick
    {
      get { return _union_nick; }
      set { _union_nick = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"vip_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_status
    {
      get { return _vip_status; }
      set { _vip_status = value; }
    }
    /// <summary>
    /// Tag 9, key byte 0x4A. The value is omitted when empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string user_name
    {
      get { return _user_name; }
      set { _user_name = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"user_union_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user_union_level
    {
      get { return _user_union_level; }
      set { _user_union_level = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"user_union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user_union_score
    {
      get { return _user_union_score; }
      set { _user_union_score = value; }
    }
    /// <summary>
    /// Tag 12 string. An empty notice is not written, so the decoded value is "" as well.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int title_id
    {
      get { return _title_id; }
      set { _title_id = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"title_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int title_end_time
    {
      get { return _title_end_time; }
      set { _title_end_time = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// Tag 16 is the only member whose key needs two bytes: 16 &lt;&lt; 3 = 128 becomes the varint
    /// 80 01, while tags 1 to 15 fit in one key byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"user_speak_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user_speak_num
    {
      get { return _user_speak_num; }
      set { _user_speak_num = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// Request holding one int at tag 1. If it is 0, nothing is written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdReqHeroSKillLearn")]
  public class CmdReqHeroSKillLearn : global::ProtoBuf.IExtensible
  {

      
      /// <summary>
      /// Starts at 0, which is also the value a reader sees when tag 1 is absent.
      /// </summary>
      private int _id;
      private global::ProtoBuf.IExtension extensionObject;
      public CmdReqHeroSKillLearn() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

    /// <summary>
    /// The int id is at tag 2 here, but at tag 1 in CmdReqHeroSKillLearn, so bytes from one do not
    /// map member by member onto the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CmdRspHeroSkillLearn")]
  public class CmdRspHeroSkillLearn : global::ProtoBuf.IExtensible
  {

      /// <summary>
      /// Starts as null and is not written until it is assigned.
      /// </summary>
      private HeroChangeInfo _hero_change_info;
      private int _id;
      private SourceChangeInfo _source_change_info;
      private global::ProtoBuf.IExtension extensionObject;
      public CmdRspHeroSkillLearn() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }
    /// <summary>
    /// id = 1 encodes as 10 01: the key for tag 2 with the varint wire type, then the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Tag 3 sub-message. On decode it is created only if tag 3 is present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public SourceChangeInfo source_change_info
    {
      get { return _source_change_info; }
      set { _source_change_info = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

  /// <summary>
  /// Same single-int layout as CmdReqHeroInfo: user at tag 1 as a varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdReqHeroKill")]
  public class CmdReqHeroKill : global::ProtoBuf.IExtensible
  {

    
    private int _user;
    private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Parameterless constructor used by protobuf-net when it reads the message.
        /// </summary>
        public CmdReqHeroKill() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  #endregion
  }

    /// <summary>
    /// Five int members at tags 1 to 5. Any that are 0 are left out, so a message with only killer
    /// = 4 encodes as 08 04.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdRspNoticeHeroKill")]
  public class CmdRspNoticeHeroKill : global::ProtoBuf.IExtensible
  {
      
    private int _killer;
    private int _user;
    /// <summary>
    /// A plain int with no scaling in this class. Whatever number is set here is sent unchanged as
    /// a varint.
    /// </summary>
    private int _up_percent;
    private int _buff_end_time;
    private int _status_time;
    private global::ProtoBuf.IExtension extensionObject;
        public CmdRspNoticeHeroKill() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"killer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int killer
    {
      get { return _killer; }
      set { _killer = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user
    {
        get { return _user; }
      set { _user = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"up_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int up_percent
    {
      get { return _up_percent; }
      set { _up_percent = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buff_end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int buff_end_time
    {
      get { return _buff_end_time; }
      set { _buff_end_time = value; }
    }
    /// <summary>
    /// Tag 5 key byte 0x28. Omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int status_time
    {
      get { return _status_time; }
      set { _status_time = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  #endregion
  }

    /// <summary>
    /// One int at tag 1, the same layout as CmdReqHeroKill. The two messages are told apart only by
    /// their contract type, not by anything in their bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdReqHeroRealease")]
  public class CmdReqHeroRealease : global::ProtoBuf.IExtensible
  {

    private int _user;
    private global::ProtoBuf.IExtension extensionObject;
        public CmdReqHeroRealease() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  #endregion
  }

    /// <summary>
    /// Two ints at tags 1 and 2. Both zero gives an empty encoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdRspNoticeHeroRealease")]
  public class CmdRspNoticeHeroRealease : global::ProtoBuf.IExtensible
  {
      /// <summary>
      /// Tag 1 varint, so small positive values take one byte after the key.
      /// </summary>
      private int _realeaser;
      private int _user;
      private global::ProtoBuf.IExtension extensionObject;
      public CmdRspNoticeHeroRealease() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"realeaser", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int realeaser
    {
      get { return _realeaser; }
      set { _realeaser = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  #endregion
  }

    /// <summary>
    /// Single int at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdReqHeroReborn")]
  public class CmdReqHeroReborn : global::ProtoBuf.IExtensible
  {
    
    private int _cash;
    private global::ProtoBuf.IExtension extensionObject;
        public CmdReqHeroReborn() { }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cash
    {
      // A negative amount would still round-trip, but it takes ten bytes because of the
      // TwosComplement format.
      get { return _cash; }
      set { _cash = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  #endregion
  }

    /// <summary>
    /// Reuses DBHeroInfo, DBHeroCount and HeroChangeInfo, but at tags 1 to 3, one lower than in
    /// CmdRspHeroInfo, where they sit at 2 to 4. The two contracts cannot decode each other's
    /// nested members.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdRspHeroReborn")]
  public class CmdRspHeroReborn : global::ProtoBuf.IExtensible
  {
    
    private DBHeroInfo _hero_info;
    private DBHeroCount _hero_count;
    private HeroChangeInfo _hero_change_info;
    /// <summary>
    /// The only int member here, at tag 4 after the three sub-messages.
    /// </summary>
    private int _cash;
    private global::ProtoBuf.IExtension extensionObject;
    public CmdRspHeroReborn() { }

    /// <summary>
    /// Tag 1 length-delimited sub-message. It stays null unless it is present in the input or
    /// assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public DBHeroInfo hero_info
    {
      get { return _hero_info; }
      set { _hero_info = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public DBHeroCount hero_count
    {
      get { return _hero_count; }
      set { _hero_count = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public HeroChangeInfo hero_change_info
    {
      get { return _hero_change_info; }
      set { _hero_change_info = value; }
    }
    /// <summary>
    /// Key byte 0x20 for tag 4 varint. Omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    #region IExtensible
    /// <summary>
    /// Same lazy extension handling as the other contracts: an instance that receives no unknown
    /// tags never allocates an extension object.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
}
