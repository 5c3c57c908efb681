/*
 * Declares protobuf-net contracts for item purchase and army data. CmdReqBuyItem and CmdRspBuyItem
 * carry item_id and item_num, and the response adds cash. ArmyShowInfo describes one army with an
 * id, a name, a type, two Position values, timing ints, inst_id, a string index, status, param,
 * ani_param and union_id. ArmyInfo nests an ArmyShowInfo with repeated ArmyDesc and ArmySource
 * lists plus hero fields, CityStatus holds a type and two time ints, and OutArmySourceInfo wraps
 * an ArmyInfo with counters. The types nest by reference, so one write serializes the whole tree,
 * and every class keeps an extension store for unknown tags.
 */
#pragma warning disable 414, 1591

using System;
using ProtoBuf;
using System.ComponentModel;
using System.Collections.Generic;
namespace data{
	/// <summary>
	/// Request body for a purchase. item_id and item_num are plain ints with no check here, so a
	/// zero or negative count is carried as given, and a negative one costs ten bytes on the wire.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdReqBuyItem")]
	public class CmdReqBuyItem : IExtensible
	{
		public CmdReqBuyItem() {}
		
		private int _item_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _item_num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Response body that repeats item_id and item_num beside cash. Any of the three left at 0 is
	/// omitted from the encoding.
	/// </summary>
	[Serializable, ProtoContract(Name="CmdRspBuyItem")]
	public class CmdRspBuyItem : IExtensible
	{
		public CmdRspBuyItem() {}
		
		private int _item_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _item_num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		/// <summary>
		/// cash is a signed int. Under TwosComplement a negative value takes ten bytes, while 0 is
		/// not written at all.
		/// </summary>
		private int _cash;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds one soldier_type and soldier_num pair; ArmyInfo keeps a repeated list of these under
	/// its tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name="ArmyDesc")]
	public class ArmyDesc : IExtensible
	{
		public ArmyDesc() {}
		
