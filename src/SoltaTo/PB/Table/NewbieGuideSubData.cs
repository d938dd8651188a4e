/*
 * Gives protobuf-net the layout of a table whose root, NewbieGuideSubData, lists NewbieGuideSubPB
 * rows under tag 1. Each row has required ints, a required string ParametOne and a required float
 * DelayTime. It also has four optional members: the KvFields ParametTwo and Select, the PosField
 * Position, and the string Tips. Optional members equal to their declared default are not written,
 * so readers must accept them as absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using scg = global::System.Collections.Generic;
namespace SoltaTo.PB.Table {
  #region Messages
  [global::ProtoBuf.ProtoContractAttribute(Name = "NewbieGuideSubData")]
  [global::System.Serializable]
  public class NewbieGuideSubData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private readonly global::System.Collections.Generic.List<NewbieGuideSubPB> _newbieGuideSubPB = new global::System.Collections.Generic.List<NewbieGuideSubPB>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name = "newbieGuideSubPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<NewbieGuideSubPB> newbieGuideSubPB {
      get { return _newbieGuideSubPB; }
    }

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

  [global::ProtoBuf.ProtoContractAttribute(Name = "NewbieGuideSubPB")]
  [global::System.Serializable]
  public class NewbieGuideSubPB : global::ProtoBuf.IExtensible
  {
    private int _ID;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _GuideType;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "GuideType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideType
    {
      get { return _GuideType; }
      set { _GuideType = value; }
    }
    private int _ParametType;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "ParametType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ParametType
    {
      get { return _ParametType; }
      set { _ParametType = value; }
    }
    /// <summary>
    /// This required string has no initializer, so it is null on a new instance until it is
    /// assigned or read from a stream.
    /// </summary>
    private string _ParametOne;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = "ParametOne", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ParametOne
    {
      get { return _ParametOne; }
      set { _ParametOne = value; }
    }
    private KvField _ParametTwo;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "ParametTwo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KvField ParametTwo
    {
      get { return _ParametTwo; }
      set { _ParametTwo = value; }
    }
    /// <summary>
    /// FixedSize stores the float as a 4-byte little-endian IEEE 754 value under wire type 5.
    /// Because IsRequired is true, a DelayTime of 0 is still written as tag 6 followed by four
    /// bytes.
    /// </summary>
    private float _DelayTime;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = "DelayTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float DelayTime
    {
      get { return _DelayTime; }
      set { _DelayTime = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue("") must agree. protobuf-net omits Tips when it equals the
    /// empty string, and a reader that finds no tag 7 keeps the initializer's value, so an empty
    /// Tips round-trips as empty. If the initializer were null while DefaultValue stayed "", an
    /// empty Tips would be skipped on write and come back as null.
    /// </summary>
    private string _Tips = string.Empty;
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = "Tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Tips
    {
      get { return _Tips; }
      set { _Tips = value; }
    }
    private PosField _Position;
    /// <summary>
    /// This member is an optional message. A null value skips tag 8 entirely, so code that reads
    /// Position after deserialization must allow for null.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = "Position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PosField Position
    {
      get { return _Position; }
      set { _Position = value; }
    }
    private KvField _Select;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = "Select", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KvField Select
    {
      get { return _Select; }
      set { _Select = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;

      ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  #endregion
}
