/*
 * Pairs a HeroShowInfo message with a uint time for protobuf-net: tag 1 is the nested message and
 * tag 2 is a varint.
 */
namespace data
{
	/// <summary>
	/// One dead hero in the archives and when it died.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroDieInfo")]
	public class HeroDieInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Left null when tag 1 is missing from the message, so callers must check it.
		/// </summary>
		private data.HeroShowInfo _show_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"show_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.HeroShowInfo show_info
		{
			get { return _show_info; }
			set { _show_info = value; }
		}
		
		/// <summary>
		/// Zero, the default, is not written, so an unset time and a time of zero read back the
		/// same.
		/// </summary>
		private uint _die_time = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"die_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint die_time
		{
			get { return _die_time; }
			set { _die_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
