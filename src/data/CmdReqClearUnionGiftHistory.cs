/*
 * Message holding a list of gift-history instance ids as repeated field 1 for protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request to clear entries of the alliance gift history.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqClearUnionGiftHistory")]
	public class CmdReqClearUnionGiftHistory : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// The list is readonly and created up front, so callers add to it rather than replace it;
		/// each id is written with its own tag, and an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _inst_id_list = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"inst_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> inst_id_list
		{
			get { return _inst_id_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
