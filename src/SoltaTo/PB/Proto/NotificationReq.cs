/*
 * Bundles a channel (a ChannelType plus a numeric id), an event type, an opaque byte payload, and
 * a repeated list of user ids. The first four fields are required and numbered 1 to 4. Unknown
 * fields are kept through the extension object, and DEF.ID is 150.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="NotificationReq")]
    [Serializable]
    public class NotificationReq : IExtensible
    {
        private ChannelType _channel_type;
        private int _channel_id;
        private int _event_type;
        private byte[] _event_data;
        private readonly List<int> _users = new List<int>();
        private IExtension extensionObject;

        /// <summary>
        /// The enum is written as a varint of its underlying integer value under key 0x08.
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

        [ProtoMember(3, IsRequired=true, Name="event_type", DataFormat=DataFormat.TwosComplement)]
        public int event_type
        {
            get
            {
                return this._event_type;
            }
            set
            {
                this._event_type = value;
            }
        }

        /// <summary>
        /// The byte array is length-prefixed and carried as is. The payload 01 02 encodes as 22 02
        /// 01 02, using key (4&lt;&lt;3)|2 = 0x22.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="event_data", DataFormat=DataFormat.Default)]
        public byte[] event_data
        {
            get
            {
                return this._event_data;
            }
            set
            {
                this._event_data = value;
            }
        }

        /// <summary>
        /// users is readonly and starts empty, and deserialization appends to it. The list is not
        /// packed, so ids 7 and 9 encode as 28 07 28 09, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(5, Name="users", DataFormat=DataFormat.TwosComplement)]
        public List<int> users
        {
            get
            {
                return this._users;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=150)]
            ID = 150
        }
    }
}
