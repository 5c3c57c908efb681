/*
 * Protobuf message with two ints, refuse_user as field 1 and refuse_union as field 2, each sent as
 * a varint.
 */
namespace data
{

	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdRspNoticeRefuseInvite")]
	public class CmdRspNoticeRefuseInvite : IExtensible
	{
		/// <summary>
		/// A zero value is not written, and decoding a message without the tag leaves zero in
		/// place.
		/// </summary>
		private int _refuse_user = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="refuse_user", DataFormat = DataFormat.TwosComplement)]
		public int refuse_user
		{
			get { return this._refuse_user; }
			set { this._refuse_user = value; }
		}
		private int _refuse_union = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="refuse_union", DataFormat = DataFormat.TwosComplement)]
		public int refuse_union
		{
			get { return this._refuse_union; }
			set { this._refuse_union = value; }
		}
		/// <summary>
		/// Created on demand by GetExtensionObject when createIfMissing is true, otherwise left
		/// null.
		/// </summary>
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
