/*
 * Describes one training order as fields 1 to 9 of a protobuf-net message: a nested army
 * description followed by eight integers, five of them numbered source fields. The properties hold
 * no logic, so nothing here relates the integers to each other or to army_desc. Every member is
 * optional and is dropped from the bytes while at its default.
 */
namespace data
{
	/// <summary>
	/// Request to train soldiers.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqTraining")]
	public class CmdReqTraining : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Null until set and omitted while null; otherwise it is written as a nested,
		/// length-prefixed value under tag byte 0x0A.
		/// </summary>
		private data.ArmyDesc _army_desc = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"army_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ArmyDesc army_desc
		{
			get { return _army_desc; }
			set { _army_desc = value; }
		}
		
		/// <summary>
		/// Tag byte 0x10; step = 1 encodes as 10 01.
		/// </summary>
		private int _step = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}
		
		/// <summary>
		/// Tag byte 0x18; a zero cash is not written, so it reads back as zero.
		/// </summary>
		private int _cash = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		
		/// <summary>
		/// Tag byte 0x20; use_time = 3600 encodes as 20 90 1C.
		/// </summary>
		private int _use_time = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"use_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int use_time
		{
			get { return _use_time; }
			set { _use_time = value; }
		}
		
		/// <summary>
		/// source1 to source5 take field numbers 5 to 9 with tag bytes 0x28, 0x30, 0x38, 0x40 and
		/// 0x48, and each zero amount is skipped.
		/// </summary>
		private int _source1 = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"source1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source1
		{
			get { return _source1; }
			set { _source1 = value; }
		}
		
		private int _source2 = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"source2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source2
		{
			get { return _source2; }
			set { _source2 = value; }
		}
		
		private int _source3 = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"source3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source3
		{
			get { return _source3; }
			set { _source3 = value; }
		}
		
		private int _source4 = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"source4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source4
		{
			get { return _source4; }
			set { _source4 = value; }
		}
		
		/// <summary>
		/// Field 9 is the last number used. A new member needs an unused number, because reusing
		/// one changes how existing bytes decode.
		/// </summary>
		private int _source5 = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"source5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source5
		{
			get { return _source5; }
			set { _source5 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Fields this class does not declare are kept in the extension object when read, so they
		/// survive a decode followed by a re-encode.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
