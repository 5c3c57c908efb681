/*
 * Protobuf message carrying an enum type, a nested DBMissionData, a nested DBItemInfo, an int cash
 * and an int inst_id, tagged 1 to 5. The two nested messages default to null and are only written
 * when set, and the ints are skipped at zero.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdRspMissionRefresh")]
	public class CmdRspMissionRefresh : IExtensible
	{
		/// <summary>
		/// Defaults to ALL_MISSION, which is therefore not put on the wire; an absent tag 1 reads
		/// back as ALL_MISSION.
		/// </summary>
		private MissionKind _type = MissionKind.ALL_MISSION;
		[DefaultValue(MissionKind.ALL_MISSION)]
		[ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		public MissionKind type
		{
			get { return this._type; }
			set { this._type = value; }
		}
		/// <summary>
		/// Null after decoding if the sender left it unset, so read it with a null check.
		/// </summary>
		private DBMissionData _mission_data = default(DBMissionData);
		[DefaultValue(default(DBMissionData))]
		[ProtoMember(2, IsRequired = false, Name="mission_data", DataFormat = DataFormat.Default)]
		public DBMissionData mission_data
		{
			get { return this._mission_data; }
			set { this._mission_data = value; }
		}
		private DBItemInfo _item_info = default(DBItemInfo);
		[DefaultValue(default(DBItemInfo))]
		[ProtoMember(3, IsRequired = false, Name="item_info", DataFormat = DataFormat.Default)]
		public DBItemInfo item_info
		{
			get { return this._item_info; }
			set { this._item_info = value; }
		}
		private int _cash = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name="cash", DataFormat = DataFormat.TwosComplement)]
		public int cash
		{
			get { return this._cash; }
			set { this._cash = value; }
		}
		private int _inst_id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name="inst_id", DataFormat = DataFormat.TwosComplement)]
		public int inst_id
		{
			get { return this._inst_id; }
			set { this._inst_id = value; }
		}
		/// <summary>
		/// Holds fields with tags this class does not declare.
		/// </summary>
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
