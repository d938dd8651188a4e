/*
 * Carries two required 32-bit numbers, userid (field 1) and access_service_id (field 2).
 * Unrecognized fields are kept through the extension object, and DEF.ID is 120.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="OnlineReq")]
    [Serializable]
    public class OnlineReq : IExtensible
    {
        private int _userid;
        private int _access_service_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="userid", DataFormat=DataFormat.TwosComplement)]
        public int userid
        {
            get
            {
                return this._userid;
            }
            set
            {
                this._userid = value;
            }
        }

        /// <summary>
        /// Both required fields are always written, even when zero. userid 5 with access_service_id
        /// 2 encodes as 08 05 10 02, and userid 0 alone would still emit 08 00.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="access_service_id", DataFormat=DataFormat.TwosComplement)]
        public int access_service_id
        {
            get
            {
                return this._access_service_id;
            }
            set
            {
                this._access_service_id = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=120)]
            ID = 120
        }
    }
}
