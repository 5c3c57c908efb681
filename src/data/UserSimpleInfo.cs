/*
 * Describes a player with seventeen optional protobuf fields under tags 1 to 17: four strings and
 * the rest ints. Every field starts empty or at zero, and protobuf-net skips writing a field that
 * equals that start value, so a sender fills in only what it has and the reader sees empty or zero
 * for the rest. Because nothing separates unset from zero, a score or rank of 0 looks the same as
 * an absent one.
 */
namespace data
{
	/// <summary>
	/// The simple record of a player shown in lists and details.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserSimpleInfo")]
	public class UserSimpleInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A null name is written as absent and reads back as an empty string on the other side.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		private int _user_pic = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int user_pic
		{
			get { return _user_pic; }
			set { _user_pic = value; }
		}
		
		/// <summary>
		/// uin is a signed int here as in HeroShowInfo, so both can carry the same value without a
		/// cast.
		/// </summary>
		private int _uin = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uin
		{
			get { return _uin; }
			set { _uin = value; }
		}
		
		private string _notice = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		
		/// <summary>
		/// score, kill and rank share the same encoding: a negative value costs ten bytes as a
		/// TwosComplement varint, and zero costs nothing because it is not written.
		/// </summary>
		private int _score = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		
		private int _kill = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int kill
		{
			get { return _kill; }
			set { _kill = value; }
		}
		
		/// <summary>
		/// A union_id of 0 is left out of the message and reads back as 0, so 0 cannot be told
		/// apart from a field that was never set.
		/// </summary>
		private int _union_id = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int union_id
		{
			get { return _union_id; }
			set { _union_id = value; }
		}
		
		private string _city_name = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"city_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string city_name
		{
			get { return _city_name; }
			set { _city_name = value; }
		}
		
		private int _rank = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		
		/// <summary>
		/// totalReinforce is tag 10 and gotReinforce is tag 15. The tag numbers, not the order of
		/// the fields here, decide what the other side reads, so they must not be swapped.
		/// </summary>
		private int _totalReinforce = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"totalReinforce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int totalReinforce
		{
			get { return _totalReinforce; }
			set { _totalReinforce = value; }
		}
		
		/// <summary>
		/// hero_id and hero_name are independent fields; nothing here checks that they name the
		/// same hero.
		/// </summary>
		private int _hero_id = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		
		/// <summary>
		/// The server number is an int; zero is omitted like the other ints.
		/// </summary>
		private int _server = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"server", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int server
		{
			get { return _server; }
			set { _server = value; }
		}
		
		private string _hero_name = "";
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string hero_name
		{
			get { return _hero_name; }
			set { _hero_name = value; }
		}
		
		/// <summary>
		/// vip is an int like the rest, so a value of 0 is dropped on write.
		/// </summary>
		private int _vip = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		
		private int _gotReinforce = default(int);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"gotReinforce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gotReinforce
		{
			get { return _gotReinforce; }
			set { _gotReinforce = value; }
		}
		
		/// <summary>
		/// title_id and boss_title_id are separate ids under tags 16 and 17; both default to zero
		/// and are omitted at zero.
		/// </summary>
		private int _title_id = default(int);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int title_id
		{
			get { return _title_id; }
			set { _title_id = value; }
		}
		
		private int _boss_title_id = default(int);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"boss_title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int boss_title_id
		{
			get { return _boss_title_id; }
			set { _boss_title_id = value; }
		}
		/// <summary>
		/// Tags this class does not declare, such as any above 17, are kept here and written back
		/// unchanged.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
