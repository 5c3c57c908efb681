/*
 * Returns one player's or alliance's rows across rankings. It uses the same CmdAllianceRankInfo
 * element type and field number as CmdRspRankInfo, so both replies can share parsing code.
 */
namespace data
{
	/// <summary>
	/// Reply with the asked player's or alliance's rows in the asked rankings.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspSpecialRank")]
	public class CmdRspSpecialRank : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Never null; rows are appended as they are read, so an empty list means no row came back.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.CmdAllianceRankInfo> _alliance_rank_info = new global::System.Collections.Generic.List<data.CmdAllianceRankInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"alliance_rank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.CmdAllianceRankInfo> alliance_rank_info
		{
			get { return _alliance_rank_info; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
