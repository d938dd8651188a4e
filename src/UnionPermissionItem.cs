/*
 * One row of a permission grid shown by a LoopTool. It names a permission from PermissionTable and
 * shows four tick sprites for whether each column holds it. The same prefab serves two tables:
 * tableIndex 0 maps the columns to regular grades R4 to R1, and 1 maps them to the special
 * officers mars, diplomatis, tutor and recruit. Clicking a column, allowed only while
 * UnionPermisssionMeditor.modificationOrAffirm is true, flips its tick and adds or removes the
 * permission in UnionPermisssionDataCenter, keyed by table, grade and permission id.
 */
using Proto = SoltaTo.PB.Proto;
using Table = SoltaTo.PB.Table;
using UnityEngine;


//--------------------------------------------------------------------------
//                                 权限ITEM
//--------------------------------------------------------------------------
public class UnionPermissionItem : LoopItem
{
    /// <summary>
    /// 0 selects the regular grade table; OnInit switches it to 1 for objects whose name does not
    /// start with "item".
    /// </summary>
    private int tableIndex =0000;   //permissionId静态数据模块常数
    /// <summary>
    /// Set by InitView from the row index and reused by the click handlers, so a click edits the
    /// permission this row last showed.
    /// </summary>
    private int permissionId;       //权限表里的ID号

    public const string permisssionNameLbl = "titlesNameLbl";   //联盟权限名
    private const string casingLineSpr = "casingLineSpr7";      //间隔线

    public const string r4Btn = "r4Btn";                    //R4；盟主权限按钮
    public const string r3Btn = "r3Btn";                    //R3；副盟主权限按钮
    public const string r2Btn = "r2Btn";                    //R2；长老权限按钮
    public const string r1Btn = "r1Btn";                    //R1；成员权限按钮

    public const string signR4Spr = "r4Btn/signR4Spr";      //R4提示；盟主权限符号
    public const string signR3Spr = "r3Btn/signR3Spr";      //R3提示；副盟主权限符号
    public const string signR2Spr = "r2Btn/signR2Spr";      //R2提示；长老权限符号
    public const string signR1Spr = "r1Btn/signR1Spr";      //R1提示；成员权限符号

    public const int itemId = 100;

    protected override void OnInit()
    {
        Trans.Init(new[] { 
            permisssionNameLbl,r4Btn, r3Btn, r2Btn, r1Btn,
            signR4Spr,signR3Spr, signR2Spr, signR1Spr,casingLineSpr});
        InitEvent();
        // Requires a name of at least four characters, because Substring(0, 4) throws on shorter
        // names.
        if (name.Substring(0, 4) != "item")
        {
            tableIndex = 1;
        }
    }
    protected override void InitView(int index)
    {
        // Only the row with index 1 shows the separator line.
        if (index == 1)
        {
            Trans[casingLineSpr].activeSelf = true;     //间隔线
        }
        else
        {
            Trans[casingLineSpr].activeSelf = false;
        }
        // Row indexes start at 1: index 1 takes element 0 of the state-1 permission list, and
        // index 3 takes element 2. The resulting ID then fetches the row whose Desc is used as the
        // localization key.
        permissionId = Table.TableDataMgr.GetTable<Table.PermissionTable>().GetDataByState(1)[index - 1].ID;   //所有权限表的ID
        Trans[permisssionNameLbl].text = UIUtil.XLAT(Table.TableDataMgr.GetTable<Table.PermissionTable>().GetDataById(permissionId).Desc);
        // Both branches query the same four columns and only the grade ids differ, so this
        // column-to-grade mapping must match the one in the click handlers.
        if (tableIndex == 0)
        {
            Trans[signR4Spr].activeSelf = Singleton<UnionPermisssionDataCenter>.Instance.HasPermission(tableIndex, (int)UnionRGrade.R4, permissionId);
            Trans[signR3Spr].activeSelf = Singleton<UnionPermisssionDataCenter>.Instance.HasPermission(tableIndex, (int)UnionRGrade.R3, permissionId);
            Trans[signR2Spr].activeSelf = Singleton<UnionPermisssionDataCenter>.Instance.HasPermission(tableIndex, (int)UnionRGrade.R2, permissionId);
            Trans[signR1Spr].activeSelf = Singleton<UnionPermisssionDataCenter>.Instance.HasPermission(tableIndex, (int)UnionRGrade.R1, permissionId);
        }
        else
        {
            Trans[signR4Spr].activeSelf = Singleton<UnionPermisssionDataCenter>.Instance.HasPermission(tableIndex, (int)ECustomerMember.mars, permissionId);
            Trans[signR3Spr].activeSelf = Singleton<UnionPermisssionDataCenter>.Instance.HasPermission(tableIndex, (int)ECustomerMember.diplomatis, permissionId);
            Trans[signR2Spr].activeSelf = Singleton<UnionPermisssionDataCenter>.Instance.HasPermission(tableIndex, (int)ECustomerMember.tutor, permissionId);
            Trans[signR1Spr].activeSelf = Singleton<UnionPermisssionDataCenter>.Instance.HasPermission(tableIndex, (int)ECustomerMember.recruit, permissionId);
        }
    }

   

