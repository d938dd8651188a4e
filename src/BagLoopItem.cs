/*
 * One row of the bag's recycled list: five BlockView cells filled from BagMgr by a 1-based row
 * index, each given its flat slot number.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 包含5个子对象的容器；  每一行相当于一个LoopGrid对象；
/// </summary>
public class BagLoopItem : UIBase
{
    public List<BlockView> items = new List<BlockView>();//一个组合当中的items
    /// <summary>
    /// Must match the five BlockItem children found in OnInit, since InitBlock indexes items up to
    /// col − 1.
    /// </summary>
    private int col = 5;//每行的列数
    public int _index = -1;//id - 1

    protected override void OnInit()
    {
        int length = 5;
        items.Clear();
        Transform tra = transform.Find("grid");// Bg/BagClipScrollView/Clip/grid
        for (int i = 0; i < length; i++)
        {
            //init block
            Transform t = tra.Find("BlockItem" + i.ToString());
            BlockView block = t.GetComponent<BlockView>();
            items.Add(block);
        }
    }

    public void Init(int index)
    {
        _index = index;
        // The row data needs at least col entries, because InitBlock reads datas[0] to datas[4].
        List<ItemBase> infos = Singleton<BagMgr>.Instance.GetBlockData(index);
        InitBlock(infos, index);
    }

    /// <summary>
    /// datas[0] 此时为第5+1*cout+0的道具信息
    /// </summary>
    /// <param name="datas"></param>
    private void InitBlock(List<ItemBase> datas, int index)
    {
        for(int i = 0;i< col;i++)
        {
            int num = CaculIndex(index,i);
            items[i].InitBlock(datas[i],false,num,true);
        }
    }

    /// <summary>
    /// 计算该索引处为第行列数
    /// </summary>
    /// <param name="index">从1开始</param>
    /// <param name="i">从0开始－－当前列数</param>
    /// <returns></returns>
    private int CaculIndex(int index,int i)
    {
        // Flat slot number from a 1-based row and a 0-based column, e.g. row 3, column 2 gives (3
        // − 1) × 5 + 2 = 12.
        return (index - 1) * col + i;
    }
}
