/*
 * A protobuf-net message with two optional int fields, uin at tag 1 and help_inst at tag 2, both 0
 * by default.
 */
namespace data
{
	/// <summary>
	/// One help given: the asking player and the help request instance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUnionSpeedInfo")]
	public class CSUnionSpeedInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A 0 is not written, so a message with both fields 0 encodes as no bytes and reads back
		/// the same.
		/// </summary>
		private int _uin = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uin
		{
			get { return _uin; }
			set { _uin = value; }
		}
		
		private int _help_inst = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"help_inst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int help_inst
		{
			get { return _help_inst; }
			set { _help_inst = value; }
		}
		/// <summary>
		/// Keeps any fields with tags other than 1 and 2.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
