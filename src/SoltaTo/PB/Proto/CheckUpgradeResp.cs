/*
 * Declares the upgrade-check response, a version number plus a list of FileInfo entries, numbered
 * 171 through its nested DEF enum and serialized by protobuf-net.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    // 检查更新
    [global::System.Serializable, ProtoContract(Name = @"CheckUpgradeResp")]
    public class CheckUpgradeResp : IExtensible
    {
        private int _version;
        private readonly List<FileInfo> _files = new List<FileInfo>();

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 171)]
            ID = 171
        }

        /// <summary>
        /// Optional with a declared default of zero, so protobuf-net omits the field when version
        /// is 0, and a reader that finds no tag 1 leaves it at 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }

        [ProtoMember(2, Name=@"files", DataFormat = DataFormat.Default)]
        public List<FileInfo> files
        {
            get { return _files; }
        }


        private IExtension extensionObject;


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
