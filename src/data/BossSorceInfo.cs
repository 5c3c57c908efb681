/*
 * Holds two integers, user and last_time, as a protobuf-net message embedded in lists by
 * BossUserData. Fields with tags this class does not declare land in extensionObject, so they
 * survive being read and written again.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace data
{
    [Serializable, ProtoContract(Name="BossSorceInfo")]
    public class BossSorceInfo : IExtensible
    {
        private int _user;
        private int _last_time;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="user", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user
        {
            get
            {
                return this._user;
            }
            set
            {
                this._user = value;
            }
        }

        /// <summary>
        /// TwosComplement writes a plain varint: 0 is skipped, 100 takes one byte, and any negative
        /// value takes ten because it is sign-extended to 64 bits.
        /// </summary>
        [DefaultValue(0), global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="last_time", DataFormat=DataFormat.TwosComplement)]
        public int last_time
        {
            get
            {
                return this._last_time;
            }
            set
            {
                this._last_time = value;
            }
        }
    }
}
