using System.Collections.Generic;

/// <summary>
/// Entry to the bag for windows: the bag proxy that sends item use and compose requests, and the
/// rows of the bag data.
/// </summary>
public class BagMgr : Singleton<BagMgr>
{
    public BagProxy mProxy { get; private set; }

    public void Init()
    {
        mProxy = BaseProxy<BagProxy>.Instance;
    }

    public List<ItemBase> GetBlockData(int index)
    {
        return Singleton<BagDataCenter>.Instance.GetBlockData(index);
    }
}
