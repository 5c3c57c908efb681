/*
 * Declares protobuf-net message contracts for map data. MapCityNode combines a position, numeric
 * ids, name strings, a list of MapCityStatus entries, a prison_hero list and one extra
 * MapCityStatus in attack_status. MapCenterNode keeps a single int status with its own end time
 * instead of MapCityStatus entries. TitleInfo holds two ints. Zero scalars and empty strings are
 * not written, so after reading, an absent field and a default value look the same. Lists have
 * getters only and are filled in place during deserialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace data
{
		/// <summary>
		/// A type and end_time pair, used by MapCityNode both inside its status list and as
		/// attack_status. A zero type or end_time is not written and reads back as zero.
		/// </summary>
		[Serializable, ProtoContract(Name = @"MapCityStatus")]
		public class MapCityStatus : IExtensible
		{
			private int _type;
			/// <summary>
			/// TwosComplement writes a negative int as a ten-byte varint; for example, type = -1
			/// takes ten bytes after its tag. Switching this to ZigZag would change how existing
			/// bytes decode.
			/// </summary>
			[ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int type
			{
				get { return _type; }
				set { _type = value; }
			}
			private uint _end_time;
			[ProtoMember(2, IsRequired = false, Name = @"end_time", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(uint))]
			public uint end_time
			{
				get { return _end_time; }
				set { _end_time = value; }
			}
			private IExtension extensionObject;
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name = @"MapCityNode")]
		public class MapCityNode : IExtensible
		{
			private Position _position;
			[ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public Position position
			{
				get { return _position; }
				set { _position = value; }
			}
			private int _id;
			[ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int id
			{
				get { return _id; }
				set { _id = value; }
			}
			/// <summary>
			/// Starts as string.Empty to match DefaultValue(""). A message without a name therefore
			/// reads back as an empty string rather than null, and an empty name is not written.
			/// </summary>
			private string _name = string.Empty;
			[ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
			[DefaultValue("")]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			private string _unionname = string.Empty;
			[ProtoMember(4, IsRequired = false, Name = @"unionname", DataFormat = DataFormat.Default)]
			[DefaultValue("")]
			public string unionname
			{
				get { return _unionname; }
				set { _unionname = value; }
			}
			private int _level;
			[ProtoMember(5, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			/// <summary>
			/// Readonly and never null. protobuf-net adds decoded entries to this existing list, so
			/// deserializing into an instance that already holds entries appends to them instead of
			/// replacing them. Wire order follows list order.
			/// </summary>
			private readonly List<MapCityStatus> _status = new List<MapCityStatus>();
			[ProtoMember(6, Name = @"status", DataFormat = DataFormat.Default)]
			public List<MapCityStatus> status
			{
				get { return _status; }
			}

			private int _base_k;
			[ProtoMember(7, IsRequired = false, Name = @"base_k", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int base_k
			{
				get { return _base_k; }
				set { _base_k = value; }
			}
			private int _union_id;
			[ProtoMember(8, IsRequired = false, Name = @"union_id", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int union_id
			{
				get { return _union_id; }
				set { _union_id = value; }
			}
			/// <summary>
			/// A repeated int without IsPacked, so each element is written with its own tag; three
			/// entries cost three tags.
			/// </summary>
			private readonly List<int> _prison_hero = new List<int>();
			[ProtoMember(9, Name = @"prison_hero", DataFormat = DataFormat.TwosComplement)]
			public List<int> prison_hero
			{
				get { return _prison_hero; }
			}
		
			/// <summary>
			/// A single status kept apart from the status list; it stays null when absent from the
			/// input.
			/// </summary>
			private MapCityStatus _attack_status;
			[ProtoMember(10, IsRequired = false, Name = @"attack_status", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public MapCityStatus attack_status
			{
				get { return _attack_status; }
				set { _attack_status = value; }
			}
			private IExtension extensionObject;
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name = @"MapCenterNode")]
		public class MapCenterNode : IExtensible
		{
			private Position _position;
			[ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public Position position
			{
				get { return _position; }
				set { _position = value; }
			}
			private int _status;
			[ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int status
			{
				get { return _status; }
				set { _status = value; }
			}
			private uint _status_end_time;
			[ProtoMember(3, IsRequired = false, Name = @"status_end_time", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(uint))]
			public uint status_end_time
			{
				get { return _status_end_time; }
				set { _status_end_time = value; }
			}
			private int _union_id;
			[ProtoMember(4, IsRequired = false, Name = @"union_id", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int union_id
			{
				get { return _union_id; }
				set { _union_id = value; }
			}
			/// <summary>
			/// Same in-place filling and unpacked encoding as MapCityNode.prison_hero.
			/// </summary>
			private readonly List<int> _prison_hero = new List<int>();
			[ProtoMember(5, Name = @"prison_hero", DataFormat = DataFormat.TwosComplement)]
			public List<int> prison_hero
			{
				get { return _prison_hero; }
			}
		
			private int _user_id;
			[ProtoMember(6, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int user_id
			{
				get { return _user_id; }
				set { _user_id = value; }
			}
			private IExtension extensionObject;
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
				
		/// <summary>
		/// Pairs title_id with own; both ints are omitted from the output when zero.
		/// </summary>
		[Serializable, ProtoContract(Name = @"TitleInfo")]
		public class TitleInfo : IExtensible
		{
			private int _title_id;
			/// <summary>
			/// Fully qualified name of the same DefaultValueAttribute used elsewhere; its order
			/// relative to ProtoMember has no effect.
			/// </summary>
			[System.ComponentModel.DefaultValue(default(int))]
			[ProtoMember(1, IsRequired = false, Name = @"title_id", DataFormat = DataFormat.TwosComplement)]
			public int title_id
			{
				get { return _title_id; }
				set { _title_id = value; }
			}
			private int _own;
			[System.ComponentModel.DefaultValue(default(int))]
			[ProtoMember(2, IsRequired = false, Name = @"own", DataFormat = DataFormat.TwosComplement)]
			public int own
			{
				get { return _own; }
				set { _own = value; }
			}
			private IExtension extensionObject;
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
