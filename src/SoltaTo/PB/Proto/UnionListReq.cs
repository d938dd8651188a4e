/*
 * A protobuf-net request with an optional string keyword at tag 1 and an int page at tag 2, plus
 * the DEF ID constant.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionListReq")]
    public class UnionListReq : IExtensible
    {
        /// <summary>
        /// An empty keyword is omitted entirely, so an empty search and an unset one encode
        /// identically.
        /// </summary>
        private string _keyword = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"keyword", DataFormat = DataFormat.Default)]
        public string keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        /// <summary>
        /// Encoded only when non-zero; a negative page would take ten bytes as a TwosComplement
        /// varint.
        /// </summary>
        private int _page;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9146)]
            ID = 9146
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
