/*
 * Returns the ids of players that match a search; names and other details are not part of this
 * reply.
 */
namespace data
{
	/// <summary>
	/// Reply with the players found.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspSearchUser")]
	public class CmdRspSearchUser : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Ids arrive as separate varints and are appended in wire order; a search with no hits
		/// leaves the list empty, not null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _user_id_list = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"user_id_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> user_id_list
		{
			get { return _user_id_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
