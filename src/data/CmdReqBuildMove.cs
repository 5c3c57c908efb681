/*
 * A protobuf-net message with from_pos at tag 1 and to_pos at tag 2, both optional ints.
 */
namespace data
{
	/// <summary>
	/// Request to move a building from one city slot to another.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqBuildMove")]
	public class CmdReqBuildMove : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Either position at 0 is left out when written, so a move from slot 0 to slot 0 encodes
		/// as an empty message.
		/// </summary>
		private int _from_pos = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"from_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int from_pos
		{
			get { return _from_pos; }
			set { _from_pos = value; }
		}
		
		/// <summary>
		/// to_pos is independent of from_pos; nothing here checks that they differ.
		/// </summary>
		private int _to_pos = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"to_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int to_pos
		{
			get { return _to_pos; }
			set { _to_pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
