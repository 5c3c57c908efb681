/*
 * Protobuf message with one int, union_id, carried as field 1 in varint form.
 */
namespace data
{

	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdReqRefuseInvite")]
	public class CmdReqRefuseInvite : IExtensible
	{
		/// <summary>
		/// Zero is the DefaultValue, so it is not written, and a message without field 1 decodes to
		/// zero.
		/// </summary>
		private int _union_id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="union_id", DataFormat = DataFormat.TwosComplement)]
		public int union_id
		{
			get { return this._union_id; }
			set { this._union_id = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
