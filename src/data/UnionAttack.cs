/*
 * Bundles one UnionAttack entry, the element type of DBUnionData's union_attack_list and
 * union_defence_list. It holds the integers create_user and attack_user, two nested Position
 * values, a main UnionArmy plus a repeated add_army list of the same type, max_user and max_army,
 * start_time and duration, and three hero fields. Nested objects are null until read or assigned,
 * while add_army is always present. A scalar equal to its default is left out when written.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace data
{
  
    [global::ProtoBuf.ProtoContract(Name=@"UnionAttack")]
    [Serializable]
    public class UnionAttack : global::ProtoBuf.IExtensible
    {
        private int _create_user;
        /// <summary>
        /// attack_pos and move_pos are separate Position references under tags 2 and 7; nothing
        /// here copies one into the other, and either may be null.
        /// </summary>
        private Position _attack_pos;
        private int _attack_user;
        /// <summary>
        /// main_army is a single nested UnionArmy, while add_army holds more of the same type; no
        /// code here compares add_army.Count with max_army or max_user.
        /// </summary>
        private UnionArmy _main_army;
        private readonly List<UnionArmy> _add_army = new List<UnionArmy>();
        private int _max_user;
        private Position _move_pos;
        /// <summary>
        /// start_time is a uint written as a varint: values up to 127 take one byte, and the full
        /// range up to 4294967295 fits in five.
        /// </summary>
        private uint _start_time;
        /// <summary>
        /// Signed int beside the unsigned start_time. Adding the two in C# promotes both to long,
        /// so 4000000000u + 60 gives 4000000060 rather than wrapping.
        /// </summary>
        private int _duration;
        private int _max_army;
        private int _hero_id;
        /// <summary>
        /// hero_name starts empty and matches the "" default, so an entry without a name writes no
        /// tag 12.
        /// </summary>
        private string _hero_name = string.Empty;
        private int _hero_index;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"create_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int create_user
        {
            get { return _create_user; }
            set { _create_user = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attack_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position attack_pos
        {
            get { return _attack_pos; }
            set { _attack_pos = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attack_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int attack_user
        {
            get { return _attack_user; }
            set { _attack_user = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"main_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public UnionArmy main_army
        {
            get { return _main_army; }
            set { _main_army = value; }
        }
        /// <summary>
        /// Each UnionArmy in add_army is written as its own tag-5 entry in order; deserializing
        /// into a reused UnionAttack appends to the entries already present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"add_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<UnionArmy> add_army
        {
            get { return _add_army; }
        }
    
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_user", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_user
        {
            get { return _max_user; }
            set { _max_user = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"move_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Position move_pos
        {
            get { return _move_pos; }
            set { _move_pos = value; }
        }
        /// <summary>
        /// With DefaultValue of uint 0, a start_time of 0 is omitted and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"max_army", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_army
        {
            get { return _max_army; }
            set { _max_army = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string hero_name
        {
            get { return _hero_name; }
            set { _hero_name = value; }
        }
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"hero_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero_index
        {
            get { return _hero_index; }
            set { _hero_index = value; }
        }
        /// <summary>
        /// Tags this class does not declare, such as a tag 14 in incoming data, are kept in the
        /// extension object and written back on the next serialize.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
