/*
 * Protobuf message holding one string, new_name, as field 1; protobuf-net maps it through the
 * contract attributes.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdReqChangeCityName")]
	public class CmdReqChangeCityName : IExtensible
	{
		private string _new_name = string.Empty;
		/// <summary>
		/// An empty string matches the default and is left off the wire, so the receiver then also
		/// sees an empty string.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name="new_name", DataFormat = DataFormat.Default)]
		public string new_name
		{
			get { return this._new_name; }
			set { this._new_name = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
