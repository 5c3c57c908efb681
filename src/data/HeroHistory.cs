/*
 * Lists HeroDieInfo entries under tag 1 for protobuf-net. The list is created once and never
 * replaced, so reading into an existing instance adds entries after those already there.
 */
namespace data
{
	/// <summary>
	/// The archives: heroes that died.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroHistory")]
	public class HeroHistory : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// The order is the order on the wire; nothing here sorts by die_time.
		/// </summary>
		private readonly global::System.Collections.Generic.List<data.HeroDieInfo> _hero_die_list = new global::System.Collections.Generic.List<data.HeroDieInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"hero_die_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<data.HeroDieInfo> hero_die_list
		{
			get { return _hero_die_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
