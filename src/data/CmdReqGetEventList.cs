/*
 * Message with one server id as varint field 1 for protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request for the event list of a server.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetEventList")]
	public class CmdReqGetEventList : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A zero server id equals the default and is not written, so the reader cannot tell it
		/// apart from an unset one.
		/// </summary>
		private int _server_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int server_id
		{
			get { return _server_id; }
			set { _server_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
