/*
 * Reply holding a repeated list of Position entries, named postions, and an integer result,
 * identified by the DEF.ID constant 9037.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"FindEntityResp")]
    public class FindEntityResp : IExtensible
    {
        /// <summary>
        /// The list is never null; when it is empty it adds no bytes to the encoded message.
        /// </summary>
        private readonly List<Position> _postions = new List<Position>();
        [ProtoMember(1, Name = @"postions", DataFormat = DataFormat.Default)]
        public List<Position> postions
        {
            get { return _postions; }
        }

        private int _result;
        /// <summary>
        /// A result of 0 is not written on the wire, so the receiver gets 0 from the default.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9037)]
            ID = 9037
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
