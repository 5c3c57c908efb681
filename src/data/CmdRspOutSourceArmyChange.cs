/*
 * Wraps a single OutArmySourceInfo message under tag 1 as the body of a change notice.
 */
namespace data
{
	/// <summary>
	/// Notice that an army sent out for resources changed.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspOutSourceArmyChange")]
	public class CmdRspOutSourceArmyChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null until set and skipped on write while null, so a notice without it decodes with this
		/// field null.
		/// </summary>
		private data.OutArmySourceInfo _out_source_army = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"out_source_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.OutArmySourceInfo out_source_army
		{
			get { return _out_source_army; }
			set { _out_source_army = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
