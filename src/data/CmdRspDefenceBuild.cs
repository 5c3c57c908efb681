/*
 * Protobuf message with a repeated DefenceInfo list as field 1, two nested messages as fields 3
 * and 4, and three ints. protobuf-net writes list entries one by one under tag 1 and skips the
 * ints at zero and the nested messages left null.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdRspDefenceBuild")]
	public class CmdRspDefenceBuild : IExtensible
	{
		/// <summary>
		/// Getter-only and never null. When merging, protobuf-net adds to this instance's list, so
		/// a reused object keeps the entries from an earlier decode.
		/// </summary>
		private readonly List<DefenceInfo> _defence_info = new List<DefenceInfo>();
		[ProtoMember(1, Name="defence_info", DataFormat = DataFormat.Default)]
		public List<DefenceInfo> defence_info
		{
			get { return this._defence_info; }
		}

		private int _cash = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="cash", DataFormat = DataFormat.TwosComplement)]
		public int cash
		{
			get { return this._cash; }
			set { this._cash = value; }
		}
		/// <summary>
		/// Both nested messages default to null, so a reader that gets neither tag 3 nor tag 4 must
		/// handle null.
		/// </summary>
		private ProgressInfo _progress_info = default(ProgressInfo);
		[DefaultValue(default(ProgressInfo))]
		[ProtoMember(3, IsRequired = false, Name="progress_info", DataFormat = DataFormat.Default)]
		public ProgressInfo progress_info
		{
			get { return this._progress_info; }
			set { this._progress_info = value; }
		}
		private SourceChangeInfo _source_change_info = default(SourceChangeInfo);
		[DefaultValue(default(SourceChangeInfo))]
		[ProtoMember(4, IsRequired = false, Name="source_change_info", DataFormat = DataFormat.Default)]
		public SourceChangeInfo source_change_info
		{
			get { return this._source_change_info; }
			set { this._source_change_info = value; }
		}
		private int _type = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return this._type; }
			set { this._type = value; }
		}
		/// <summary>
		/// Zero is the default and is not sent, so a zero defence_flag and an absent one look alike
		/// to the reader.
		/// </summary>
		private int _defence_flag = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name="defence_flag", DataFormat = DataFormat.TwosComplement)]
		public int defence_flag
		{
			get { return this._defence_flag; }
			set { this._defence_flag = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
