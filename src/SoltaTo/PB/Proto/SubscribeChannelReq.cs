/*
 * Names a channel by ChannelType and numeric id, a user id, and a flag is_subscribe. All four
 * fields are required and numbered 1 to 4. Unknown fields are kept through the extension object,
 * and DEF.ID is 140.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="SubscribeChannelReq")]
    [Serializable]
    public class SubscribeChannelReq : IExtensible
    {
        private ChannelType _channel_type;
        private int _channel_id;
        private int _user_id;
        private bool _is_subscribe;
        private IExtension extensionObject;

        /// <summary>
        /// The enum is written as a varint of its underlying value under key 0x08.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="channel_type", DataFormat=DataFormat.TwosComplement)]
        public ChannelType channel_type
        {
            get
            {
                return this._channel_type;
            }
            set
            {
                this._channel_type = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="channel_id", DataFormat=DataFormat.TwosComplement)]
        public int channel_id
        {
            get
            {
                return this._channel_id;
            }
            set
            {
                this._channel_id = value;
            }
        }

        /// <summary>
        /// user_id is a plain varint under key 0x18, so user 5 encodes as 18 05.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="user_id", DataFormat=DataFormat.TwosComplement)]
        public int user_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                this._user_id = value;
            }
        }

        /// <summary>
        /// Being required, the flag is written either way: true becomes 20 01 and false becomes 20
        /// 00.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="is_subscribe", DataFormat=DataFormat.Default)]
        public bool is_subscribe
        {
            get
            {
                return this._is_subscribe;
            }
            set
            {
                this._is_subscribe = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=140)]
            ID = 140
        }
    }
}
