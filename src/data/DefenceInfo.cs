/*
 * Two protobuf-net messages are defined here. DefenceInfo is an id and num pair of ints with tags
 * 1 and 2. DBDefenceInfo holds three repeated lists of DefenceInfo plus five ulong fields. The
 * three lists (tags 1, 2 and 8) carry the same element type, so the list an entry sits in is the
 * only thing that tells its role apart on the wire. Both types keep unknown tags in their
 * extension objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
	[Serializable, ProtoContract(Name=@"DefenceInfo")]
	public class DefenceInfo : IExtensible
	{
		
		/// <summary>
		/// id and num are omitted at 0. A DefenceInfo with both at 0 still appears as a list
		/// element, written as a sub-message of length 0, so it keeps its place and count.
		/// </summary>
		private int _id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		private int _num = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"DBDefenceInfo")]
	public class DBDefenceInfo : IExtensible
	{
		/// <summary>
		/// In this read-only list each element is written as a length-delimited sub-message under
		/// tag 1. Reading into an existing instance appends to it.
		/// </summary>
		private readonly List<DefenceInfo> _defence_list = new List<DefenceInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"defence_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DefenceInfo> defence_list
		{
			get { return _defence_list; }
		}

		private readonly List<DefenceInfo> _destory_list = new List<DefenceInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"destory_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DefenceInfo> destory_list
		{
			get { return _destory_list; }
		}
		
		/// <summary>
		/// source1 to source5 use tags 3 to 7 as ulong varints and are omitted at 0. doing_info
		/// then continues at tag 8.
		/// </summary>
		private ulong _source1 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(3, IsRequired = false, Name=@"source1", DataFormat = DataFormat.TwosComplement)]
		public ulong source1
		{
			get { return _source1; }
			set { _source1 = value; }
		}
		
		private ulong _source2 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(4, IsRequired = false, Name=@"source2", DataFormat = DataFormat.TwosComplement)]
		public ulong source2
		{
			get { return _source2; }
			set { _source2 = value; }
		}
		
		private ulong _source3 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(5, IsRequired = false, Name=@"source3", DataFormat = DataFormat.TwosComplement)]
		public ulong source3
		{
			get { return _source3; }
			set { _source3 = value; }
		}
		
		private ulong _source4 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(6, IsRequired = false, Name=@"source4", DataFormat = DataFormat.TwosComplement)]
		public ulong source4
		{
			get { return _source4; }
			set { _source4 = value; }
		}
		
		private ulong _source5 = default(ulong);
		[DefaultValue(default(ulong))]
		[ProtoMember(7, IsRequired = false, Name=@"source5", DataFormat = DataFormat.TwosComplement)]
		public ulong source5
		{
			get { return _source5; }
			set { _source5 = value; }
		}

		/// <summary>
		/// Repeated fields are read back in the order they were written, so the order of items in
		/// each list survives a round trip.
		/// </summary>
		private readonly List<DefenceInfo> _doing_info = new List<DefenceInfo>();
		[global::ProtoBuf.ProtoMember(8, Name=@"doing_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<DefenceInfo> doing_info
		{
			get { return _doing_info; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
