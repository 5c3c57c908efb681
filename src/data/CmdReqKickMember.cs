/*
 * Message naming the member by kick_user and carrying a free-text reason, fields 1 and 2, for
 * protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request to expel a member, with a reason.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqKickMember")]
	public class CmdReqKickMember : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A zero kick_user is the default and is not written.
		/// </summary>
		private int _kick_user = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kick_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int kick_user
		{
			get { return _kick_user; }
			set { _kick_user = value; }
		}
		
		/// <summary>
		/// The reason is a length-prefixed UTF-8 string; empty is the default, so a kick with no
		/// reason sends no field 2.
		/// </summary>
		private string _reason = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reason
		{
			get { return _reason; }
			set { _reason = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
