/*
 * Single optional int field 1 that shares its number, name and type with CmdReqChangeLeader, so
 * both produce identical bytes for the same value.
 */
namespace data
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdRspChangeLeader")]
	public class CmdRspChangeLeader : global::ProtoBuf.IExtensible
	{
		
		private int _new_leader = default(int);
		/// <summary>
		/// Zero is never written, so a decoded zero may mean the sender sent zero or sent nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int new_leader
		{
			get { return _new_leader; }
			set { _new_leader = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
