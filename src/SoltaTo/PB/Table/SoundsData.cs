/*
 * Wraps the table of SoundsPB rows as one message with repeated field 1. The list is created once
 * with no setter, so deserializing adds rows into it, and unknown fields are kept.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"SoundsData")]
    public class SoundsData : IExtensible
    {
        private readonly List<SoundsPB> _soundsPB = new List<SoundsPB>();
        [ProtoMember(1, Name = @"soundsPB", DataFormat = DataFormat.Default)]
        public List<SoundsPB> soundsPB
        {
            get { return _soundsPB; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
