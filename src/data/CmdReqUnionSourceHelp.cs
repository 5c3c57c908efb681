/*
 * Lists a target user followed by five resource amounts as fields 1 to 6 of a protobuf-net
 * message. Each is an optional varint that is omitted while zero, so setting only help_user and
 * source2 writes just those two fields.
 */
namespace data
{
	/// <summary>
	/// Request to send resources to an alliance member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionSourceHelp")]
	public class CmdReqUnionSourceHelp : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; a zero help_user is dropped, which leaves a message with no recipient
		/// field.
		/// </summary>
		private int _help_user = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"help_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int help_user
		{
			get { return _help_user; }
			set { _help_user = value; }
		}
		
		/// <summary>
		/// source1 to source5 are numbered 2 to 6 here, one lower than in CmdReqTraining, so their
		/// tag bytes run from 0x10 to 0x30.
		/// </summary>
		private int _source1 = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source1
		{
			get { return _source1; }
			set { _source1 = value; }
		}
		
		private int _source2 = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source2
		{
			get { return _source2; }
			set { _source2 = value; }
		}
		
		/// <summary>
		/// source3 = 5000 encodes as 20 88 27: the tag 0x20, then two varint bytes.
		/// </summary>
		private int _source3 = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source3
		{
			get { return _source3; }
			set { _source3 = value; }
		}
		
		private int _source4 = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"source4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source4
		{
			get { return _source4; }
			set { _source4 = value; }
		}
		
		/// <summary>
		/// A negative amount still encodes, but TwosComplement makes it a ten-byte varint.
		/// </summary>
		private int _source5 = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"source5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source5
		{
			get { return _source5; }
			set { _source5 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown fields met while decoding are stored through this hook, which is created lazily
		/// when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
