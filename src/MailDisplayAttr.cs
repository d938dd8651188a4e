/*
 * Mail version of the tower attribute display that skips the base size calculation and keeps the
 * grid background hidden.
 */
using UnityEngine;
using Table = SoltaTo.PB.Table;

/// <summary>
/// 用来作为一个邮件组件,填入邮件的内容 
/// </summary>
public class MailDisplayAttr : TowerDisplayAttr
{
    public static string PrefabPath = "Prefabs/UI/Common/MailSystem/MailDisplayAttr"; 

    public MailDisplayAttr()
        : base()
    {
    }

    protected override void CaclBgWH()
    {
        //不想弄预设了，就不自动计算了，手动填好标签的内容
    }


    protected override void SetGridDiActive(bool active)
    {
        // The argument is ignored: the grid background is turned off whatever value the base class
        // passes.
        gridDiSpr.gameObject.SetActive(false);
    }
}
