/*
 * Protobuf message with five optional fields, two ints and three strings, tagged 1 to 5. Any field
 * that still holds its default (empty string or zero) is skipped when protobuf-net writes the
 * message, so an untouched instance encodes to zero bytes.
 */
namespace data
{
	
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::ProtoBuf;

	[Serializable, ProtoContract(Name="CmdReqCreateUnion")]
	public class CmdReqCreateUnion : IExtensible
	{
		private string _name = string.Empty;
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return this._name; }
			set { this._name = value; }
		}
		private string _nick = string.Empty;
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name="nick", DataFormat = DataFormat.Default)]
		public string nick
		{
			get { return this._nick; }
			set { this._nick = value; }
		}
		/// <summary>
		/// Tag numbers 1 to 5 fix the wire layout; renumbering any member breaks decoding by peers
		/// still using the old tags.
		/// </summary>
		private int _word = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name="word", DataFormat = DataFormat.TwosComplement)]
		public int word
		{
			get { return this._word; }
			set { this._word = value; }
		}
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative pic takes ten bytes while small
		/// positives take one.
		/// </summary>
		private int _pic = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name="pic", DataFormat = DataFormat.TwosComplement)]
		public int pic
		{
			get { return this._pic; }
			set { this._pic = value; }
		}
		private string _notice = string.Empty;
		[DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name="notice", DataFormat = DataFormat.Default)]
		public string notice
		{
			get { return this._notice; }
			set { this._notice = value; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
