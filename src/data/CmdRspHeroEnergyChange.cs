/*
 * Sends the hero's energy as a signed int at tag 1 and charge_energy_time as an unsigned int at
 * tag 2. Both are plain varints and are skipped when zero.
 */
namespace data
{
	/// <summary>
	/// Notice of the hero's energy and when it charges next.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspHeroEnergyChange")]
	public class CmdRspHeroEnergyChange : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A zero energy is not written, and the receiver still reads 0 because the field starts at
		/// default(int).
		/// </summary>
		private int _energy = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int energy
		{
			get { return _energy; }
			set { _energy = value; }
		}
		
		/// <summary>
		/// Unsigned, so it holds values up to 4294967295. 0 is the default and is omitted.
		/// </summary>
		private uint _charge_energy_time = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"charge_energy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint charge_energy_time
		{
			get { return _charge_energy_time; }
			set { _charge_energy_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
