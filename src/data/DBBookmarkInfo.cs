/*
 * Holds the player's map bookmarks together with the limit on how many may be kept; nothing in
 * this type enforces that limit.
 */
namespace data
{
	/// <summary>
	/// The player's map bookmarks and how many may be kept.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBBookmarkInfo")]
	public class DBBookmarkInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Get-only list that is appended to on read, so it is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.BookmarkInfo> _bookmark_info_list = new global::System.Collections.Generic.List<data.BookmarkInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"bookmark_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.BookmarkInfo> bookmark_info_list
		{
			get { return _bookmark_info_list; }
		}
		
		/// <summary>
		/// Varint limit; zero is the default and is not written, so an absent field reads back as
		/// 0.
		/// </summary>
		private int _max_num = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int max_num
		{
			get { return _max_num; }
			set { _max_num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
