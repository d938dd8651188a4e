/*
 * Describes one protobuf message of nine fields. Eight are marked required, so they are written
 * even when they hold zero or their default; the ninth, ChildNode at tag 8, is an optional
 * repeated int field. Each scalar property is a plain get/set over its backing field with no
 * validation. ChildNode has only a getter, so deserialization appends into the list made in the
 * constructor.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="UnionTechTypePB")]
  public class UnionTechTypePB : IExtensible
  {
    private int _Tree;
    private int _TechID;
    private string _NameKey;
    private string _DescKey;
    private string _Icon;
    private int _MaxLv;
    /// <summary>
    /// Pos is a nested message at tag 7. Unlike the list, it is not created here, so it stays null
    /// on a fresh instance until it is assigned or decoded.
    /// </summary>
    private PosField _Pos;
    /// <summary>
    /// Assigned once in the constructor and never reassigned, so ChildNode is never null. No
    /// IsPacked is set, so each element is written with its own tag 8 key, and an empty list writes
    /// nothing.
    /// </summary>
    private readonly List<int> _ChildNode;
    private int _OpenTech;
    private IExtension extensionObject;

    public UnionTechTypePB()
    {
      _ChildNode = new List<int>();
    }
    
    [ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Tree")]
    public int Tree
    {
      get
      {
        return _Tree;
      }
      set
      {
        _Tree = value;
      }
    }
    
    [ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="TechID")]
    public int TechID
    {
      get
      {
        return _TechID;
      }
      set
      {
        _TechID = value;
      }
    }
    
    [ProtoMember(3, IsRequired=true, DataFormat=DataFormat.Default, Name="NameKey")]
    public string NameKey
    {
      get
      {
        return _NameKey;
      }
      set
      {
        _NameKey = value;
      }
    }
    
    [ProtoMember(4, IsRequired=true, DataFormat=DataFormat.Default, Name="DescKey")]
    public string DescKey
    {
      get
      {
        return _DescKey;
      }
      set
      {
        _DescKey = value;
      }
    }

    [ProtoMember(5, IsRequired=true, DataFormat=DataFormat.Default, Name="Icon")]
    public string Icon
    {
      get
      {
        return _Icon;
      }
      set
      {
        _Icon = value;
      }
    }

    [ProtoMember(6, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="MaxLv")]
    public int MaxLv
    {
      get
      {
        return _MaxLv;
      }
      set
      {
        _MaxLv = value;
      }
    }
    
    [ProtoMember(7, IsRequired=true, DataFormat=DataFormat.Default, Name="Pos")]
    public PosField Pos
    {
      get
      {
        return _Pos;
      }
      set
      {
        _Pos = value;
      }
    }

    [ProtoMember(8, DataFormat=DataFormat.TwosComplement, Name="ChildNode")]
    public List<int> ChildNode
    {
      get
      {
        return _ChildNode;
      }
    }
    
    [ProtoMember(9, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="OpenTech")]
    public int OpenTech
    {
      get
      {
        return _OpenTech;
      }
      set
      {
        _OpenTech = value;
      }
    }

    /// <summary>
    /// Returns the store protobuf-net uses for decoded fields whose tags this class does not
    /// declare. The store is created only when createIfMissing is true, and it lets those fields
    /// survive a read followed by a write.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
