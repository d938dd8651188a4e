/*
 * Popup for making a map mark. Review fills the description and a "K: X: Y:" position text, and
 * the confirm button builds a MapLabel from those fields and the chosen toggle and broadcasts it.
 * Start sets the title, the toggle icons and the localized labels. The position is read back out
 * of the label text, so Review's format and the parsing in OnEnsureBtnClick must agree.
 */
using PureMVC.Patterns;
using System.Text.RegularExpressions;
using UnityEngine;
using SoltaTo.PB.Proto;

public class MapMarkPopupWindow : UIPopup
{
    public const string ensureBtn = "widget/ensureBtn";
    public const string posLabel = "widget/posLabel";
    public const string desInput = "widget/desInput";
    public const string chooseLab = "widget/chooseLab";
    public const string toggle_1 = "widget/Toggle/toggle_1";
    public const string toggle_2 = "widget/Toggle/toggle_2";
    public const string toggle_3 = "widget/Toggle/toggle_3";
    public const string tabSpr_1 = "widget/Toggle/toggle_1/icon";
    public const string tabSpr_2 = "widget/Toggle/toggle_2/icon";
    public const string tabSpr_3 = "widget/Toggle/toggle_3/icon";
    const string popupTitle = "widget/PopUpTop/LabelPopUpTitle";

    protected override void OnInit()
    {
        Trans.Init(new string[] { ensureBtn, posLabel, desInput, chooseLab, toggle_1, toggle_2, toggle_3, popupTitle});
        InitEvent();
    }

    private void InitEvent()
    {
        Trans[ensureBtn].onClick = OnEnsureBtnClick;
    }
    private void OnEnsureBtnClick()
    {
        MapLabel mLabel = new MapLabel();
        mLabel.name = Trans[desInput].label.text;
        mLabel.position = new Position();
        // The type follows the first toggle that is on: 1, then 2, and 3 when neither of the first
        // two is on.
        mLabel.type = Trans[toggle_1].toggle.value ? 1 :
                Trans[toggle_2].toggle.value ? 2 : 3;
        string posStr = Trans[posLabel].label.text;
        // Takes runs of digits from the text. For "K:12 X:340 Y:560" the matches are 12, 340 and
        // 560, so match 1 becomes x, match 2 becomes y and the K number is skipped. Minus signs
        // are not matched.
        MatchCollection mc = Regex.Matches(posStr, "[0-9]+");
        var ie = mc.GetEnumerator();
        int index = 0;
        // i and j stay 0 when the text has fewer than three numbers or TryParse fails, for example
        // on a number too large for int.
        int i = 0;
        int j = 0;
        while (ie.MoveNext())
        {
            if (index == 1)
            {
                int.TryParse(ie.Current.ToString(), out i);
            }
            else if (index == 2)
            {
                int.TryParse(ie.Current.ToString(), out j);
            }
            ++index;
        }
        mLabel.position.x = i;
        mLabel.position.y = j;

        // With an empty description nothing is broadcast and the popup stays open.
        if (string.IsNullOrEmpty(mLabel.name))
            return;

        Broadcast(ensureBtn, mLabel);
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    void Start()
    {
        Trans[popupTitle].text = UIUtil.XLAT("Mark", true, true);
        Trans[tabSpr_1].spriteName = "SC_Zhongyao";
        Trans[tabSpr_2].spriteName = "SC_Pengyou";
        Trans[tabSpr_3].spriteName = "SC_Diren";
        Trans[toggle_1].label.text = UIUtil.XLAT("Important", false, false);
        Trans[toggle_2].label.text = UIUtil.XLAT("Friend", false, false);
        Trans[toggle_3].label.text = UIUtil.XLAT("Enemy", false, false);
        Trans[ensureBtn].label.text = UIUtil.XLAT("Confirm", true, true);
    }

    public void Review(MapMarkPopupMediator.MapMarkInfo info)
    {
        Trans[desInput].label.text = info.describe;
        // Keep the order K, X, Y, because OnEnsureBtnClick takes the second and third numbers as x
        // and y.
        Trans[posLabel].label.text = string.Format("K:{0} X:{1} Y:{2}", info.serverId, info.tilePos.x, info.tilePos.y);
    }
}
