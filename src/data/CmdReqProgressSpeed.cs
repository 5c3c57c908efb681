/*
 * Pairs two integers as fields 1 and 2 of a protobuf-net message. Both are plain varints and are
 * omitted when zero, so an unset id reaches the wire as no field at all.
 */
namespace data
{
	/// <summary>
	/// Request to speed up a running progress with an item.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqProgressSpeed")]
	public class CmdReqProgressSpeed : global::ProtoBuf.IExtensible
	{
		
		private int _progress_inst_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"progress_inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int progress_inst_id
		{
			get { return _progress_inst_id; }
			set { _progress_inst_id = value; }
		}
		
		/// <summary>
		/// Tag byte 0x10; item_id = 300 encodes as 10 AC 02, because 300 needs two seven-bit
		/// groups.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Fields this class does not declare are kept here when read, and the store is created on
		/// first request when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
