/*
 * A protobuf-net message with one optional int, revert at tag 1.
 */
namespace data
{
	/// <summary>
	/// Request for the kingdoms of the world map.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqBigMap")]
	public class CmdReqBigMap : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// revert is an int, not a bool, so any number passes through; 0, its default, is not
		/// written.
		/// </summary>
		private int _revert = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"revert", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int revert
		{
			get { return _revert; }
			set { _revert = value; }
		}
		/// <summary>
		/// Holds undeclared fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
