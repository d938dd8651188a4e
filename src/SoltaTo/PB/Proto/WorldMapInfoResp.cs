/*
 * Response carrying two single Position values and a repeated list of Position, tags 1 to 3, under
 * DEF.ID 9171.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"WorldMapInfoResp")]
    public class WorldMapInfoResp : IExtensible
    {
        /// <summary>
        /// Null when field 1 is absent; a null value is skipped on write.
        /// </summary>
        private Position _unionCastle = null;
        [ProtoMember(1, IsRequired = false, Name = @"unionCastle", DataFormat = DataFormat.Default)]
        public Position unionCastle
        {
            get { return _unionCastle; }
            set { _unionCastle = value; }
        }

        private Position _unionLeader = null;
        [ProtoMember(2, IsRequired = false, Name = @"unionLeader", DataFormat = DataFormat.Default)]
        public Position unionLeader
        {
            get { return _unionLeader; }
            set { _unionLeader = value; }
        }

        /// <summary>
        /// Read-only and never null; each Position read from field 3 is appended here, and
        /// deserializing into an object that already holds entries adds to them rather than
        /// replacing them.
        /// </summary>
        private readonly List<Position> _unionMember = new List<Position>();
        [ProtoMember(3, Name = @"unionMember", DataFormat = DataFormat.Default)]
        public List<Position> unionMember
        {
            get { return _unionMember; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9171)]
            ID = 9171
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
