/*
 * Gathers a large protobuf-net message of fifteen tagged fields. It mixes required scalars and
 * message references, optional scalars with declared defaults, and repeated fields backed by
 * read-only lists. Because every tag is 15 or lower, each field key fits in one byte. Unknown
 * fields are kept through the extension object, and DEF.ID is 0xae (174). Field numbers, not
 * property names, define the wire layout, so changing a tag breaks compatibility with existing
 * peers.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="EnterGameServerResp")]
    [Serializable]
    public class EnterGameServerResp : IExtensible
    {
        private bool _is_new;
        private int _castle_id;
        private Position _castle_pos;
        /// <summary>
        /// The repeated fields are readonly and created up front, so their getters never return
        /// null. They have no setters, so protobuf-net deserializes by adding items to these
        /// existing lists. Merging into an instance that already holds items appends rather than
        /// replaces.
        /// </summary>
        private readonly List<BuildInfo> _build_info = new List<BuildInfo>();
        private readonly List<SoldierInfo> _InCitySoldires = new List<SoldierInfo>();
        private readonly List<BuildPeopleInfo> _build_people = new List<BuildPeopleInfo>();
        private readonly List<int> _ext_pos_group = new List<int>();
        private RoleVipInfo _role_vip_info;
        private int _power;
        private readonly List<int> _newbie_id = new List<int>();
        private SystemSetInfo _system_set;
        private ShortPlayer _info;
        private int _union_id;
        private bool _has_hospital;
        private bool _is_create_role;
        private IExtension extensionObject;

        /// <summary>
        /// Optional with DefaultValue(false), so false is not written at all. A reader sees false
        /// both when the sender set false and when it sent nothing. The same rule applies to power,
        /// union_id, has_hospital and is_create_role with their own defaults.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="is_new", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool is_new
        {
            get
            {
                return this._is_new;
            }
            set
            {
                this._is_new = value;
            }
        }

        [ProtoMember(2, IsRequired=true, Name="castle_id", DataFormat=DataFormat.TwosComplement)]
        public int castle_id
        {
            get
            {
                return this._castle_id;
            }
            set
            {
                this._castle_id = value;
            }
        }

        /// <summary>
        /// castle_pos is marked required, like system_set and info. The class itself never creates
        /// these objects, so a caller building a response must assign them.
        /// </summary>
        [ProtoMember(3, IsRequired=true, Name="castle_pos", DataFormat=DataFormat.Default)]
        public Position castle_pos
        {
            get
            {
                return this._castle_pos;
            }
            set
            {
                this._castle_pos = value;
            }
        }

        [ProtoMember(4, Name="build_info", DataFormat=DataFormat.Default)]
        public List<BuildInfo> build_info
        {
            get
            {
                return this._build_info;
            }
        }

        [ProtoMember(5, Name="InCitySoldires", DataFormat=DataFormat.Default)]
        public List<SoldierInfo> InCitySoldires
        {
            get
            {
                return this._InCitySoldires;
            }
        }

        [ProtoMember(6, Name="build_people", DataFormat=DataFormat.Default)]
        public List<BuildPeopleInfo> build_people
        {
            get
            {
                return this._build_people;
            }
        }

        /// <summary>
        /// A List&lt;int&gt; without IsPacked is written unpacked: each element carries its own
        /// key. The values 4 and 9 encode as 38 04 38 09, using key (7&lt;&lt;3)|0 = 0x38.
        /// </summary>
        [ProtoMember(7, Name="ext_pos_group", DataFormat=DataFormat.TwosComplement)]
        public List<int> ext_pos_group
        {
            get
            {
                return this._ext_pos_group;
            }
        }

        /// <summary>
        /// DefaultValue(null) marks role_vip_info as optional; a null value is simply not written.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="role_vip_info", DataFormat=DataFormat.Default), DefaultValue(null)]
        public RoleVipInfo role_vip_info
        {
            get
            {
                return this._role_vip_info;
            }
            set
            {
                this._role_vip_info = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="power", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int power
        {
            get
            {
                return this._power;
            }
            set
            {
                this._power = value;
            }
        }

        [ProtoMember(10, Name="newbie_id", DataFormat=DataFormat.TwosComplement)]
        public List<int> newbie_id
        {
            get
            {
                return this._newbie_id;
            }
        }

        [ProtoMember(11, IsRequired=true, Name="system_set", DataFormat=DataFormat.Default)]
        public SystemSetInfo system_set
        {
            get
            {
                return this._system_set;
            }
            set
            {
                this._system_set = value;
            }
        }

        [ProtoMember(12, IsRequired=true, Name="info", DataFormat=DataFormat.Default)]
        public ShortPlayer info
        {
            get
            {
                return this._info;
            }
            set
            {
                this._info = value;
            }
        }

        [ProtoMember(13, IsRequired=false, Name="union_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int union_id
        {
            get
            {
                return this._union_id;
            }
            set
            {
                this._union_id = value;
            }
        }

        [ProtoMember(14, IsRequired=false, Name="has_hospital", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool has_hospital
        {
            get
            {
                return this._has_hospital;
            }
            set
            {
                this._has_hospital = value;
            }
        }

        [ProtoMember(15, IsRequired=false, Name="is_create_role", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool is_create_role
        {
            get
            {
                return this._is_create_role;
            }
            set
            {
                this._is_create_role = value;
            }
        }

        /// <summary>
        /// protobuf-net calls this explicit interface member with createIfMissing true to create
        /// the store for unknown fields as it finds them. With false, it gets back whatever is
        /// already stored in extensionObject.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0xae)]
            ID = 0xae
        }
    }
}
