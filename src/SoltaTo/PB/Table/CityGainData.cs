/*
 * Wraps the city gain table as one repeated sub-message field at tag 1 holding CityGainPB rows in
 * stored order. The readonly, setter-less list is filled by appending.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityGainData")]
    public class CityGainData : global::ProtoBuf.IExtensible
    {
        private readonly List<CityGainPB> _cityGainPB = new List<CityGainPB>();
        [global::ProtoBuf.ProtoMember(1, Name = @"cityGainPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CityGainPB> cityGainPB
        {
            get { return _cityGainPB; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
