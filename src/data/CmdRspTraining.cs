/*
 * Answers a training request with the new upkeep figure, a cash amount, the started progress, the
 * resource change and the army description. Scalars default to zero and nested messages to null.
 * protobuf-net leaves out any value equal to its default, so any part may be missing and handlers
 * should check for nulls.
 */
namespace data
{
	/// <summary>
	/// Reply to a training request.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspTraining")]
	public class CmdRspTraining : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Unsigned 64-bit varint; values up to 127 fit in one byte, while a value of 300 takes
		/// two.
		/// </summary>
		private ulong _upkeep = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"upkeep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong upkeep
		{
			get { return _upkeep; }
			set { _upkeep = value; }
		}
		
		/// <summary>
		/// Signed varint; a negative amount would take ten bytes on the wire.
		/// </summary>
		private int _cash = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		
		/// <summary>
		/// Progress record for the training; null if field 3 was absent.
		/// </summary>
		private data.ProgressInfo _progress_info = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"progress_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ProgressInfo progress_info
		{
			get { return _progress_info; }
			set { _progress_info = value; }
		}
		
		private data.SourceChangeInfo _source_change_info = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source_change_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.SourceChangeInfo source_change_info
		{
			get { return _source_change_info; }
			set { _source_change_info = value; }
		}
		
		/// <summary>
		/// Nested field 5; protobuf-net matches it by number, so its position in the stream does
		/// not matter.
		/// </summary>
		private data.ArmyDesc _army_desc = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"army_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ArmyDesc army_desc
		{
			get { return _army_desc; }
			set { _army_desc = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
