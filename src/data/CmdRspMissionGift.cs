/*
 * Protobuf message with six fields tagged 1 to 6: an enum type, an int inst_id, a repeated
 * AwardInfo list, a nested SourceChangeInfo, a uint score_begin_time and an int vip_count.
 * protobuf-net skips fields at their defaults and writes each list entry as its own tag 3 field.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdRspMissionGift")]
	public class CmdRspMissionGift : IExtensible
	{
		/// <summary>
		/// ALL_MISSION is the default, so it is omitted on write and restored when tag 1 is
		/// missing.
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
		/// <summary>
		/// Getter-only and never null. Merging appends to it, so a reused instance accumulates
		/// awards.
		/// </summary>
		private readonly List<AwardInfo> _award_list = new List<AwardInfo>();
		[ProtoMember(3, Name="award_list", DataFormat = DataFormat.Default)]
		public List<AwardInfo> award_list
		{
			get { return this._award_list; }
		}

		private SourceChangeInfo _source_change_info = default(SourceChangeInfo);
		[DefaultValue(default(SourceChangeInfo))]
		[ProtoMember(4, IsRequired = false, Name="source_change_info", DataFormat = DataFormat.Default)]
		public SourceChangeInfo source_change_info
		{
			get { return this._source_change_info; }
			set { this._source_change_info = value; }
		}
		/// <summary>
		/// A uint under TwosComplement is a plain varint, so values above int.MaxValue still fit,
		/// taking five bytes.
		/// </summary>
		private uint _score_begin_time = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(5, IsRequired = false, Name="score_begin_time", DataFormat = DataFormat.TwosComplement)]
		public uint score_begin_time
		{
			get { return this._score_begin_time; }
			set { this._score_begin_time = value; }
		}
		private int _vip_count = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name="vip_count", DataFormat = DataFormat.TwosComplement)]
		public int vip_count
		{
			get { return this._vip_count; }
			set { this._vip_count = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
