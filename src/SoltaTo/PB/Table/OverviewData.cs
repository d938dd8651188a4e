/*
 * Maps the Overview table onto protobuf-net. OverviewData lists OverviewPB rows under tag 1, and
 * each row holds the required ints ID, Type and Parameter alongside the required strings NameKey,
 * Icon and DescTxtKey. Because every row member is flagged required, each int is written even when
 * it is zero. The strings have no initializer, so a row left unset holds null in them. Unknown
 * tags on either class survive a read-write cycle through extensionObject.
 */
using System;
using System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "OverviewData")]
  [global::System.Serializable]
  public class OverviewData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<OverviewPB> _overviewPB = new global::System.Collections.Generic.List<OverviewPB>();
    /// <summary>
    /// The list has no IsRequired flag, so an empty overviewPB produces no tag-1 bytes. An empty
    /// table therefore serializes to zero bytes and reads back as an empty list, not null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "overviewPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OverviewPB> overviewPB {
      get { return _overviewPB; }
    }

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

  [global::ProtoBuf.ProtoContractAttribute(Name = "OverviewPB")]
  [global::System.Serializable]
  public class OverviewPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _NameKey;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "NameKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string NameKey
    {
      get { return _NameKey; }
      set { _NameKey = value; }
    }
    private int _Type;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    /// <summary>
    /// Parameter is stored as a varint: values from 0 to 127 fit in one byte, and 128 needs two.
    /// </summary>
    private int _Parameter;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = "Parameter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Parameter
    {
      get { return _Parameter; }
      set { _Parameter = value; }
    }
    private string _Icon;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = "Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Icon
    {
      get { return _Icon; }
      set { _Icon = value; }
    }
    private string _DescTxtKey;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = "DescTxtKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string DescTxtKey
    {
      get { return _DescTxtKey; }
      set { _DescTxtKey = value; }
    }
    /// <summary>
    /// Row-level store for unrecognised fields. It is created only when protobuf-net requests it
    /// with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

  #endregion
}
