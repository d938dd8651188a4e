/*
 * Describes the PlayerImage table for protobuf-net. PlayerImageData holds PlayerImagePB rows under
 * tag 1, and each row is an int ID plus two required strings, Icon and Resouce. Deserialization
 * appends rows to the readonly list in stream order, and serialization writes them back as nested
 * messages.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "PlayerImageData")]
  [global::System.Serializable]
  public class PlayerImageData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<PlayerImagePB> _playerImagePB = new global::System.Collections.Generic.List<PlayerImagePB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "playerImagePB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerImagePB> playerImagePB {
      get { return _playerImagePB; }
    }
      /// <summary>
      /// This is an explicit interface implementation, so protobuf-net reaches it through
      /// IExtensible. Passing extensionObject by ref lets the helper create the object and store it
      /// on first need.
      /// </summary>
      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

  [global::ProtoBuf.ProtoContractAttribute(Name = "PlayerImagePB")]
  [global::System.Serializable]
  public class PlayerImagePB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    /// <summary>
    /// Only tag 3 identifies this field in the encoded bytes. Renaming the property does not change
    /// them, but reusing tag 3 for another member would.
    /// </summary>
    private string _Resouce;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "Resouce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Resouce
    {
      get { return _Resouce; }
      set { _Resouce = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  #endregion
}
