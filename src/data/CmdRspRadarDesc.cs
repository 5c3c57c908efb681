/*
 * Describes one radar warning: the research entries tied to it, the incoming army, and the
 * sender's hero, alliance and player names. All scalar fields are optional and default to empty or
 * zero. protobuf-net does not write a value equal to its declared default, so a reader cannot tell
 * an unset field from one set to that default.
 */
namespace data
{
	/// <summary>
	/// Details of a radar warning: the coming army and who sends it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspRadarDesc")]
	public class CmdRspRadarDesc : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Read-only list that deserialization fills by appending; a missing field 1 leaves it
		/// empty, and each int is written as a separate varint.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _research_buf = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"research_buf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> research_buf
		{
			get { return _research_buf; }
		}
		
		/// <summary>
		/// Nested message; null when the sender omitted field 2.
		/// </summary>
		private data.ArmyInfo _army_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ArmyInfo army_info
		{
			get { return _army_info; }
			set { _army_info = value; }
		}
		
		/// <summary>
		/// Starts non-null from its initializer; a null assigned here is skipped when writing.
		/// </summary>
		private string _hero_name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string hero_name
		{
			get { return _hero_name; }
			set { _hero_name = value; }
		}
		
		/// <summary>
		/// Varint encoded: a level of 5 takes one byte, while a negative value would take ten.
		/// </summary>
		private int _hero_level = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hero_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hero_level
		{
			get { return _hero_level; }
			set { _hero_level = value; }
		}
		
		private string _union_name = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"union_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string union_name
		{
			get { return _union_name; }
			set { _union_name = value; }
		}
		
		private string _union_nick = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"union_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string union_nick
		{
			get { return _union_nick; }
			set { _union_nick = value; }
		}
		
		private string _user_name = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
