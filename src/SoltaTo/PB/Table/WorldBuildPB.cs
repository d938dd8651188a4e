/*
 * Describes one protobuf message of seven required int fields at tags 1 to 7, each a plain get/set
 * over its backing field. InitDurable and MaxDurable are independent values: nothing here keeps
 * one at or below the other, and no field is range-checked.
 */
using ProtoBuf;
using System;
namespace SoltaTo.PB.Table
{
  [Serializable, ProtoContract(Name="WorldBuildPB")]
  public class WorldBuildPB : IExtensible
  {
    private int _ID;
    private int _InitDurable;
    private int _MaxDurable;
    private int _MaxSoliderNum;
    private int _Seep;
    private int _LigeanceLv;
    private int _OpenUp;
    /// <summary>
    /// Holds decoded fields whose tags this class does not declare. It is created on demand by the
    /// IExtensible hook, and it lets re-serializing keep those fields.
    /// </summary>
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
    
    [ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="InitDurable")]
    public int InitDurable
    {
      get
      {
        return _InitDurable;
      }
      set
      {
        _InitDurable = value;
      }
    }
    
    [ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="MaxDurable")]
    public int MaxDurable
    {
      get
      {
        return _MaxDurable;
      }
      set
      {
        _MaxDurable = value;
      }
    }
    
    [ProtoMember(4, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="MaxSoliderNum")]
    public int MaxSoliderNum
    {
      get
      {
        return _MaxSoliderNum;
      }
      set
      {
        _MaxSoliderNum = value;
      }
    }
    
    /// <summary>
    /// Seep is stored under tag 5 exactly as read, and its spelling is part of the contract name.
    /// </summary>
    [ProtoMember(5, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Seep")]
    public int Seep
    {
      get
      {
        return _Seep;
      }
      set
      {
        _Seep = value;
      }
    }
    
    [ProtoMember(6, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="LigeanceLv")]
    public int LigeanceLv
    {
      get
      {
        return _LigeanceLv;
      }
      set
      {
        _LigeanceLv = value;
      }
    }

    /// <summary>
    /// Required means OpenUp is written even when it is zero, so data produced by this class always
    /// contains tag 7.
    /// </summary>
    [ProtoMember(7, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="OpenUp")]
    public int OpenUp
    {
      get
      {
        return _OpenUp;
      }
      set
      {
        _OpenUp = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
