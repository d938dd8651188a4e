/*
 * Describes one box of a gold activity with its boxId, a drawState code, a list of ItemField
 * entries from SoltaTo.PB.Table and a title. It declares no DEF.ID constant. Integers and the
 * title are omitted from the encoding while they hold their defaults of 0 and the empty string.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"GoldActivityBoxInfo")]
    public class GoldActivityBoxInfo : IExtensible
    {
        private int _boxId;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"boxId", DataFormat = DataFormat.TwosComplement)]
        public int boxId
        {
            get { return _boxId; }
            set { _boxId = value; }
        }

        /// <summary>
        /// drawState is a bare int with no enum here, so its codes are not checked by this class.
        /// </summary>
        private int _drawState;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"drawState", DataFormat = DataFormat.TwosComplement)]
        public int drawState
        {
            get { return _drawState; }
            set { _drawState = value; }
        }

        /// <summary>
        /// Unlike the readonly lists in the other messages, this one has a setter; assigning null
        /// leaves fields null, so code reading it cannot count on a list being there.
        /// </summary>
        private List<SoltaTo.PB.Table.ItemField> _fields = new List<SoltaTo.PB.Table.ItemField>();
        [ProtoMember(3, Name = @"fields", DataFormat = DataFormat.Default)]
        public List<SoltaTo.PB.Table.ItemField> fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null; an empty title is not serialized.
        /// </summary>
        private string _title = "";
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
