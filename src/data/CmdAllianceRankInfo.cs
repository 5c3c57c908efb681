/*
 * A protobuf-net message with a repeated list of CmdAllianceInfo rows at tag 1 and the ranking id
 * rank_id at tag 2.
 */
namespace data
{
	/// <summary>
	/// The rows of one ranking.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAllianceRankInfo")]
	public class CmdAllianceRankInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Rows are kept in the order decoded. The field is readonly and set at construction, so an
		/// empty ranking is an empty list, never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.CmdAllianceInfo> _alliance_info = new global::System.Collections.Generic.List<data.CmdAllianceInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"alliance_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.CmdAllianceInfo> alliance_info
		{
			get { return _alliance_info; }
		}
		
		/// <summary>
		/// A rank_id of 0 is not written.
		/// </summary>
		private int _rank_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank_id
		{
			get { return _rank_id; }
			set { _rank_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
