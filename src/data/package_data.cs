/*
 * Defines protobuf-net message contracts that pass requests and replies between two peers as plain
 * property bags with no behaviour of their own. Each class maps its properties to numbered
 * protobuf fields through ProtoMember, and the serializer reads and writes by tag number, so the
 * tag numbers and DataFormat values set the wire layout, not the property names or their order.
 * Scalar fields are optional and are left out when they hold their DefaultValue. Repeated fields
 * are read-only lists filled in place. Every class keeps an extension object, so fields it does
 * not declare survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace data
{
  /// <summary>
  /// With target null and targe_user 0, both fields are skipped and the encoded message is zero
  /// bytes long.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqNuclearAlunch")]
  public class CmdReqNuclearAlunch : IExtensible
  {
    /// <summary>
    /// Starts null, and a null target is not written, so a receiver that gets no field 1 keeps its
    /// own null.
    /// </summary>
    private Position _target = null;
    /// <summary>
    /// DataFormat.Default on a class type encodes the Position as a length-prefixed sub-message;
    /// the key byte for field 1 with that wire type is (1 &lt;&lt; 3) | 2 = 0x0A.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Position target
    {
      get { return _target; }
      set { _target = value; }
    }
    private int _targe_user;
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 300 becomes 0xAC 0x02 after key 0x10, while
    /// any negative value is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"targe_user", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int targe_user
    {
      get { return _targe_user; }
      set { _targe_user = value; }
    }
    /// <summary>
    /// Holds any fields the serializer meets while decoding that this class does not declare, so
    /// they are written back on re-encode; it stays null until something asks for it.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member called by the serializer; with createIfMissing false it may
    /// return null, and with true the helper creates the store and assigns it back through the ref.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares the same two tags, wire types and defaults as CmdReqNuclearAlunch, so bytes encoded
  /// from either class decode into the other field for field.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdRspNuclearAlunch")]
  public class CmdRspNuclearAlunch : IExtensible
  {
    private Position _target = null;
    [ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Position target
    {
      get { return _target; }
      set { _target = value; }
    }
    private int _targe_user;
    [ProtoMember(2, IsRequired = false, Name=@"targe_user", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int targe_user
    {
      get { return _targe_user; }
      set { _targe_user = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a single int at tag 1; when k is 0 the encoded message is empty.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqGetCenterData")]
  public class CmdReqGetCenterData : IExtensible
  {
    private int _k;
    [ProtoMember(1, IsRequired = false, Name=@"k", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int k
    {
      get { return _k; }
      set { _k = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The reply holds one CenterData sub-message; if center_data is left null the encoded reply is
  /// empty and the receiver reads null.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdRspGetCenterData")]
  public class CmdRspGetCenterData : IExtensible
  {
    private CenterData _center_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"center_data", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CenterData center_data
    {
      get { return _center_data; }
      set { _center_data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// revert is optional, so a sender that sets it to 0 and one that leaves it unset produce
  /// identical bytes.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqGetBossUserData")]
  public class CmdReqGetBossUserData : IExtensible
  {
    private int _revert;
    [ProtoMember(1, IsRequired = false, Name=@"revert", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int revert
    {
      get { return _revert; }
      set { _revert = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a single BossUserData sub-message at tag 1, which stays null when absent.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdRspGetBossUserData")]
  public class CmdRspGetBossUserData : IExtensible
  {
    private BossUserData _boss_user_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"boss_user_data", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public BossUserData boss_user_data
    {
      get { return _boss_user_data; }
      set { _boss_user_data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Four optional ints sit at tags 1 to 4; any of them equal to 0 is left out, so a handler must
  /// treat 0 and missing as the same.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqAppointed")]
  public class CmdReqAppointed : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _own;
    [ProtoMember(2, IsRequired = false, Name=@"own", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int own
    {
      get { return _own; }
      set { _own = value; }
    }
    private int _title_id;
    [ProtoMember(3, IsRequired = false, Name=@"title_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int title_id
    {
      get { return _title_id; }
      set { _title_id = value; }
    }
    private int _k;
    [ProtoMember(4, IsRequired = false, Name=@"k", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int k
    {
      get { return _k; }
      set { _k = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags 1 to 3 match CmdReqAppointed in name and type, but tag 4 is kick here where the request
  /// has k, and tag 5 is new, so decoding a request's bytes with this class puts k's value into
  /// kick.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdRspNoticeAppointed")]
  public class CmdRspNoticeAppointed : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _own;
    [ProtoMember(2, IsRequired = false, Name=@"own", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int own
    {
      get { return _own; }
      set { _own = value; }
    }
    private int _title_id;
    [ProtoMember(3, IsRequired = false, Name=@"title_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int title_id
    {
      get { return _title_id; }
      set { _title_id = value; }
    }
    private int _kick;
    [ProtoMember(4, IsRequired = false, Name=@"kick", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int kick
    {
      get { return _kick; }
      set { _kick = value; }
    }
    /// <summary>
    /// end_time is a 32-bit int like the other fields, with no unit given in the code, and a
    /// negative value costs ten bytes on the wire.
    /// </summary>
    private int _end_time;
    [ProtoMember(5, IsRequired = false, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tag 1 is the only field, so a user of 0 produces an empty request.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqGetUnionPos")]
  public class CmdReqGetUnionPos : IExtensible
  {
    private int _user;
    [ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The reply keeps user at tag 1, as in the request, and adds pos at tag 2, so request bytes
  /// decode into this class with pos left null.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdRspGetUnionPos")]
  public class CmdRspGetUnionPos : IExtensible
  {
    private int _user;
    [ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int user
    {
      get { return _user; }
      set { _user = value; }
    }
    /// <summary>
    /// pos is null until set, and a reply without tag 2 leaves it null, so readers must check it
    /// before use.
    /// </summary>
    private Position _pos = null;
    [ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Position pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// type is the only field; a value of 0 yields an empty message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqSuperUse")]
  public class CmdReqSuperUse : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Returns a DBSuperWeaponInfo sub-message at tag 1, which is null when the sender did not
  /// include it.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdRspSuperUse")]
  public class CmdRspSuperUse : IExtensible
  {
    private DBSuperWeaponInfo _weapon_info = null;
    [ProtoMember(1, IsRequired = false, Name=@"weapon_info", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public DBSuperWeaponInfo weapon_info
    {
      get { return _weapon_info; }
      set { _weapon_info = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a single EnergyCircle sub-message; a null circle yields an empty message.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdRspNoticeEneryCircleChange")]
  public class CmdRspNoticeEneryCircleChange : IExtensible
  {
    private EnergyCircle _energy_circle = null;
    [ProtoMember(1, IsRequired = false, Name=@"energy_circle", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public EnergyCircle energy_circle
    {
      get { return _energy_circle; }
      set { _energy_circle = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// type, begin and end sit at tags 1 to 3 here, while CmdRspGetMailSimpleInfo carries fields of
  /// those names at tags 2, 4 and 5, so the two layouts are not interchangeable on the wire.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqGetMailSimpleInfo")]
  public class CmdReqGetMailSimpleInfo : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// begin and end are independent ints; nothing in this class checks that begin is not greater
    /// than end or that either is non-negative.
    /// </summary>
    private int _begin;
    [ProtoMember(2, IsRequired = false, Name=@"begin", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int begin
    {
      get { return _begin; }
      set { _begin = value; }
    }
    private int _end;
    [ProtoMember(3, IsRequired = false, Name=@"end", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int end
    {
      get { return _end; }
      set { _end = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"CmdRspGetMailSimpleInfo")]
  public class CmdRspGetMailSimpleInfo : IExtensible
  {
    /// <summary>
    /// Readonly and created once, so the list is never null; decoding adds each received MailInfo
    /// to it instead of replacing it, so merging into an existing instance appends to what it
    /// already holds.
    /// </summary>
    private readonly List<MailInfo> _maileInfo_list = new List<MailInfo>();
    /// <summary>
    /// No IsRequired or DefaultValue applies to a repeated field: each element is written with its
    /// own key 0x0A, and an empty list writes nothing.
    /// </summary>
    [ProtoMember(1, Name=@"maileInfo_list", DataFormat = DataFormat.Default)]
    public List<MailInfo> maileInfo_list
    {
      get { return _maileInfo_list; }
    }
  
    private int _type;
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// having_num sits at tag 3, between type and begin; no code here ties its value to the Count
    /// of maileInfo_list.
    /// </summary>
    private int _having_num;
    [ProtoMember(3, IsRequired = false, Name=@"having_num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int having_num
    {
      get { return _having_num; }
      set { _having_num = value; }
    }
    private int _begin;
    [ProtoMember(4, IsRequired = false, Name=@"begin", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int begin
    {
      get { return _begin; }
      set { _begin = value; }
    }
    private int _end;
    [ProtoMember(5, IsRequired = false, Name=@"end", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int end
    {
      get { return _end; }
      set { _end = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"CmdReqSendMail")]
  public class CmdReqSendMail : IExtensible
  {
    /// <summary>
    /// to_uin and from_uin are plain ints at tags 1 and 2 and are left out when 0.
    /// </summary>
    private int _to_uin;
    [ProtoMember(1, IsRequired = false, Name=@"to_uin", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int to_uin
    {
      get { return _to_uin; }
      set { _to_uin = value; }
    }
    private int _from_uin;
    [ProtoMember(2, IsRequired = false, Name=@"from_uin", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int from_uin
    {
      get { return _from_uin; }
      set { _from_uin = value; }
    }
    /// <summary>
    /// Initialised to string.Empty with a DefaultValue of "", so empty content is not written, and
    /// a receiver that gets no field 3 keeps string.Empty instead of null.
    /// </summary>
    private string _content = string.Empty;
    /// <summary>
    /// DataFormat.Default for a string means UTF-8 bytes behind a length prefix, so three ASCII
    /// letters take one key byte, one length byte and three data bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private string _title = string.Empty;
    [ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private int _type;
    [ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Repeated BookmarkInfo sub-messages at tag 6; with no setter, callers fill the list with Add.
    /// </summary>
    private readonly List<BookmarkInfo> _bookmark_info = new List<BookmarkInfo>();
    [ProtoMember(6, Name=@"bookmark_info", DataFormat = DataFormat.Default)]
    public List<BookmarkInfo> bookmark_info
    {
      get { return _bookmark_info; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The reply echoes to_uin, from_uin and type but at tags 1 to 3 instead of the request's tags 1,
  /// 2 and 5, and has no content, title or bookmark_info.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdRspSendMail")]
  public class CmdRspSendMail : IExtensible
  {
    private int _to_uin;
    [ProtoMember(1, IsRequired = false, Name=@"to_uin", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int to_uin
    {
      get { return _to_uin; }
      set { _to_uin = value; }
    }
    private int _from_uin;
    [ProtoMember(2, IsRequired = false, Name=@"from_uin", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int from_uin
    {
      get { return _from_uin; }
      set { _from_uin = value; }
    }
    private int _type;
    [ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// CmdRspGetMailDesc keeps index and type at the same tags 1 and 2 and adds desc at tag 3, so
  /// request bytes decode into it with desc null.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqGetMailDesc")]
  public class CmdReqGetMailDesc : IExtensible
  {
    private int _index;
    [ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private int _type;
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"CmdRspGetMailDesc")]
  public class CmdRspGetMailDesc : IExtensible
  {
    private int _index;
    [ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private int _type;
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// desc stays null when the sender leaves it unset.
    /// </summary>
    private MailDesc _desc = null;
    [ProtoMember(3, IsRequired = false, Name=@"desc", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public MailDesc desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tag 3 is unread_num here but having_num in CmdRspDelMail, so the same int slot is read under a
  /// different name by each class.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqDelMail")]
  public class CmdReqDelMail : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// A repeated int without IsPacked, so each entry is written as its own key 0x10 plus a varint:
    /// indices 3 and 7 take the four bytes 0x10 0x03 0x10 0x07, and duplicate values are kept and
    /// sent twice.
    /// </summary>
    private readonly List<int> _index = new List<int>();
    [ProtoMember(2, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public List<int> index
    {
      get { return _index; }
    }
  
    private int _unread_num;
    [ProtoMember(3, IsRequired = false, Name=@"unread_num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int unread_num
    {
      get { return _unread_num; }
      set { _unread_num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"CmdRspDelMail")]
  public class CmdRspDelMail : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Uses the same unpacked repeated-int layout as the request's index list, so each class
    /// decodes the other's field 2 unchanged.
    /// </summary>
    private readonly List<int> _index = new List<int>();
    [ProtoMember(2, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public List<int> index
    {
      get { return _index; }
    }
  
    private int _having_num;
    [ProtoMember(3, IsRequired = false, Name=@"having_num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int having_num
    {
      get { return _having_num; }
      set { _having_num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// CmdReqSaveMail and CmdRspSaveMail share tags 1 and 2 with the same types and defaults, so
  /// equal values encode to identical bytes.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqSaveMail")]
  public class CmdReqSaveMail : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _index;
    [ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"CmdRspSaveMail")]
  public class CmdRspSaveMail : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _index;
    [ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a whole DBMail sub-message at tag 1, not the MailInfo type used by the list reply.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdRspNoticeMailChange")]
  public class CmdRspNoticeMailChange : IExtensible
  {
    private DBMail _mail_info = null;
    [ProtoMember(1, IsRequired = false, Name=@"mail_info", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public DBMail mail_info
    {
      get { return _mail_info; }
      set { _mail_info = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Matches tags 1 and 2 of CmdReqDelMail, type plus an unpacked index list, so its bytes decode
  /// into that class with unread_num left 0.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CmdReqMarkMail")]
  public class CmdReqMarkMail : IExtensible
  {
    private int _type;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Starts empty, and an empty index list writes no field 2 at all.
    /// </summary>
    private readonly List<int> _index = new List<int>();
    [ProtoMember(2, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public List<int> index
    {
      get { return _index; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
