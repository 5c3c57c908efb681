/*
 * Flat record of thirteen optional members: ints in fields 1, 5, 6, 7, 9, 10, 11, 12 and 13, and
 * strings in fields 2, 3, 4 and 8. Nothing here nests another message or a list, so every field is
 * a single varint or a length-prefixed string. Each member is left off the wire when it equals
 * zero or the empty string, so a fresh instance encodes to no bytes.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionSimpleInfo")]
	public class UnionSimpleInfo : global::ProtoBuf.IExtensible
	{
		
		private int _union_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_id
		{
			get { return _union_id; }
			set { _union_id = value; }
		}
		
		private string _union_name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"union_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string union_name
		{
			get { return _union_name; }
			set { _union_name = value; }
		}
		
		private string _union_nick = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"union_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string union_nick
		{
			get { return _union_nick; }
			set { _union_nick = value; }
		}
		
		/// <summary>
		/// Carries a string in field 4, where UnionComplexInfo carries an int; sharing field
		/// numbers across these two contracts does not mean sharing wire type.
		/// </summary>
		private string _union_boss_name = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"union_boss_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string union_boss_name
		{
			get { return _union_boss_name; }
			set { _union_boss_name = value; }
		}
		
		private int _union_member_num = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"union_member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_member_num
		{
			get { return _union_member_num; }
			set { _union_member_num = value; }
		}
		
		/// <summary>
		/// Ints are written as plain varints, so a negative value like -5 takes ten bytes while 100
		/// takes one.
		/// </summary>
		private int _union_score = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"union_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_score
		{
			get { return _union_score; }
			set { _union_score = value; }
		}
		
		/// <summary>
		/// Same number 7 and type as gift_score in UnionComplexInfo, so the value keeps the same
		/// encoding in either record.
		/// </summary>
		private int _gift_score = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gift_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gift_score
		{
			get { return _gift_score; }
			set { _gift_score = value; }
		}
		
		private string _notice = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		
		private int _union_pic = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"union_pic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_pic
		{
			get { return _union_pic; }
			set { _union_pic = value; }
		}
		
		private int _word = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"word", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int word
		{
			get { return _word; }
			set { _word = value; }
		}
		
		/// <summary>
		/// Fields 11 to 13 still have one-byte keys because any field number below 16 fits in one
		/// key byte; a field numbered 16 or more would need two.
		/// </summary>
		private int _union_kill_num = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"union_kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_kill_num
		{
			get { return _union_kill_num; }
			set { _union_kill_num = value; }
		}
		
		private int _union_boss_id = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"union_boss_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_boss_id
		{
			get { return _union_boss_id; }
			set { _union_boss_id = value; }
		}
		
		/// <summary>
		/// For example, union_id 3 and union_server 2, with everything else at default, encode as
		/// 08 03 68 02.
		/// </summary>
		private int _union_server = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"union_server", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_server
		{
			get { return _union_server; }
			set { _union_server = value; }
		}
		/// <summary>
		/// Created on demand; it receives any field number this contract does not declare, such as
		/// one above 13, and protobuf-net writes those back out on serialize.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
