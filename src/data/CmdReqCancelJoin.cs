/*
 * Wire message with a single alliance id, written by protobuf-net as field 1 in varint form; it
 * holds no logic beyond get and set.
 */
namespace data
{
	/// <summary>
	/// Request to withdraw an application to an alliance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqCancelJoin")]
	public class CmdReqCancelJoin : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Left at 0 the value matches DefaultValue and is not written, so a reader cannot tell 0
		/// from absent.
		/// </summary>
		private int _union_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int union_id
		{
			get { return _union_id; }
			set { _union_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
