/*
 * Shows a monster fight result in a mail: first-kill tag, result sentence, monster name and level
 * title, map position, and a rendered monster image. Draw looks the monster up in WorldTable by
 * monster_id. It then fills these widgets and starts RenderTextureCamera last. ReleaseToPool stops
 * that render when the widget goes back to the pool. Clicking the position label forwards the
 * stored position to MapMarkMgr.
 */
using UnityEngine;
using Table = SoltaTo.PB.Table;

/// <summary>
/// 用来作为一个邮件组件,填入邮件的内容
/// </summary>
public class MailDisplayMonster : FindNoder, IPoolRelease
{
    public static string PrefabPath = "Prefabs/UI/Common/MailSystem/MailDisplayMonster";

    private UIWidget wrap;
    private SoltaTo.PB.Proto.Position posData;

    const string btb_name = "btb_name";
    const string posLabel = "posLabel";
    const string monsterTexture = "monsterTexture";
    const string result = "result";
    const string firstKillTag = "firstKillTag";

    protected override void OnInit()
    {
        Trans.Init(btb_name, posLabel, monsterTexture, result, firstKillTag);
        wrap = ComUtil.GetSafeComponent<UIWidget>(gameObject);
        // The widget pivot is set to Top, so the widget's top edge is its anchor when its height
        // changes.
        wrap.pivot = UIWidget.Pivot.Top;
        Trans[posLabel].onClick = OnPosLabelClick;
    }

    void OnPosLabelClick()
    {
        // posData is only set near the end of Draw, so a click before a successful Draw forwards
        // null.
        Singleton<MapMarkMgr>.Instance.OnPosLabelEVent(posData);
    }

    public void Draw(SoltaTo.PB.Proto.MailMonsterInfo info)
    {
        int id = info.monster_id;
        var item = Table.TableDataMgr.GetTable<Table.WorldTable>().GetData(id) as Table.WorldPB;
        // An unknown monster id logs and returns before any widget changes, so the previous
        // contents stay visible.
        if (item == null)
        {
            Debuger.LogError("怪物id error----->" + id);
            return;
        }
        Trans[firstKillTag].activeSelf = info.is_frist;
        if (info.is_win)
        {
            // Three templates cover the outcomes: a win without first kill, a first-kill win that
            // also gets the next level, and a loss; for example level 5 first kill passes 5 and 6.
            if (!info.is_frist)
            {
                Trans[result].text = string.Format(UIUtil.XLAT("MonsterMail_Txt01"),item.lv,UIUtil.XLAT(item.Name));
            }
            else
            {
                Trans[result].text = string.Format(UIUtil.XLAT("MonsterMail_Txt02"), item.lv, UIUtil.XLAT(item.Name),item.lv+1);
            }
        }
        else
        {
            Trans[result].text = string.Format(UIUtil.XLAT("MonsterMail_Txt03"), item.lv, UIUtil.XLAT(item.Name));
        }
        string realName = LocalizationMgr.GetLanguage(item.Name);//获取真实名字

        var _btb_name = Trans[btb_name].GetComponent<BTBAdapter>();
        // Without a BTBAdapter the method returns here, so the position, posData and monster
        // render are not set.
        if (_btb_name == null)
        {
            return;
        }
        // The title uses the localized name plus level, for example a level 5 monster gives "Name
        // Lv.5".
        _btb_name.SetTitle(string.Format("{0} Lv.{1}", realName, item.lv));

        Trans[posLabel].text = Singleton<MailMgr>.Instance.FormatPosString(info.pos);
        posData = info.pos;
        // The render path is the Monster2d folder plus the monster's Model field from WorldTable.
        string texturePath = "GameMaps/Monster2d/" + item.Model;
        RenderTextureCamera.Instance.StartRender(texturePath);//这行比设置在前面会有问题
    }

    string GetTexturePath(string ori)
    {
        return string.Format("Art");
    }

    public void ReleaseToPool()
    {
        // Stops the render started by Draw when the widget is returned to the pool.
        RenderTextureCamera.Instance.EndRender();
    }
}
