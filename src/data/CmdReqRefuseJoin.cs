/*
 * Protobuf message with one int, user, as field 1.
 */
namespace data
{

	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdReqRefuseJoin")]
	public class CmdReqRefuseJoin : IExtensible
	{
		/// <summary>
		/// A zero user is left out on write; a reader seeing no field 1 keeps the zero default.
		/// </summary>
		private int _user = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="user", DataFormat = DataFormat.TwosComplement)]
		public int user
		{
			get { return this._user; }
			set { this._user = value; }
		}
		/// <summary>
		/// Keeps unknown fields from the input so they can be serialized again.
		/// </summary>
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
