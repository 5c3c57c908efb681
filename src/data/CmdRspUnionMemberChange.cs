/*
 * Pushes a change to one alliance member, combining the stored member record, a change kind and
 * the member's simple player info. Either nested message may be null if the sender left it out.
 */
namespace data
{
	/// <summary>
	/// Push of a changed alliance member; type 1 adds or updates the member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspUnionMemberChange")]
	public class CmdRspUnionMemberChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Field 1; read together with type to decide how the member entry is handled.
		/// </summary>
		private data.DBUnionUser _user_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.DBUnionUser user_info
		{
			get { return _user_info; }
			set { _user_info = value; }
		}
		
		/// <summary>
		/// Zero when omitted; only the value 1 is described, so other values have no meaning given
		/// here.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// Field 3, separate from user_info; either one may arrive without the other.
		/// </summary>
		private data.UserSimpleInfo _simple_info = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"simple_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.UserSimpleInfo simple_info
		{
			get { return _simple_info; }
			set { _simple_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