		private int _soldier_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="soldier_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int soldier_type
		{
			get { return _soldier_type; }
			set { _soldier_type = value; }
		}
		private int _soldier_num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="soldier_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int soldier_num
		{
			get { return _soldier_num; }
			set { _soldier_num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Three ints under tags 1 to 3. A Position with k, x and y all 0 encodes as an empty body, so
	/// when it is referenced it still appears on the wire but carries no fields.
	/// </summary>
	[Serializable, ProtoContract(Name="Position")]
	public class Position : IExtensible
	{
		public Position() {}
		
		private int _k;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="k", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int k
		{
			get { return _k; }
			set { _k = value; }
		}
		private int _x;
		/// <summary>
		/// As a worked case, x = 300 encodes as key 0x10 followed by the two varint bytes 0xAC
		/// 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		private int _y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Nested fields and scalars mix here: tags 4 and 5 hold length-prefixed Position messages, and
	/// the rest are varints or strings. No relation between from, target, begin_time and total_time
	/// is enforced.
	/// </summary>
	[Serializable, ProtoContract(Name="ArmyShowInfo")]
	public class ArmyShowInfo : IExtensible
	{
		public ArmyShowInfo() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// from and target default to null and are written only when set. A reader that sees no tag
		/// 4 or 5 leaves them null, so callers must check before reading k, x or y.
		/// </summary>
		private data.Position _from = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="from", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public data.Position from
		{
			get { return _from; }
			set { _from = value; }
		}
		private data.Position _target = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="target", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public data.Position target
		{
			get { return _target; }
			set { _target = value; }
		}
		/// <summary>
		/// begin_time and total_time are 32-bit ints written as varints, and the class does no
		/// arithmetic on them.
		/// </summary>
		private int _begin_time;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int begin_time
		{
			get { return _begin_time; }
			set { _begin_time = value; }
		}
		private int _total_time;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		/// <summary>
		/// inst_id at tag 8 and union_id at tag 13 each take a one-byte key, since any tag up to 15
		/// fits in a single key byte.
		/// </summary>
		private int _inst_id;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int inst_id
		{
			get { return _inst_id; }
			set { _inst_id = value; }
		}
		/// <summary>
		/// index is a string, not an int. It defaults to empty, so an empty index is not written
		/// and reads back as empty.
		/// </summary>
		private string _index = "";
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="index", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string index
		{
			get { return _index; }
			set { _index = value; }
		}
		private int _status;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private int _param;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		private int _ani_param;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="ani_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int ani_param
		{
			get { return _ani_param; }
			set { _ani_param = value; }
		}
		private int _union_id;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="union_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int union_id
		{
			get { return _union_id; }
			set { _union_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds a type and num pair, carried in the repeated tag 3 of ArmyInfo.
	/// </summary>
	[Serializable, ProtoContract(Name="ArmySource")]
	public class ArmySource : IExtensible
	{
		public ArmySource() {}
		
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Aggregates one army. show_info may be null, the two lists are get-only and are filled by
	/// appending on read, and hero_id and hero_army are independent ints.
	/// </summary>
	[Serializable, ProtoContract(Name="ArmyInfo")]
	public class ArmyInfo : IExtensible
	{
		public ArmyInfo() {}
		
		private data.ArmyShowInfo _show_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="show_info", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public data.ArmyShowInfo show_info
		{
			get { return _show_info; }
			set { _show_info = value; }
		}
		/// <summary>
		/// Each ArmyDesc is written as its own length-prefixed tag-2 record in list order and is
		/// read back in that order. An empty list writes no tag 2.
		/// </summary>
		private readonly List<data.ArmyDesc> _army_desc = new List<data.ArmyDesc>();
		[global::ProtoBuf.ProtoMember(2, Name="army_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<data.ArmyDesc> army_desc
		{
			get { return _army_desc; }
		}
		
		/// <summary>
		/// Follows the same pattern at tag 3: entries are appended on read, so deserializing into
		/// an ArmyInfo that already holds sources adds to them.
		/// </summary>
		private readonly List<data.ArmySource> _army_source = new List<data.ArmySource>();
		[global::ProtoBuf.ProtoMember(3, Name="army_source", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<data.ArmySource> army_source
		{
			get { return _army_source; }
		}
		
		private int _hero_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		private int _hero_army;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="hero_army", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int hero_army
		{
			get { return _hero_army; }
			set { _hero_army = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Three ints with no checks; begintime and lasttime are not compared here.
	/// </summary>
	[Serializable, ProtoContract(Name="CityStatus")]
	public class CityStatus : IExtensible
	{
		public CityStatus() {}
		
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _begintime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int begintime
		{
			get { return _begintime; }
			set { _begintime = value; }
		}
		private int _lasttime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="lasttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int lasttime
		{
			get { return _lasttime; }
			set { _lasttime = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Wraps an ArmyInfo under tag 1 beside begintime, getnum, getspeed, got and param. Because
	/// army_info is a reference, the full nested ArmyShowInfo and its lists travel inside it.
	/// </summary>
	[Serializable, ProtoContract(Name="OutArmySourceInfo")]
	public class OutArmySourceInfo : IExtensible
	{
		public OutArmySourceInfo() {}
		
		/// <summary>
		/// army_info is null by default, and when it is absent the counters can still arrive alone.
		/// </summary>
		private data.ArmyInfo _army_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="army_info", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public data.ArmyInfo army_info
		{
			get { return _army_info; }
			set { _army_info = value; }
		}
		private int _begintime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int begintime
		{
			get { return _begintime; }
			set { _begintime = value; }
		}
		/// <summary>
		/// getnum, getspeed and got are stored separately, and this class derives no value from the
		/// others.
		/// </summary>
		private int _getnum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="getnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int getnum
		{
			get { return _getnum; }
			set { _getnum = value; }
		}
		private int _getspeed;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="getspeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int getspeed
		{
			get { return _getspeed; }
			set { _getspeed = value; }
		}
		private int _got;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="got", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int got
		{
			get { return _got; }
			set { _got = value; }
		}
		private int _param;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		/// <summary>
		/// As in every class here, the extension store keeps tags not declared above, so extra
		/// fields from a sender pass through this type when it is serialized again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
#pragma warning restore 414, 1591
