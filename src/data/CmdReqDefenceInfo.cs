/*
 * Protobuf message with one int, revert, as field 1 in varint form.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdReqDefenceInfo")]
	public class CmdReqDefenceInfo : IExtensible
	{
		/// <summary>
		/// A revert of zero equals the default and is not sent, so readers cannot tell it from an
		/// absent field.
		/// </summary>
		private int _revert = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name="revert", DataFormat = DataFormat.TwosComplement)]
		public int revert
		{
			get { return this._revert; }
			set { this._revert = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
