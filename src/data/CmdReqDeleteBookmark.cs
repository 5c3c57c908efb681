/*
 * Message with one bookmark instance id as field 1, serialized by protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request to delete a map bookmark.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqDeleteBookmark")]
	public class CmdReqDeleteBookmark : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A zero id matches DefaultValue, so it is not written and the reader falls back to its
		/// initial 0.
		/// </summary>
		private int _inst_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int inst_id
		{
			get { return _inst_id; }
			set { _inst_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
