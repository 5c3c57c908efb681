/*
 * Pairs a nested UnionHelpInfo message under tag 1 with an int kind under tag 2.
 */
namespace data
{
	/// <summary>
	/// One changed help request; type 1 adds or updates it, other types remove it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnionSpeedChangeInfo")]
	public class UnionSpeedChangeInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null when tag 1 is absent, so callers must handle a change that names no request before
		/// reading it.
		/// </summary>
		private data.UnionHelpInfo _helpInfo = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"helpInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.UnionHelpInfo helpInfo
		{
			get { return _helpInfo; }
			set { _helpInfo = value; }
		}
		
		/// <summary>
		/// Zero is not written and reads back as zero, which is not 1, so it falls with the
		/// removing kinds.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
