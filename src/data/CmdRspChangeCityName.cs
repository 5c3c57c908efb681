/*
 * Protobuf message with a string new_name, an int cash and a nested DBItemInfo, tagged 1 to 3.
 * protobuf-net skips each one that still holds its default: empty string, zero or null.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdRspChangeCityName")]
	public class CmdRspChangeCityName : IExtensible
	{
		private string _new_name = string.Empty;
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name="new_name", DataFormat = DataFormat.Default)]
		public string new_name
		{
			get { return this._new_name; }
			set { this._new_name = value; }
		}
		private int _cash = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name="cash", DataFormat = DataFormat.TwosComplement)]
		public int cash
		{
			get { return this._cash; }
			set { this._cash = value; }
		}
		/// <summary>
		/// Null by default. When not null, the DBItemInfo is written as a length-prefixed nested
		/// message under tag 3, and if tag 3 never arrives it stays null.
		/// </summary>
		private DBItemInfo _item_info = default(DBItemInfo);
		[DefaultValue(default(DBItemInfo))]
		[ProtoMember(3, IsRequired = false, Name="item_info", DataFormat = DataFormat.Default)]
		public DBItemInfo item_info
		{
			get { return this._item_info; }
			set { this._item_info = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
