/*
 * Holds the fields of one request message for protobuf-net. The properties only store and return
 * their backing fields, and the attributes fix the field numbers 1 to 3 and how each is encoded.
 */
namespace data
{
	/// <summary>
	/// Request to send troops against a monster inside the city.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqMonsterInsideAttack")]
	public class CmdReqMonsterInsideAttack : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Stays null unless set; a null value is left out, so field 1 is then absent from the
		/// bytes.
		/// </summary>
		private data.ArmyInfo _army_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public data.ArmyInfo army_info
		{
			get { return _army_info; }
			set { _army_info = value; }
		}
		
		/// <summary>
		/// Written as a varint under tag byte 0x10, that is (2 &lt;&lt; 3) | 0, so step = 5 becomes
		/// 10 05, and zero is not sent.
		/// </summary>
		private int _step = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}
		
		private int _pos = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
