/*
 * Wraps the table of SpriteNamePB rows as one message with repeated field 1. The list is created
 * once with no setter, so deserializing adds rows into it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"SpriteNameData")]
    public class SpriteNameData : IExtensible
    {
        private readonly List<SpriteNamePB> _spriteNamePB = new List<SpriteNamePB>();
        [ProtoMember(1, Name = @"spriteNamePB", DataFormat = DataFormat.Default)]
        public List<SpriteNamePB> spriteNamePB
        {
            get { return _spriteNamePB; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
