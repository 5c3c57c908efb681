/*
 * Four repeated lists of other contract types, a nullable nested TrainingInfo and an int form one
 * protobuf-net message with tags 1 to 6. The lists are read-only fields created at construction,
 * so callers fill them in place and never see null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace data
{
	[Serializable, ProtoContract(Name=@"DBArmyDesc")]
	public class DBArmyDesc : IExtensible
	{
		/// <summary>
		/// There is no setter, so protobuf-net adds decoded items to this existing list.
		/// Deserializing into an already filled instance therefore appends rather than replaces.
		/// </summary>
		private readonly List<ArmyDesc> _army = new List<ArmyDesc>();
		[ProtoMember(1, Name=@"army", DataFormat = DataFormat.Default)]
		public List<ArmyDesc> army
		{
			get { return _army; }
		}

		private readonly List<ArmyInfo> _out_army = new List<ArmyInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"out_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ArmyInfo> out_army
		{
			get { return _out_army; }
		}

		/// <summary>
		/// IsPacked is not set, so each ulong is written under its own key as a separate varint. An
		/// empty list writes nothing.
		/// </summary>
		private readonly List<ulong> _target_army = new List<ulong>();
		[ProtoMember(3, Name=@"target_army", DataFormat = DataFormat.TwosComplement)]
		public List<ulong> target_army
		{
			get { return _target_army; }
		}

		private readonly List<OutArmySourceInfo> _source_army = new List<OutArmySourceInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"source_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<OutArmySourceInfo> source_army
		{
			get { return _source_army; }
		}

		/// <summary>
		/// Null is not written and an absent tag leaves this null, so readers must check it before
		/// use.
		/// </summary>
		private TrainingInfo _training_info = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"training_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public TrainingInfo training_info
		{
			get { return _training_info; }
			set { _training_info = value; }
		}
		
		private int _army_inst = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"army_inst", DataFormat = DataFormat.TwosComplement)]
		public int army_inst
		{
			get { return _army_inst; }
			set { _army_inst = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
