/*
 * One record is held as a flat protobuf-net message of ints, uints, ulongs, strings, two repeated
 * lists and one nested Position, using every tag from 1 to 36 exactly once. Tags 10, 11 and 12 are
 * declared after tag 36, but on the wire the tag identifies each value, so declaration order does
 * not matter. Scalars equal to their declared default, empty lists and a null position are all
 * omitted, so a freshly constructed instance serializes to zero bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
	[Serializable, ProtoContract(Name=@"DBBaseInfo")]
	public class DBBaseInfo : IExtensible
	{
		
		/// <summary>
		/// This is a signed int written as a plain varint. A 0 is skipped, and a negative value
		/// such as -1 is sign-extended to ten bytes.
		/// </summary>
		private int _uin = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = DataFormat.TwosComplement)]
		public int uin
		{
			get { return _uin; }
			set { _uin = value; }
		}
		
		/// <summary>
		/// An empty string equals the declared default, so it is not written and reads back as ""
		/// from this initializer. Non-empty text is written as length-prefixed UTF-8 bytes.
		/// </summary>
		private string _user_name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
		}
		
		private int _level = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		/// <summary>
		/// source1 to source5 (tags 4 to 8) are ulong varints: values up to 127 take one byte, 300
		/// takes two, and the maximum ulong takes ten.
		/// </summary>
		private ulong _source1 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(4, IsRequired = false, Name=@"source1", DataFormat = DataFormat.TwosComplement)]
		public ulong source1
		{
			get { return _source1; }
			set { _source1 = value; }
		}
		
		private ulong _source2 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(5, IsRequired = false, Name=@"source2", DataFormat = DataFormat.TwosComplement)]
		public ulong source2
		{
			get { return _source2; }
			set { _source2 = value; }
		}
		
		private ulong _source3 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(6, IsRequired = false, Name=@"source3", DataFormat = DataFormat.TwosComplement)]
		public ulong source3
		{
			get { return _source3; }
			set { _source3 = value; }
		}
		
		private ulong _source4 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(7, IsRequired = false, Name=@"source4", DataFormat = DataFormat.TwosComplement)]
		public ulong source4
		{
			get { return _source4; }
			set { _source4 = value; }
		}
		
		private ulong _source5 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(8, IsRequired = false, Name=@"source5", DataFormat = DataFormat.TwosComplement)]
		public ulong source5
		{
			get { return _source5; }
			set { _source5 = value; }
		}
		
		/// <summary>
		/// Tag 9 is followed in this class by tag 13, because tags 10 to 12 are declared at the
		/// bottom after ab_flag.
		/// </summary>
		private int _cash = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name=@"cash", DataFormat = DataFormat.TwosComplement)]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		
		/// <summary>
		/// The five charge-time fields use tags 13 to 17 and are uint, so as varints they take at
		/// most five bytes. For example, 300 is written as two bytes, and 0 is not written at all.
		/// </summary>
		private uint _source1_charge_time = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(13, IsRequired = false, Name=@"source1_charge_time", DataFormat = DataFormat.TwosComplement)]
		public uint source1_charge_time
		{
			get { return _source1_charge_time; }
			set { _source1_charge_time = value; }
		}
		
		private uint _source2_charge_time = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(14, IsRequired = false, Name=@"source2_charge_time", DataFormat = DataFormat.TwosComplement)]
		public uint source2_charge_time
		{
			get { return _source2_charge_time; }
			set { _source2_charge_time = value; }
		}
		
		private uint _source3_charge_time = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(15, IsRequired = false, Name=@"source3_charge_time", DataFormat = DataFormat.TwosComplement)]
		public uint source3_charge_time
		{
			get { return _source3_charge_time; }
			set { _source3_charge_time = value; }
		}
		
		private uint _source4_charge_time = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(16, IsRequired = false, Name=@"source4_charge_time", DataFormat = DataFormat.TwosComplement)]
		public uint source4_charge_time
		{
			get { return _source4_charge_time; }
			set { _source4_charge_time = value; }
		}
		
		private uint _source5_charge_time = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(17, IsRequired = false, Name=@"source5_charge_time", DataFormat = DataFormat.TwosComplement)]
		public uint source5_charge_time
		{
			get { return _source5_charge_time; }
			set { _source5_charge_time = value; }
		}
		
		/// <summary>
		/// city_name, notice, device_id and language (tags 18, 19, 28 and 31) share the "" default,
		/// so only non-empty text reaches the wire.
		/// </summary>
		private string _city_name = "";
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"city_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string city_name
		{
			get { return _city_name; }
			set { _city_name = value; }
		}
		
		private string _notice = "";
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		
		/// <summary>
		/// Tags 20 to 23 are four independent ints. Nothing in this class ties a title id to its
		/// end time, so code that sets one must set the other itself.
		/// </summary>
		private int _title_id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(20, IsRequired = false, Name=@"title_id", DataFormat = DataFormat.TwosComplement)]
		public int title_id
		{
			get { return _title_id; }
			set { _title_id = value; }
		}
		
		private int _title_end_time = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(21, IsRequired = false, Name=@"title_end_time", DataFormat = DataFormat.TwosComplement)]
		public int title_end_time
		{
			get { return _title_end_time; }
			set { _title_end_time = value; }
		}
		
		private int _boss_title_id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(22, IsRequired = false, Name=@"boss_title_id", DataFormat = DataFormat.TwosComplement)]
		public int boss_title_id
		{
			get { return _boss_title_id; }
			set { _boss_title_id = value; }
		}
		
		private int _boss_title_end_time = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(23, IsRequired = false, Name=@"boss_title_end_time", DataFormat = DataFormat.TwosComplement)]
		public int boss_title_end_time
		{
			get { return _boss_title_end_time; }
			set { _boss_title_end_time = value; }
		}
		
		/// <summary>
		/// Tags 24 and 25 are separate counters. Each is omitted at 0 and reads back as 0 when
		/// absent.
		/// </summary>
		private int _speak_num = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(24, IsRequired = false, Name=@"speak_num", DataFormat = DataFormat.TwosComplement)]
		public int speak_num
		{
			get { return _speak_num; }
			set { _speak_num = value; }
		}
		
		private int _unread_speak_num = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(25, IsRequired = false, Name=@"unread_speak_num", DataFormat = DataFormat.TwosComplement)]
		public int unread_speak_num
		{
			get { return _unread_speak_num; }
			set { _unread_speak_num = value; }
		}
		
		private int _user_pic = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(26, IsRequired = false, Name=@"user_pic", DataFormat = DataFormat.TwosComplement)]
		public int user_pic
		{
			get { return _user_pic; }
			set { _user_pic = value; }
		}
		
		/// <summary>
		/// Tag 27 is an unsigned varint. It is omitted at 0, so a record that has never had this
		/// set and one explicitly set to 0 look the same after a round trip.
		/// </summary>
		private uint _last_login_time = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(27, IsRequired = false, Name=@"last_login_time", DataFormat = DataFormat.TwosComplement)]
		public uint last_login_time
		{
			get { return _last_login_time; }
			set { _last_login_time = value; }
		}
		
		private string _device_id = "";
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"device_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string device_id
		{
			get { return _device_id; }
			set { _device_id = value; }
		}
		
		private int _device_type = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(29, IsRequired = false, Name=@"device_type", DataFormat = DataFormat.TwosComplement)]
		public int device_type
		{
			get { return _device_type; }
			set { _device_type = value; }
		}
		
		/// <summary>
		/// This single int under tag 30 is separate from step_list under tag 35. Writing one does
		/// not touch the other.
		/// </summary>
		private int _step = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(30, IsRequired = false, Name=@"step", DataFormat = DataFormat.TwosComplement)]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}
		
		private string _language = "";
		[global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string language
		{
			get { return _language; }
			set { _language = value; }
		}
		
		/// <summary>
		/// Tags 32 to 34 are plain ints with the 0 default, written only when non-zero.
		/// </summary>
		private int _login_day = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(32, IsRequired = false, Name=@"login_day", DataFormat = DataFormat.TwosComplement)]
		public int login_day
		{
			get { return _login_day; }
			set { _login_day = value; }
		}
		
		private int _login_gift_flag = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(33, IsRequired = false, Name=@"login_gift_flag", DataFormat = DataFormat.TwosComplement)]
		public int login_gift_flag
		{
			get { return _login_gift_flag; }
			set { _login_gift_flag = value; }
		}
		
		private int _union_join_flag = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(34, IsRequired = false, Name=@"union_join_flag", DataFormat = DataFormat.TwosComplement)]
		public int union_join_flag
		{
			get { return _union_join_flag; }
			set { _union_join_flag = value; }
		}
		
		/// <summary>
		/// This read-only list uses tag 35. It is not packed, so each int gets its own key and a
		/// negative entry costs ten bytes for its value. Deserializing into an existing instance
		/// appends to the entries already here.
		/// </summary>
		private readonly List<int> _step_list = new List<int>();
		[ProtoMember(35, Name=@"step_list", DataFormat = DataFormat.TwosComplement)]
		public List<int> step_list
		{
			get { return _step_list; }
		}

		/// <summary>
		/// Tag 36 is the highest tag in this message. The three members below fill the gap at tags
		/// 10 to 12.
		/// </summary>
		private int _ab_flag = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(36, IsRequired = false, Name=@"ab_flag", DataFormat = DataFormat.TwosComplement)]
		public int ab_flag
		{
			get { return _ab_flag; }
			set { _ab_flag = value; }
		}

		/// <summary>
		/// Each CityStatus element is written as its own length-delimited sub-message under tag 11.
		/// The list itself is never null and is only added to on read.
		/// </summary>
		private readonly List<CityStatus> _city_status = new List<CityStatus>();
		[global::ProtoBuf.ProtoMember(11, Name=@"city_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CityStatus> city_status
		{
			get { return _city_status; }
		}
		/// <summary>
		/// Tag 10 holds a nested message. Null is not written, and an absent tag leaves this null,
		/// so readers must check it.
		/// </summary>
		private Position _city_position = null;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"city_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public Position city_position
		{
			get { return _city_position; }
			set { _city_position = value; }
		}
		
		/// <summary>
		/// Tag 12 is a plain int, omitted when 0.
		/// </summary>
		private int _base_k = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(12, IsRequired = false, Name=@"base_k", DataFormat = DataFormat.TwosComplement)]
		public int base_k
		{
			get { return _base_k; }
			set { _base_k = value; }
		}
		
		/// <summary>
		/// Extensible.GetExtensionObject fills this lazily when the reader meets a tag that no
		/// member claims, such as a tag 37. That data is then written out again on the next
		/// serialization.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
