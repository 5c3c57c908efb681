/*
 * Returns item_id and item_num at tags 1 and 2, the updated ProgressInfo at tag 3 and an unsigned
 * svr_time at tag 4. The scalars are varints omitted at zero, and the nested progress is omitted
 * while null, so readers see 0 or null for anything not sent.
 */
namespace data
{
	/// <summary>
	/// Reply to speeding up a progress.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspProgressSpeed")]
	public class CmdRspProgressSpeed : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// 0 is the default and is not written, so an unset item_id reads back as 0.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		private int _item_num = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		
		/// <summary>
		/// A length-prefixed sub-message that is null when tag 3 is absent.
		/// </summary>
		private data.ProgressInfo _progress_info = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"progress_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ProgressInfo progress_info
		{
			get { return _progress_info; }
			set { _progress_info = value; }
		}
		
		/// <summary>
		/// Unsigned, so it cannot be negative; the class does not convert it to any date type.
		/// </summary>
		private uint _svr_time = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"svr_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint svr_time
		{
			get { return _svr_time; }
			set { _svr_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
