/*
 * Carries the reply to a build-destroy request as a protobuf-net message with two optional
 * integers, retcode and id, and declares its message constant 9029 under the nested DEF enum.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"DestoryBuildResp")]
    public class DestoryBuildResp : IExtensible
    {
        private int _retcode;
        /// <summary>
        /// A retcode equal to the declared default of 0 is not written, so a reply whose retcode is
        /// 0 and one that sent no retcode decode to the same object.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private int _id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9029)]
            ID = 9029
        }

        private IExtension extensionObject;
        /// <summary>
        /// Holds any fields read from the wire that this class does not declare, so that
        /// serializing the object again writes them back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
