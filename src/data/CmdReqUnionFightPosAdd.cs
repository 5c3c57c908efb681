/*
 * Protobuf-net message with one optional int field 1, skipped on write when zero.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqUnionFightPosAdd")]
	public class CmdReqUnionFightPosAdd : global::ProtoBuf.IExtensible
	{
		
		private int _union_attack_creat_user = default(int);
		/// <summary>
		/// Name serves schema text only; binary data is matched by the number 1, so renaming the C#
		/// property leaves the bytes unchanged while changing the number does not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"union_attack_creat_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int union_attack_creat_user
		{
			get { return _union_attack_creat_user; }
			set { _union_attack_creat_user = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
