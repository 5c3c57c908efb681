/*
 * Message listing city slot positions as repeated field 1 for protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request for the buildings on some city slots.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetBuildingList")]
	public class CmdReqGetBuildingList : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Readonly and created with the object, so positions are added in place; each is written
		/// as its own varint entry, and an empty list puts nothing on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _pos_list = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"pos_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> pos_list
		{
			get { return _pos_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
