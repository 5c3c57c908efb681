/*
 * A protobuf-net message with one optional int, pos at tag 1.
 */
namespace data
{
	/// <summary>
	/// Request to stop the work of the building on a city slot.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqBuildingStop")]
	public class CmdReqBuildingStop : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Unlike CmdReqBuildCancel, the building is picked by slot pos rather than by inst_id; pos
		/// 0 is not written.
		/// </summary>
		private int _pos = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		/// <summary>
		/// Keeps fields of unknown tags.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
