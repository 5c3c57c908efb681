/*
 * Protobuf-net response holding two optional ints, login_day (tag 1) and login_gift_flag (tag 2),
 * followed by a repeated AwardInfo list under tag 3. Zero ints are not written, and fields this
 * class does not declare are kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdRspLoginGift")]
    public class CmdRspLoginGift : IExtensible
    {
        private int _login_day;
        private int _login_gift_flag;
        private IExtension extensionObject;
        /// <summary>
        /// login_day 3 encodes as 08 03; 0 is omitted and decodes back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"login_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int login_day
        {
            get { return _login_day; }
            set { _login_day = value; }
        }
        /// <summary>
        /// Carried as a plain int with no bit layout defined here; login_gift_flag 1 encodes as 10
        /// 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"login_gift_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int login_gift_flag
        {
            get { return _login_gift_flag; }
            set { _login_gift_flag = value; }
        }

        /// <summary>
        /// Each AwardInfo is a separate tag 3 entry. On decode, entries are appended to this
        /// readonly list, so it is empty but never null when none arrive.
        /// </summary>
        private readonly List<AwardInfo> _award_info = new List<AwardInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"award_info", DataFormat = DataFormat.Default)]
        public List<AwardInfo> award_info => _award_info;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
