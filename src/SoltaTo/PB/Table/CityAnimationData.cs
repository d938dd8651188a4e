/*
 * Wraps the city animation table as one repeated field at tag 1 holding CityAnimationPB rows in
 * stored order. The readonly list has no setter, so deserialization appends into this instance.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityAnimationData")]
    public class CityAnimationData : global::ProtoBuf.IExtensible
    {
        private readonly List<CityAnimationPB> _cityAnimationPB = new List<CityAnimationPB>();
        [global::ProtoBuf.ProtoMember(1, Name = @"cityAnimationPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CityAnimationPB> cityAnimationPB
        {
            get { return _cityAnimationPB; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
