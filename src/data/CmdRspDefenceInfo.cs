/*
 * Protobuf message wrapping one nested DBDefenceInfo as field 1.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdRspDefenceInfo")]
	public class CmdRspDefenceInfo : IExtensible
	{
		/// <summary>
		/// Defaults to null and is only written when set, as a length-prefixed nested message. A
		/// receiver must allow for null when the sender omitted it.
		/// </summary>
		private DBDefenceInfo _defence_info = default(DBDefenceInfo);
		[DefaultValue(default(DBDefenceInfo))]
		[ProtoMember(1, IsRequired = false, Name="defence_info", DataFormat = DataFormat.Default)]
		public DBDefenceInfo defence_info
		{
			get { return this._defence_info; }
			set { this._defence_info = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
