/*
 * A protobuf-net message wrapping one BookmarkInfo at tag 1.
 */
namespace data
{
	/// <summary>
	/// Request to add a map bookmark.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqAddBookmark")]
	public class CmdReqAddBookmark : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Starts null. While it is null it is not written, so the request goes out as an empty
		/// message and a reader gets null back.
		/// </summary>
		private data.BookmarkInfo _bookmark_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bookmark_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.BookmarkInfo bookmark_info
		{
			get { return _bookmark_info; }
			set { _bookmark_info = value; }
		}
		/// <summary>
		/// Keeps fields with unknown tags.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
