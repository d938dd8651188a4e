/*
 * Defines PushUpdateViewEntity, with DEF.ID 9602. It carries three repeated lists: MapEntity
 * entries at field 1, ArmyLine entries at field 2 and MapTerritory entries at field 3. Each list
 * is get-only and is filled by appending during deserialization.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"PushUpdateViewEntity")]
    public class PushUpdateViewEntity : IExtensible
    {
        /// <summary>
        /// The three lists are independent. Any of them may be empty, and an empty one reads back
        /// as an empty list, not null. Reusing one instance for several reads accumulates entries
        /// in all three.
        /// </summary>
        private readonly List<MapEntity> _entitys = new List<MapEntity>();
        [ProtoMember(1, Name = @"entitys", DataFormat = DataFormat.Default)]
        public List<MapEntity> entitys
        {
            get { return _entitys; }
        }

        private readonly List<ArmyLine> _lines = new List<ArmyLine>();
        [ProtoMember(2, Name = @"lines", DataFormat = DataFormat.Default)]
        public List<ArmyLine> lines
        {
            get { return _lines; }
        }

        private readonly List<MapTerritory> _territories = new List<MapTerritory>();
        [ProtoMember(3, Name = @"territories", DataFormat = DataFormat.Default)]
        public List<MapTerritory> territories
        {
            get { return _territories; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9602)]
            ID = 9602
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
