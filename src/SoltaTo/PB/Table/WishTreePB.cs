/*
 * Describes one protobuf message of eleven required fields: int ID and Lv at tags 1 and 2, six
 * strings from ResStart to Resnum10 at tags 3 to 8, and three ints, Incrementgold, Freetimes and
 * Totaltimes, at tags 9 to 11. Each property is a plain get/set over its backing field. The string
 * fields are stored exactly as decoded; nothing here parses, splits or converts them, so any
 * format they follow is not checked in this class.
 */
using ProtoBuf;
using System;
namespace SoltaTo.PB.Table
{
  [ProtoContract(Name="WishTreePB"), Serializable]
  public class WishTreePB : IExtensible
  {
    private int _ID;
    private int _Lv;
    /// <summary>
    /// These six strings are null on a fresh instance and change only when assigned or decoded, so
    /// readers of the properties should allow for null.
    /// </summary>
    private string _ResStart;
    private string _ResIncrease;
    private string _Resnum1;
    private string _Resnum2;
    private string _Resnum5;
    private string _Resnum10;
    private int _Incrementgold;
    private int _Freetimes;
    private int _Totaltimes;
    private IExtension extensionObject;
    
    [ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="ID")]
    public int ID
    {
      get
      {
        return _ID;
      }
      set
      {
        _ID = value;
      }
    }

    [ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Lv")]
    public int Lv
    {
      get
      {
        return _Lv;
      }
      set
      {
        _Lv = value;
      }
    }
    
    [ProtoMember(3, IsRequired=true, DataFormat=DataFormat.Default, Name="ResStart")]
    public string ResStart
    {
      get
      {
        return _ResStart;
      }
      set
      {
        _ResStart = value;
      }
    }
    
    [ProtoMember(4, IsRequired=true, DataFormat=DataFormat.Default, Name="ResIncrease")]
    public string ResIncrease
    {
      get
      {
        return _ResIncrease;
      }
      set
      {
        _ResIncrease = value;
      }
    }
    
    [ProtoMember(5, IsRequired=true, DataFormat=DataFormat.Default, Name="Resnum1")]
    public string Resnum1
    {
      get
      {
        return _Resnum1;
      }
      set
      {
        _Resnum1 = value;
      }
    }
    
    [ProtoMember(6, IsRequired=true, DataFormat=DataFormat.Default, Name="Resnum2")]
    public string Resnum2
    {
      get
      {
        return _Resnum2;
      }
      set
      {
        _Resnum2 = value;
      }
    }
    
    [ProtoMember(7, IsRequired=true, DataFormat=DataFormat.Default, Name="Resnum5")]
    public string Resnum5
    {
      get
      {
        return _Resnum5;
      }
      set
      {
        _Resnum5 = value;
      }
    }

    [ProtoMember(8, IsRequired=true, DataFormat=DataFormat.Default, Name="Resnum10")]
    public string Resnum10
    {
      get
      {
        return _Resnum10;
      }
      set
      {
        _Resnum10 = value;
      }
    }
    
    /// <summary>
    /// Incrementgold is written as a varint at tag 9, and because the field is required, a value of
    /// zero is still emitted.
    /// </summary>
    [ProtoMember(9, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Incrementgold")]
    public int Incrementgold
    {
      get
      {
        return _Incrementgold;
      }
      set
      {
        _Incrementgold = value;
      }
    }
    
    /// <summary>
    /// Freetimes and Totaltimes are independent ints; this class enforces no ordering or bound
    /// between them.
    /// </summary>
    [ProtoMember(10, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Freetimes")]
    public int Freetimes
    {
      get
      {
        return _Freetimes;
      }
      set
      {
        _Freetimes = value;
      }
    }
    
    [ProtoMember(11, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Totaltimes")]
    public int Totaltimes
    {
      get
      {
        return _Totaltimes;
      }
      set
      {
        _Totaltimes = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
