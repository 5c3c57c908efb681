/*
 * Five int fields with tags 1 to 5 form one protobuf-net message, each written as a plain varint
 * and left out of the output while it holds 0. A negative value is sign-extended, so -1 takes ten
 * bytes. Unknown tags read from a stream are kept in the extension object, so they are written out
 * again when the instance is re-serialized.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
	[Serializable, ProtoContract(Name=@"BuildingBaseInfo")]
	public class BuildingBaseInfo : IExtensible
	{
		
		/// <summary>
		/// The DefaultValue of 0 together with IsRequired false means a 0 is never written. A
		/// missing tag therefore reads back as 0 from this initializer.
		/// </summary>
		private int _inst = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"inst", DataFormat = DataFormat.TwosComplement)]
		public int inst
		{
			get { return _inst; }
			set { _inst = value; }
		}
		
		private int _pos = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		
		private int _type = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _level = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		private int _status = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
