/*
 * Message naming a bookmark by inst_id and carrying its new title and type as fields 1 to 3;
 * protobuf-net drives all reading and writing.
 */
namespace data
{
	/// <summary>
	/// Request to rename or retype a map bookmark.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqChangeBookmark")]
	public class CmdReqChangeBookmark : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// The bookmark instance id; at 0 it equals its default and is not sent.
		/// </summary>
		private int _inst_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int inst_id
		{
			get { return _inst_id; }
			set { _inst_id = value; }
		}
		
		/// <summary>
		/// An empty title is the default and is left out of the stream, so sending empty and not
		/// setting the title look the same to the reader.
		/// </summary>
		private string _title = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
