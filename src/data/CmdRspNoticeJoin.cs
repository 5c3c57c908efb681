/*
 * Protobuf message with union_id as field 1 and user_id as field 2, the same wire layout as
 * CmdRspNoticeInvite.
 */
namespace data
{

	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdRspNoticeJoin")]
	public class CmdRspNoticeJoin : IExtensible
	{
		/// <summary>
		/// Zero matches the DefaultValue for both ints, so zeros are omitted and absent fields
		/// decode to zero.
		/// </summary>
		private int _union_id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="union_id", DataFormat = DataFormat.TwosComplement)]
		public int union_id
		{
			get { return this._union_id; }
			set { this._union_id = value; }
		}
		private int _user_id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="user_id", DataFormat = DataFormat.TwosComplement)]
		public int user_id
		{
			get { return this._user_id; }
			set { this._user_id = value; }
		}
		/// <summary>
		/// Kept so fields with unknown tags survive a decode and re-encode.
		/// </summary>
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
