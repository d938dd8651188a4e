/*
 * Lets protobuf-net read and write the Npc table. NpcData holds the NpcPB rows under tag 1, and
 * each row carries an int ID plus three strings: Name, Icon and Picture. Rows come out of
 * deserialization in stream order. Unknown tags on either class are kept in its extensionObject
 * for re-serialization.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "NpcData")]
  [global::System.Serializable]
  public class NpcData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<NpcPB> _npcPB = new global::System.Collections.Generic.List<NpcPB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "npcPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<NpcPB> npcPB {
      get { return _npcPB; }
    }
      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

  [global::ProtoBuf.ProtoContractAttribute(Name = "NpcPB")]
  [global::System.Serializable]
  public class NpcPB : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag numbers, not the Name values, identify fields on the wire. Renaming a property leaves
    /// stored data readable, while changing a tag number breaks it.
    /// </summary>
    private int _ID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// All three strings use DataFormat.Default, which for strings means UTF-8 bytes after a length
    /// prefix. None has an initializer, so each is null until it is set or read.
    /// </summary>
    private string _Name;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _Picture;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = "Picture", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Picture
    {
      get { return _Picture; }
      set { _Picture = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  #endregion
}
