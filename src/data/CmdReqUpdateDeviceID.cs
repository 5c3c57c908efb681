/*
 * A string and an integer form fields 1 and 2 of a protobuf-net message. The string is
 * length-prefixed UTF-8 and the integer a varint, and each is skipped at its default.
 */
namespace data
{
	/// <summary>
	/// Sends the push registration id of this device and its type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUpdateDeviceID")]
	public class CmdReqUpdateDeviceID : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x0A; the id text is sent unchanged, with its byte length first.
		/// </summary>
		private string _new_device_id = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_device_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string new_device_id
		{
			get { return _new_device_id; }
			set { _new_device_id = value; }
		}
		
		/// <summary>
		/// Tag byte 0x10; type = 0 is not written, and type = 1 encodes as 10 01.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
