/*
 * A protobuf-net message with three optional ints, inst_id at tag 1, quick at 2 and step at 3.
 */
namespace data
{
	/// <summary>
	/// Request to upgrade a building.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdReqBuildUpdate")]
	public class CmdReqBuildUpdate : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// inst_id is not written while 0, so a request with no building set encodes its other
		/// fields only.
		/// </summary>
		private int _inst_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int inst_id
		{
			get { return _inst_id; }
			set { _inst_id = value; }
		}
		
		/// <summary>
		/// quick and step match the same-named fields of CmdReqBuild but sit at tags 2 and 3 here,
		/// not 3 and 4.
		/// </summary>
		private int _quick = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quick
		{
			get { return _quick; }
			set { _quick = value; }
		}
		
		private int _step = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}
		/// <summary>
		/// Holds undeclared fields.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
