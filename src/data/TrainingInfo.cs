/*
 * Six int fields with tags 1 to 6 and one nested ArmyDesc under tag 7 form a protobuf-net message,
 * and DBArmyDesc refers to it through its training_info member. Scalars equal to 0 and a null
 * army_desc are left out of the output, so an instance with nothing set writes zero bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
	[Serializable, ProtoContract(Name=@"TrainingInfo")]
	public class TrainingInfo : IExtensible
	{
		
		/// <summary>
		/// source1 to source6 are signed ints written as plain varints: 1 costs one byte and -1
		/// costs ten. An absent tag reads back as 0.
		/// </summary>
		private int _source1 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"source1", DataFormat = DataFormat.TwosComplement)]
		public int source1
		{
			get { return _source1; }
			set { _source1 = value; }
		}
		
		private int _source2 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"source2", DataFormat = DataFormat.TwosComplement)]
		public int source2
		{
			get { return _source2; }
			set { _source2 = value; }
		}
		
		private int _source3 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"source3", DataFormat = DataFormat.TwosComplement)]
		public int source3
		{
			get { return _source3; }
			set { _source3 = value; }
		}
		
		private int _source4 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"source4", DataFormat = DataFormat.TwosComplement)]
		public int source4
		{
			get { return _source4; }
			set { _source4 = value; }
		}
		
		private int _source5 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"source5", DataFormat = DataFormat.TwosComplement)]
		public int source5
		{
			get { return _source5; }
			set { _source5 = value; }
		}
		
		private int _source6 = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"source6", DataFormat = DataFormat.TwosComplement)]
		public int source6
		{
			get { return _source6; }
			set { _source6 = value; }
		}
		
		/// <summary>
		/// This is null by default, and an absent tag leaves it null, so readers must check it.
		/// When set, it is written as a length-delimited sub-message under tag 7.
		/// </summary>
		private ArmyDesc _army_desc = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"army_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public ArmyDesc army_desc
		{
			get { return _army_desc; }
			set { _army_desc = value; }
		}
		/// <summary>
		/// Tags this class does not declare, such as 8 and above, are stored here when read. They
		/// are written back out on the next serialization.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
