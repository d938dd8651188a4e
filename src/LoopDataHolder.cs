/*
 * Keeps a list of LoopDataBase-derived records and reads them by a 1-based index. It also has
 * helpers that set or collect the IsSelected flag on one record or on all of them. SetData fills
 * the list, and Clear sets it to null. After Clear, GetData returns null and SetData builds a
 * fresh list.
 */
using System.Collections.Generic;
using System.Linq;

public class LoopDataBase
{
    public bool IsSelected;
}

public class LoopDataHolder<T> where T : LoopDataBase
{
    private List<T> datalist; //原始数据列表
    private static System.Func<T, bool> pk;

    public LoopDataHolder()
    {
        datalist = new List<T>();
    }

    public void SetData(List<T> list)
    {
        if (list == null) return;
        // SetData copies the items into its own list, so later changes to the caller's list are
        // not seen here. A null argument leaves the current data untouched.
        if (datalist != null) datalist.Clear();
        else datalist = new List<T>();
        datalist.AddRange(list);
    }

    public T GetDataByIndex(int index)
    {
        // Valid indexes run from 1 to Count. For example, with 3 records, index 3 reads
        // datalist[2], while index 4 logs the error and returns null.
        if (datalist != null && datalist.Count >= index)
        {
            return datalist[index - 1]; //必须-1,原因是第0个位置是分割点
        }
        else
        {
            Debuger.LogError(typeof(T).ToString() + "--data list --index out of control---total->" + (datalist == null ? 0 : datalist.Count).ToString() + "   index->" + index);
            return null;
        }
    }

    public List<T> GetData()
    {
        return datalist;
    }

    public void Clear()
    {
        datalist = null;
    }

    public void SetSelected(int index, bool isSelected)
    {
        T mode = GetDataByIndex(index);
        if (mode == null) return;
        mode.IsSelected = isSelected;
    }

    public void SetSelected(bool select)
    {
        if (datalist == null || datalist.Count <= 0) return;
        datalist.ForEach(x =>
        {
            x.IsSelected = select;
        });
    }

    public List<T> GetSelected()
    {
        // Returns null rather than an empty list when there are no records. When there are records
        // but none is selected, the query returns an empty list.
        if (datalist == null || datalist.Count <= 0) return null;
        return (from x in datalist where x.IsSelected select x).ToList();
    }
}
