/*
 * Holds two optional int bounds for protobuf-net under tags 1 and 2, both zero until set.
 */
namespace data
{
	/// <summary>
	/// A range of ranks, min to max.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankSection")]
	public class RankSection : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Nothing checks that min is at most max. Zero bounds are omitted on write, so a range
		/// from 0 to 0 writes an empty message.
		/// </summary>
		private int _min = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int min
		{
			get { return _min; }
			set { _min = value; }
		}
		
		/// <summary>
		/// This class does not fix whether max is inclusive.
		/// </summary>
		private int _max = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int max
		{
			get { return _max; }
			set { _max = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
