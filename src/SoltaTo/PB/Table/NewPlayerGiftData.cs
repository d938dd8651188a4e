/*
 * Maps a protobuf table of rows onto NewPlayerGiftData, whose tag-1 list collects the rows in the
 * order they appear on the wire. Each row holds an int ID, a string Name and a KvList Gift.
 * Unknown fields on either message are kept in its extensionObject and written back on
 * serialization.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "NewPlayerGiftData")]
  [global::System.Serializable]
  public class NewPlayerGiftData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<NewPlayerGiftPB> _newPlayerGiftPB = new global::System.Collections.Generic.List<NewPlayerGiftPB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "newPlayerGiftPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<NewPlayerGiftPB> newPlayerGiftPB {
      get { return _newPlayerGiftPB; }
    }

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

  [global::ProtoBuf.ProtoContractAttribute(Name = "NewPlayerGiftPB")]
  [global::System.Serializable]
  public class NewPlayerGiftPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// The field is required but has no initializer, so a fresh instance holds null here until it
    /// is set or read from data.
    /// </summary>
    private string _Name;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private KvList _Gift;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "Gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KvList Gift
    {
      get { return _Gift; }
      set { _Gift = value; }
    }

    /// <summary>
    /// Backing store for unknown fields. It stays null until protobuf-net asks for it with
    /// createIfMissing true, which happens when the reader meets a tag this class does not map.
    /// </summary>
    global::ProtoBuf.IExtension extensionObject;

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  #endregion
}
