/*
 * Message naming a player by uin and listing comment indexes, fields 1 and 2, for protobuf-net.
 */
namespace data
{
	/// <summary>
	/// Request for the comments left on a player.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqGetUserComment")]
	public class CmdReqGetUserComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A zero uin is the default and is not written.
		/// </summary>
		private int _uin = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uin
		{
			get { return _uin; }
			set { _uin = value; }
		}
		
		/// <summary>
		/// Readonly list created up front; each index goes out under tag 2 on its own, and reading
		/// appends to the list rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _index = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> index
		{
			get { return _index; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
