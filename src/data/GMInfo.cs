/*
 * Wraps a list of strings that protobuf-net writes under tag 1, one string per entry in list
 * order; the list is read-only, so reading appends to it.
 */
namespace data
{
	/// <summary>
	/// A GM command: gm_cmd[0] is the command name, the rest its arguments.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GMInfo")]
	public class GMInfo : global::ProtoBuf.IExtensible
	{
		
		private readonly global::System.Collections.Generic.List<string> _gm_cmd = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(1, Name=@"gm_cmd", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> gm_cmd
		{
			get { return _gm_cmd; }
		}
		/// <summary>
		/// Keeps unknown tags so they are written back.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
