/*
 * Protobuf-net record with ints and strings in fields 1 to 4 and 6 to 10, a repeated
 * data.DBUnionUser list in field 5, and a nested data.UnionCount in field 11. It is the element
 * type of the list in CmdRspUnionComplexInfo, so each instance is written there as a
 * length-prefixed sub-message. On write, scalars and strings are dropped when they equal zero or
 * the empty string, and the nested message is dropped while null.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionComplexInfo")]
	public class UnionComplexInfo : global::ProtoBuf.IExtensible
	{
		
		private int _union_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_id
		{
			get { return _union_id; }
			set { _union_id = value; }
		}
		
		/// <summary>
		/// Strings start empty and stay empty when their field is absent from the input; a null
		/// assigned by code is skipped on write.
		/// </summary>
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
		
		private int _union_boss = default(int);
		/// <summary>
		/// Field 4 here is an int, while field 4 in UnionSimpleInfo is a string; the two contracts
		/// agree only on fields 1 to 3, so their bytes are not interchangeable.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"union_boss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_boss
		{
			get { return _union_boss; }
			set { _union_boss = value; }
		}
		/// <summary>
		/// Get-only and created with the instance, so it is never null. Entries are appended in
		/// arrival order, and decoding a second time into the same instance adds to the earlier
		/// entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.DBUnionUser> _user_list = new global::System.Collections.Generic.List<data.DBUnionUser>();
		[global::ProtoBuf.ProtoMember(5, Name=@"user_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.DBUnionUser> user_list
		{
			get { return _user_list; }
		}
		
		private string _notice = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		
		private int _gift_score = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gift_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gift_score
		{
			get { return _gift_score; }
			set { _gift_score = value; }
		}
		
		private string _desc = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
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
		/// Null by default and not written while null; a present field 11 fills a data.UnionCount,
		/// so code reading it must allow for null.
		/// </summary>
		private data.UnionCount _union_count = null;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"union_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public data.UnionCount union_count
		{
			get { return _union_count; }
			set { _union_count = value; }
		}
		/// <summary>
		/// Holds fields this contract lacks, such as a field 12 from a sender with a longer schema,
		/// so re-serializing passes them on.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
