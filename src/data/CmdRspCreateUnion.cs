/*
 * Protobuf message carrying two nested messages, a DBUnionData as field 1 and a DBUnionUserData as
 * field 2.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdRspCreateUnion")]
	public class CmdRspCreateUnion : IExtensible
	{
		/// <summary>
		/// Both references start null, and a null one is not written, so after decoding either may
		/// be null if the sender left it unset.
		/// </summary>
		private DBUnionData _union_data = default(DBUnionData);
		[DefaultValue(default(DBUnionData))]
		[ProtoMember(1, IsRequired = false, Name="union_data", DataFormat = DataFormat.Default)]
		public DBUnionData union_data
		{
			get { return this._union_data; }
			set { this._union_data = value; }
		}
		private DBUnionUserData _union_user = default(DBUnionUserData);
		[DefaultValue(default(DBUnionUserData))]
		[ProtoMember(2, IsRequired = false, Name="union_user", DataFormat = DataFormat.Default)]
		public DBUnionUserData union_user
		{
			get { return this._union_user; }
			set { this._union_user = value; }
		}
		/// <summary>
		/// Unknown tags read from the wire are kept here.
		/// </summary>
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
