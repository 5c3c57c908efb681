/*
 * Combines a target user, a list of armies, a time choice, a position and a hero flag as fields 1
 * to 5 of a protobuf-net message. The integers are varints, while the position and each army are
 * nested values. Every single-valued member is omitted while at its default.
 */
namespace data
{
	/// <summary>
	/// Request to start an alliance attack (mass) on a player.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionFightBegin")]
	public class CmdReqUnionFightBegin : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; a zero target_user leaves field 1 out.
		/// </summary>
		private int _target_user = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int target_user
		{
			get { return _target_user; }
			set { _target_user = value; }
		}
		
		/// <summary>
		/// Never null and filled in place. Each army is a separate entry under tag byte 0x12, and
		/// an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.ArmyDesc> _army_desc = new global::System.Collections.Generic.List<data.ArmyDesc>();
		[global::ProtoBuf.ProtoMember(2, Name=@"army_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.ArmyDesc> army_desc
		{
			get { return _army_desc; }
		}
		
		/// <summary>
		/// Tag byte 0x18; time_type = 2 encodes as 18 02.
		/// </summary>
		private int _time_type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time_type
		{
			get { return _time_type; }
			set { _time_type = value; }
		}
		
		/// <summary>
		/// Null until set, and then absent from the bytes; otherwise it is nested under tag byte
		/// 0x22.
		/// </summary>
		private data.Position _pos = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.Position pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		
		/// <summary>
		/// Tag byte 0x28; hero_flag = 1 encodes as 28 01, and 0 is not sent.
		/// </summary>
		private int _hero_flag = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hero_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hero_flag
		{
			get { return _hero_flag; }
			set { _hero_flag = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
