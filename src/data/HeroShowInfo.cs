/*
 * Describes a hero and its owner as five optional protobuf fields, two strings and three ints.
 * Strings start empty and ints start at zero, and a field equal to that start value is not
 * written, so empty and missing look the same after a round trip.
 */
namespace data
{
	/// <summary>
	/// What the archives show of a hero and its owner.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroShowInfo")]
	public class HeroShowInfo : global::ProtoBuf.IExtensible
	{
		
		private string _hero_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string hero_name
		{
			get { return _hero_name; }
			set { _hero_name = value; }
		}
		
		/// <summary>
		/// An int written as TwosComplement is a plain varint, so a negative id takes ten bytes on
		/// the wire.
		/// </summary>
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		/// <summary>
		/// Also a signed int, so a negative uin costs ten bytes in the same way, and zero is not
		/// sent at all.
		/// </summary>
		private int _uin = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uin
		{
			get { return _uin; }
			set { _uin = value; }
		}
		
		/// <summary>
		/// The default "" matches the field's start value, so a new instance writes no uin_name at
		/// all.
		/// </summary>
		private string _uin_name = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"uin_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string uin_name
		{
			get { return _uin_name; }
			set { _uin_name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
