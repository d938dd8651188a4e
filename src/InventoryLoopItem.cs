/*
 * One row of a storage grid, holding col block views and filling them from the prop or equipment
 * data manager depending on mode. Row numbers are 1-based, and each block is given its overall
 * slot number.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryLoopItem : UIBase{
    public List<StorageBlockView> items = new List<StorageBlockView>();
    /// <summary>
    /// Read once from the singleton when the component is created.
    /// </summary>
    int col = Singleton<EquipUtl>.Instance.ColNum;
    public int _index = -1; // 行

    protected override void OnInit() {
        items.Clear();
        Transform grid = this.transform.Find("grid");
        for (int i = 0; i < col; i++){
            // The children must be named BlockItem0 up to BlockItem followed by col minus one.
            Transform trans = grid.Find("BlockItem" + i);

            StorageBlockView block = trans.GetComponent<StorageBlockView>();
            items.Add(block);
        }
    }

    public void Init(int index, Mode mode){
        this._index = index;

        if (mode == Mode.Prop){
            List<ItemBase> datas = Singleton<InventoryDataMgr>.Instance.GetBlockData (index, col);
            InitBlock (datas, index);

        } else if (mode == Mode.Equip){
            List<ItemBase> datas = Singleton<EquipDataMgr>.Instance.GetBlockData (index, col);
            InitBlock (datas, index);

        } else {
            Debuger.LogError("unsupported mode:" + mode.ToString());
        }

    }

    private void InitBlock(List<ItemBase> datas, int index){
        for (int i = 0; i < col; i++) {
            // Example: with col 5, row 3 and column 2 give slot 12, and StorageBlockView.RowIndex
            // maps 12 back to row 3.
            int realIndex = CaculIndex(index, i);
            // The list needs at least col entries; a null entry hides that block.
            items[i].InitBlock(datas[i], false, realIndex, true);
        }
    }

    private int CaculIndex(int index, int i){
        return ((index - 1) * col + i);
    }
}
