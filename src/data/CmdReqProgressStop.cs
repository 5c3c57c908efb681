/*
 * Wraps one integer as field 1 of a protobuf-net message, with no logic beyond storing it.
 */
namespace data
{
	/// <summary>
	/// Request to stop a running progress.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqProgressStop")]
	public class CmdReqProgressStop : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; an id of 7 travels as 08 07, while 0 is skipped because it equals the
		/// declared default.
		/// </summary>
		private int _progress_inst_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"progress_inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int progress_inst_id
		{
			get { return _progress_inst_id; }
			set { _progress_inst_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
