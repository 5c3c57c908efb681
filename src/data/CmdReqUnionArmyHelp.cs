/*
 * Bundles a user id, a target position and a list of army descriptions as fields 1 to 3 of a
 * protobuf-net message. The id is a varint, and the other two are nested values.
 */
namespace data
{
	/// <summary>
	/// Request to send troops to reinforce an alliance member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionArmyHelp")]
	public class CmdReqUnionArmyHelp : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Tag byte 0x08; a zero behelp_user is not sent.
		/// </summary>
		private int _behelp_user = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"behelp_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int behelp_user
		{
			get { return _behelp_user; }
			set { _behelp_user = value; }
		}
		
		/// <summary>
		/// Null by default, and then omitted; when set, it is written under tag byte 0x12 as a
		/// length-prefixed value.
		/// </summary>
		private data.Position _target_pos = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.Position target_pos
		{
			get { return _target_pos; }
			set { _target_pos = value; }
		}
		
		/// <summary>
		/// Read-only and never null. Each ArmyDesc is written as its own tagged entry, so three
		/// armies give three 0x1A entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.ArmyDesc> _army_list = new global::System.Collections.Generic.List<data.ArmyDesc>();
		[global::ProtoBuf.ProtoMember(3, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.ArmyDesc> army_list
		{
			get { return _army_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
