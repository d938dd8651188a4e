/*
 * Request message with three strings, desc, name and short_name, plus a bool is_test and an int
 * lang. Fields are numbered 1 to 5 in alphabetical order of their names, and DEF pairs the type
 * with 9020.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"CreateUnionReq")]
    public class CreateUnionReq : IExtensible
    {
        /// <summary>
        /// Strings start empty rather than null, and an empty value is not written, so a request
        /// with only name set encodes just field 4.
        /// </summary>
        private string _desc = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        /// <summary>
        /// Only true is written; the response type CreateUnionResp also has an is_test bool, in
        /// field 1.
        /// </summary>
        private bool _is_test;
        [DefaultValue(false)]
        [ProtoMember(2, IsRequired = false, Name = @"is_test", DataFormat = DataFormat.Default)]
        public bool is_test
        {
            get { return _is_test; }
            set { _is_test = value; }
        }

        /// <summary>
        /// A bare int with default 0; no enum constrains its range here.
        /// </summary>
        private int _lang;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"lang", DataFormat = DataFormat.TwosComplement)]
        public int lang
        {
            get { return _lang; }
            set { _lang = value; }
        }

        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _short_name = "";
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"short_name", DataFormat = DataFormat.Default)]
        public string short_name
        {
            get { return _short_name; }
            set { _short_name = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9020)]
            ID = 9020
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