    //按钮绑定
    private void InitEvent()
    {
        Trans[r4Btn].onClick = OnR4Btn;
        Trans[r3Btn].onClick = OnR3Btn;
        Trans[r2Btn].onClick = OnR2Btn;
        Trans[r1Btn].onClick = OnR1Btn;
    }

    //--------------------------------------------------------------------------
    //                                点击按钮修改权限
    //--------------------------------------------------------------------------
    //点击按钮
    private void OnR4Btn()
    {
        // Clicks outside modification mode do nothing.
        if (UnionPermisssionMeditor.modificationOrAffirm)
        {
            // The tick is flipped first and its new state decides the action: becoming visible
            // adds the permission, becoming hidden removes it.
            Trans[signR4Spr].activeSelf = !Trans[signR4Spr].activeSelf;
            if (tableIndex == 0)
            {
                AddOrRemove(Trans[signR4Spr].activeSelf, (int)UnionRGrade.R4);
            }
            else
            {
                AddOrRemove(Trans[signR4Spr].activeSelf, (int)ECustomerMember.mars);
            }
        }
    }
    //点击按钮
    private void OnR3Btn()
    {
        if (UnionPermisssionMeditor.modificationOrAffirm)
        {
            Trans[signR3Spr].activeSelf = !Trans[signR3Spr].activeSelf;
            if (tableIndex == 0)
            {
                AddOrRemove(Trans[signR3Spr].activeSelf, (int)UnionRGrade.R3);
            }
            else
            {
                AddOrRemove(Trans[signR3Spr].activeSelf, (int)ECustomerMember.diplomatis);
            }
        }
    }
    private void OnR2Btn()
    {
        if (UnionPermisssionMeditor.modificationOrAffirm)
        {
            Trans[signR2Spr].activeSelf = !Trans[signR2Spr].activeSelf;
            if (tableIndex == 0)
            {
                AddOrRemove(Trans[signR2Spr].activeSelf, (int)UnionRGrade.R2);
            }
            else
            {
                AddOrRemove(Trans[signR2Spr].activeSelf, (int)ECustomerMember.tutor);
            }
        }
    }
    private void OnR1Btn()
    {
        if (UnionPermisssionMeditor.modificationOrAffirm)
        {
            Trans[signR1Spr].activeSelf = !Trans[signR1Spr].activeSelf;
            if (tableIndex == 0)
            {
                AddOrRemove(Trans[signR1Spr].activeSelf, (int)UnionRGrade.R1);
            }
            else
            {
                AddOrRemove(Trans[signR1Spr].activeSelf, (int)ECustomerMember.recruit);
            }
        }
    }

    //按钮操作方法
    private void AddOrRemove(bool boo,int gradeId)
    {
        {
            if (boo)
            {
                //添加权限
                Singleton<UnionPermisssionDataCenter>.Instance.AddDictionary(tableIndex, gradeId, permissionId);
            }
            else
            {
                //删除权限
                Singleton<UnionPermisssionDataCenter>.Instance.RemoveDic(tableIndex, gradeId, permissionId);
            }
        }
    }
}
