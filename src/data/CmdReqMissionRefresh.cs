/*
 * Protobuf message with an enum type as field 1 and an int inst_id as field 2.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdReqMissionRefresh")]
	public class CmdReqMissionRefresh : IExtensible
	{
		/// <summary>
		/// Defaults to ALL_MISSION. While it holds that value it is omitted on write, and a reader
		/// missing field 1 gets ALL_MISSION back. The enum travels as its integer value in a
		/// varint.
		/// </summary>
		private MissionKind _type = MissionKind.ALL_MISSION;
		[DefaultValue(MissionKind.ALL_MISSION)]
		[ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		public MissionKind type
		{
			get { return this._type; }
			set { this._type = value; }
		}
		private int _inst_id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="inst_id", DataFormat = DataFormat.TwosComplement)]
		public int inst_id
		{
			get { return this._inst_id; }
			set { this._inst_id = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
