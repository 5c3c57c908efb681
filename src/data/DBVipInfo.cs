/*
 * Holds the player's VIP state: level, point total, points due at next login, login streak, total
 * time, a begin time and an upgrade flag. Every field is an optional varint that defaults to zero,
 * and protobuf-net leaves out zero values, so a fresh record writes no fields at all. CmdRspVipOn
 * carries this type as its vip_info field.
 */
namespace data
{
	/// <summary>
	/// The player's VIP record.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBVipInfo")]
	public class DBVipInfo : global::ProtoBuf.IExtensible
	{
		
		private int _vip_level = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		
		/// <summary>
		/// Unsigned 32-bit, so it cannot hold a negative total; in C#, subtracting past zero wraps
		/// to a very large value instead of failing unless checked arithmetic is used.
		/// </summary>
		private uint _points = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint points
		{
			get { return _points; }
			set { _points = value; }
		}
		
		/// <summary>
		/// Signed, unlike points, so adding it to points needs a cast.
		/// </summary>
		private int _next_login_points = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"next_login_points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int next_login_points
		{
			get { return _next_login_points; }
			set { _next_login_points = value; }
		}
		
		/// <summary>
		/// Length of the running login streak; reads back as zero when absent.
		/// </summary>
		private int _cur_streak = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cur_streak", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cur_streak
		{
			get { return _cur_streak; }
			set { _cur_streak = value; }
		}
		
		/// <summary>
		/// Unsigned like points; arithmetic that mixes it with the signed begin_time needs casts.
		/// </summary>
		private uint _total_time = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		
		private int _begin_time = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int begin_time
		{
			get { return _begin_time; }
			set { _begin_time = value; }
		}
		
		/// <summary>
		/// Int flag; only its zero default is given here, and this type defines no other values.
		/// </summary>
		private int _login_upgrade_flag = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"login_upgrade_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int login_upgrade_flag
		{
			get { return _login_upgrade_flag; }
			set { _login_upgrade_flag = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
