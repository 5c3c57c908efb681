/*
 * A protobuf-net message of four optional fields tagged 1 to 4. intst_id and type start at 0,
 * position at null and title empty, and a field still at its default is not written.
 */
namespace data
{
	/// <summary>
	/// One map bookmark.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BookmarkInfo")]
	public class BookmarkInfo : global::ProtoBuf.IExtensible
	{
		
		private int _intst_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"intst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int intst_id
		{
			get { return _intst_id; }
			set { _intst_id = value; }
		}
		
		/// <summary>
		/// position is a nested Position message, written only when set; a reader without it gets
		/// null.
		/// </summary>
		private data.Position _position = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.Position position
		{
			get { return _position; }
			set { _position = value; }
		}
		
		/// <summary>
		/// An empty title is left out and read back as empty.
		/// </summary>
		private string _title = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Keeps fields with undeclared tags, so serializing the object again writes them back.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
