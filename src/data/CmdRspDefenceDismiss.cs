/*
 * Protobuf message with a nested DefenceInfo as field 1 and an int type as field 2, the same
 * layout as CmdReqDefenceDismiss.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdRspDefenceDismiss")]
	public class CmdRspDefenceDismiss : IExtensible
	{
		/// <summary>
		/// Null until set. A null value is omitted on write, and a decoded message without tag 1
		/// leaves it null.
		/// </summary>
		private DefenceInfo _defence_info = default(DefenceInfo);
		[DefaultValue(default(DefenceInfo))]
		[ProtoMember(1, IsRequired = false, Name="defence_info", DataFormat = DataFormat.Default)]
		public DefenceInfo defence_info
		{
			get { return this._defence_info; }
			set { this._defence_info = value; }
		}
		private int _type = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return this._type; }
			set { this._type = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	

}
