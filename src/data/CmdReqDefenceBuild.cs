/*
 * Protobuf message that pairs a repeated list of DefenceInfo entries with eight optional ints
 * tagged 2 to 9. protobuf-net writes each list element as its own field-1 entry and skips every
 * int still at zero. When reading, it fills the existing list through the getter, since the
 * property has no setter.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdReqDefenceBuild")]
	public class CmdReqDefenceBuild : IExtensible
	{
		/// <summary>
		/// Readonly and created up front, so the list is never null and an empty list writes
		/// nothing. Merging into an existing instance appends to the items already present rather
		/// than replacing them.
		/// </summary>
		private readonly List<DefenceInfo> _defence_info = new List<DefenceInfo>();
		[ProtoMember(1, Name="defence_info", DataFormat = DataFormat.Default)]
		public List<DefenceInfo> defence_info
		{
			get { return this._defence_info; }
		}

		/// <summary>
		/// The five sourceN fields use tags 2 to 6 in order; a zero in any of them is omitted and
		/// reads back as zero.
		/// </summary>
		private int _source1 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="source1", DataFormat = DataFormat.TwosComplement)]
		public int source1
		{
			get { return this._source1; }
			set { this._source1 = value; }
		}
		private int _source2 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name="source2", DataFormat = DataFormat.TwosComplement)]
		public int source2
		{
			get { return this._source2; }
			set { this._source2 = value; }
		}
		private int _source3 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name="source3", DataFormat = DataFormat.TwosComplement)]
		public int source3
		{
			get { return this._source3; }
			set { this._source3 = value; }
		}
		private int _source4 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name="source4", DataFormat = DataFormat.TwosComplement)]
		public int source4
		{
			get { return this._source4; }
			set { this._source4 = value; }
		}
		private int _source5 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name="source5", DataFormat = DataFormat.TwosComplement)]
		public int source5
		{
			get { return this._source5; }
			set { this._source5 = value; }
		}
		/// <summary>
		/// Negative values are encoded as ten-byte varints under TwosComplement.
		/// </summary>
		private int _cash = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name="cash", DataFormat = DataFormat.TwosComplement)]
		public int cash
		{
			get { return this._cash; }
			set { this._cash = value; }
		}
		private int _use_time = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name="use_time", DataFormat = DataFormat.TwosComplement)]
		public int use_time
		{
			get { return this._use_time; }
			set { this._use_time = value; }
		}
		private int _type = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return this._type; }
			set { this._type = value; }
		}
		/// <summary>
		/// Stores fields with unknown tags met while reading, so they are written out again instead
		/// of lost.
		/// </summary>
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	

}
