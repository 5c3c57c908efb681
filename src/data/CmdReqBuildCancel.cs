/*
 * A protobuf-net message with inst_id at tag 1 and item_id at tag 2, both optional ints starting
 * at 0.
 */
namespace data
{
	/// <summary>
	/// Request to cancel the work running on a building.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqBuildCancel")]
	public class CmdReqBuildCancel : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Fields still at 0 are not written, so a cancel with only inst_id set carries just tag 1.
		/// </summary>
		private int _inst_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int inst_id
		{
			get { return _inst_id; }
			set { _inst_id = value; }
		}
		
		/// <summary>
		/// item_id is separate from inst_id; leaving it 0 sends no item.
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
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
