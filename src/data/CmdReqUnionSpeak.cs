/*
 * A protobuf-net contract with no members, so encoding a fresh instance yields zero bytes.
 */
namespace data
{
	/// <summary>
	/// Alliance speak request; it carries nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionSpeak")]
	public class CmdReqUnionSpeak : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Fields it does not declare are kept here, so they can round-trip.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
