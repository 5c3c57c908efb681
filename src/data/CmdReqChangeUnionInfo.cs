/*
 * Message made of an int field 1, a string field 2 and a second int field 3. Each is optional and
 * is skipped on the wire when it equals its default of zero or the empty string.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqChangeUnionInfo")]
	public class CmdReqChangeUnionInfo : global::ProtoBuf.IExtensible
	{
		
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// Starts as an empty string rather than null, so a message without field 2 reads back as
		/// ""; strings travel as length-prefixed UTF-8.
		/// </summary>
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
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Fields this contract does not know, sent by a peer with a longer schema, are kept in the
		/// lazily created extension object and written back out on reserialize.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
