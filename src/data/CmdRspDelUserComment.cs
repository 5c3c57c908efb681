/*
 * Protobuf-net reply carrying one int, index, at tag 1.
 */
namespace data
{
	/// <summary>
	/// Reply to deleting a comment.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspDelUserComment")]
	public class CmdRspDelUserComment : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// 0 is the default and is not written, so an index of 0 yields an empty message that reads
		/// back as 0; negative values take ten bytes.
		/// </summary>
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
