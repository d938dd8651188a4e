/*
 * Returns one optional name string as field 1. Unknown fields survive in the extension object, and
 * DEF.ID is 0x69 (105).
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="GetRoleNameResp")]
    [Serializable]
    public class GetRoleNameResp : IExtensible
    {
        /// <summary>
        /// The initializer matches DefaultValue(""). An empty name is therefore not written, and a
        /// message without field 1 reads back as string.Empty rather than null.
        /// </summary>
        private string _name = string.Empty;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x69)]
            ID = 0x69
        }
    }
}
