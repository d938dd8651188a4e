/*
 * Push message with id 1306 that can carry a Notice, a Chat, a Remind and a ConvoyResult, each as
 * an optional embedded message. Nothing in the class limits how many of the four are set at once.
 * A reader therefore checks each of them for null on its own.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NotificationEvent")]
    public class NotificationEvent : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each of these four members is skipped on write when it is null, and one that is missing
        /// from the wire reads back as null because its declared default is null.
        /// </summary>
        private Notice _notice;
        private Chat _chat;
        private Remind _remind;
        private ConvoyResult _convoy_result;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1306)]
            ID = 1306

        }

        /// <summary>
        /// The wire tags run from 2 to 5. Renumbering any of them breaks compatibility with peers
        /// that use the current numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"notice", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Notice notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"chat", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Chat chat
        {
            get { return _chat; }
            set { _chat = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"remind", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Remind remind
        {
            get { return _remind; }
            set { _remind = value; }
        }
        /// <summary>
        /// convoy_result follows the same optional, null-default rule as notice, chat and remind.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"convoy_result", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ConvoyResult convoy_result
        {
            get { return _convoy_result; }
            set { _convoy_result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
