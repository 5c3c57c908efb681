/*
 * Protobuf message with two ints, union_id as field 1 and invite_uin as field 2, both
 * varint-encoded and both omitted when zero.
 */
namespace data
{

	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdReqInviteUnion")]
	public class CmdReqInviteUnion : IExtensible
	{
		private int _union_id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="union_id", DataFormat = DataFormat.TwosComplement)]
		public int union_id
		{
			get { return this._union_id; }
			set { this._union_id = value; }
		}
		/// <summary>
		/// Because zero is skipped, a zero invite_uin and a missing one decode the same way, each
		/// yielding zero.
		/// </summary>
		private int _invite_uin = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="invite_uin", DataFormat = DataFormat.TwosComplement)]
		public int invite_uin
		{
			get { return this._invite_uin; }
			set { this._invite_uin = value; }
		}
		/// <summary>
		/// Created by GetExtensionObject when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
