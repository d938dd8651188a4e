using System.Collections.Generic;

/// <summary>
/// Data source of a looping list, kept in a LoopDataHolder.
/// </summary>
public interface ILDobj<T> where T : LoopDataBase
{
    LoopDataHolder<T> Ldh { get; set; }
    void SetData(List<T> list);
    T GetDataByIndex(int index);
    List<T> GetData();
    void Clear();
    void SetSelected(int index, bool isSelected);
    void SetSelected(bool select);
}
