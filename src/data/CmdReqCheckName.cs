/*
 * Message carrying a name-kind selector and the name to test, fields 1 and 2, handled by
 * protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request to check whether a name is free: type 1 alliance name, 2 alliance tag, 3 player name.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqCheckName")]
	public class CmdReqCheckName : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Selects which kind of name is checked; left at 0 it is the default and omitted, so the
		/// reader gets 0, which is none of the listed kinds.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// An empty name is not written.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
