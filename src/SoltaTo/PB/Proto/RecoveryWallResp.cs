/*
 * Protobuf reply numbered 9107 holding one optional embedded WallInfo message in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RecoveryWallResp")]
    public class RecoveryWallResp : IExtensible
    {
        /// <summary>
        /// Initialized to null; if the sender leaves out field 1 the decoded wall stays null, and
        /// null is not written.
        /// </summary>
        private WallInfo _wall = null;
        [ProtoMember(1, IsRequired = false, Name = @"wall", DataFormat = DataFormat.Default)]
        public WallInfo wall
        {
            get { return _wall; }
            set { _wall = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9107)]
            ID = 9107
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
