/*
 * A protobuf-net message holds two repeated ArmyDesc lists with tags 1 and 2, followed by five
 * signed int fields with tags 3 to 7. A negative value is accepted in any of the five and costs
 * ten bytes on the wire. Unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
	[Serializable, ProtoContract(Name=@"HospitalInfo")]
	public class HospitalInfo : IExtensible
	{
		/// <summary>
		/// Both lists hold ArmyDesc, so only the tag, 1 here and 2 below, decides which list an
		/// entry lands in when read. This read-only list is appended to on deserialization.
		/// </summary>
		private readonly List<ArmyDesc> _hurt_army = new List<ArmyDesc>();
		[ProtoMember(1, Name=@"hurt_army", DataFormat = DataFormat.Default)]
		public List<ArmyDesc> hurt_army
		{
			get { return _hurt_army; }
		}

		private readonly List<ArmyDesc> _repear_army = new List<ArmyDesc>();
		[global::ProtoBuf.ProtoMember(2, Name=@"repear_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ArmyDesc> repear_army
		{
			get { return _repear_army; }
		}
		
		/// <summary>
		/// source1 to source5 are omitted while 0, and an absent tag reads back as 0. As a result,
		/// a set 0 and an unset field cannot be told apart.
		/// </summary>
		private int _source1 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"source1", DataFormat = DataFormat.TwosComplement)]
		public int source1
		{
			get { return _source1; }
			set { _source1 = value; }
		}
		
		private int _source2 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"source2", DataFormat = DataFormat.TwosComplement)]
		public int source2
		{
			get { return _source2; }
			set { _source2 = value; }
		}
		
		private int _source3 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"source3", DataFormat = DataFormat.TwosComplement)]
		public int source3
		{
			get { return _source3; }
			set { _source3 = value; }
		}
		
		private int _source4 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"source4", DataFormat = DataFormat.TwosComplement)]
		public int source4
		{
			get { return _source4; }
			set { _source4 = value; }
		}
		
		private int _source5 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name=@"source5", DataFormat = DataFormat.TwosComplement)]
		public int source5
		{
			get { return _source5; }
			set { _source5 = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
