/*
 * A protobuf-net message with three optional ints, rank at tag 1, alliance_value at 2 and
 * alliance_id at 3, each 0 until set.
 */
namespace data
{
	/// <summary>
	/// One ranking row: the ranked alliance or player id, its place and its value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAllianceInfo")]
	public class CmdAllianceInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A field equal to 0 is not written, so a row with rank 0 looks the same to a reader as
		/// one with no rank.
		/// </summary>
		private int _rank = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		
		/// <summary>
		/// alliance_value is a signed int; TwosComplement writes a negative value as a ten-byte
		/// varint.
		/// </summary>
		private int _alliance_value = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"alliance_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int alliance_value
		{
			get { return _alliance_value; }
			set { _alliance_value = value; }
		}
		
		private int _alliance_id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"alliance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int alliance_id
		{
			get { return _alliance_id; }
			set { _alliance_id = value; }
		}
		/// <summary>
		/// Holds fields read under tags this class lacks, so they are kept rather than lost.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
