/*
 * ReseachInfo is a protobuf-net message whose tag 1 is a repeated list of ReaeachClassInfo
 * entries, each a class_type and id pair of ints. Five int fields with tags 2 to 6 follow the
 * list. The wire data carries only tags and values, so renaming a C# member does not change the
 * encoding, but changing a tag number does. Both types keep unknown tags in their extension
 * objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
	[Serializable, ProtoContract(Name=@"ReaeachClassInfo")]
	public class ReaeachClassInfo : IExtensible
	{
		
		/// <summary>
		/// class_type and id use tags 1 and 2 and are omitted at 0. An entry with both at 0 is
		/// still written as an empty element, so it keeps its position in id_list.
		/// </summary>
		private int _class_type = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"class_type", DataFormat = DataFormat.TwosComplement)]
		public int class_type
		{
			get { return _class_type; }
			set { _class_type = value; }
		}
		
		private int _id = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"ReseachInfo")]
	public class ReseachInfo : IExtensible
	{
		/// <summary>
		/// Duplicate pairs are kept as separate entries, because a List accepts them. This
		/// read-only list is appended to when an existing instance is deserialized into.
		/// </summary>
		private readonly List<ReaeachClassInfo> _id_list = new List<ReaeachClassInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"id_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ReaeachClassInfo> id_list
		{
			get { return _id_list; }
		}
		
		/// <summary>
		/// source1 to source5 are signed ints with tags 2 to 6, omitted at 0. A negative value
		/// takes ten bytes.
		/// </summary>
		private int _source1 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"source1", DataFormat = DataFormat.TwosComplement)]
		public int source1
		{
			get { return _source1; }
			set { _source1 = value; }
		}
		
		private int _source2 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"source2", DataFormat = DataFormat.TwosComplement)]
		public int source2
		{
			get { return _source2; }
			set { _source2 = value; }
		}
		
		private int _source3 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"source3", DataFormat = DataFormat.TwosComplement)]
		public int source3
		{
			get { return _source3; }
			set { _source3 = value; }
		}
		
		private int _source4 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"source4", DataFormat = DataFormat.TwosComplement)]
		public int source4
		{
			get { return _source4; }
			set { _source4 = value; }
		}
		
		private int _source5 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"source5", DataFormat = DataFormat.TwosComplement)]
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
