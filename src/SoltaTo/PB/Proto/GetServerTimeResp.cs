/*
 * Returns one optional 32-bit server_time as field 1. Unknown fields are kept through the
 * extension object, and DEF.ID is 0x6b (107).
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="GetServerTimeResp")]
    [Serializable]
    public class GetServerTimeResp : IExtensible
    {
        private int _server_time;
        private IExtension extensionObject;

        /// <summary>
        /// With DefaultValue(0), a time of 0 is omitted, and an empty message reads back as 0. A
        /// value of 1000 encodes as 08 E8 07.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="server_time", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int server_time
        {
            get
            {
                return this._server_time;
            }
            set
            {
                this._server_time = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x6b)]
            ID = 0x6b
        }
    }
}
