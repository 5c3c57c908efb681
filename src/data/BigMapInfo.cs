/*
 * A protobuf-net message with optional fields tagged 1 to 3. Each starts at 0, and because
 * DefaultValue marks 0 as the default, a field holding 0 is left out when written, so a reader
 * cannot tell 0 from unset.
 */
namespace data
{
	/// <summary>
	/// One kingdom of the world map: when it opens and how many players it holds.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BigMapInfo")]
	public class BigMapInfo : global::ProtoBuf.IExtensible
	{
		
		private int _open_k = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"open_k", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int open_k
		{
			get { return _open_k; }
			set { _open_k = value; }
		}
		
		/// <summary>
		/// open_time is unsigned; TwosComplement writes it as a plain varint.
		/// </summary>
		private uint _open_time = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint open_time
		{
			get { return _open_time; }
			set { _open_time = value; }
		}
		
		private int _member_num = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int member_num
		{
			get { return _member_num; }
			set { _member_num = value; }
		}
		/// <summary>
		/// Holds fields with tags this class does not declare, created only when GetExtensionObject
		/// is asked with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
