/*
 * Message with the same fields 1 to 3 as CmdReqChangeUnionInfo plus an int field 4. Bytes of that
 * request decode here with field 4 left at zero. Bytes of this message decoded there put field 4
 * into that type's extension store.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspNoticeUnionInfoChange")]
	public class CmdRspNoticeUnionInfoChange : global::ProtoBuf.IExtensible
	{
		
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private string _info = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string info
		{
			get { return _info; }
			set { _info = value; }
		}
		
		private int _param = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		
		/// <summary>
		/// Omitted at zero like the other fields. For example, type 1, info "ab", param 0 and
		/// change_user 9 encode as 08 01 12 02 61 62 20 09.
		/// </summary>
		private int _change_user = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"change_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int change_user
		{
			get { return _change_user; }
			set { _change_user = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
