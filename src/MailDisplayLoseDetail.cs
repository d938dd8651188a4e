/*
 * Shows a loss summary for a monster fight mail. It has a translated header and four rows under
 * detailNode: power lost, total soldiers, wounded soldiers, and a fixed revive tip.
 */
using UnityEngine;
public class MailDisplayLoseDetail : MonoBehaviour
{
    public static string PrefabPath = "Prefabs/UI/Common/MailSystem/MailDisplayLoseDetail";

    private UIWidget wrap;
    private UILabel head;
    /// <summary>
    /// Draw writes rows 0 to 3, so detailNode is expected to have four label children, filled in
    /// child order by Awake.
    /// </summary>
    private UILabel[] details = new UILabel[4];

    private void Awake()
    {
        var t = this.transform;
        wrap = t.GetComponent<UIWidget>();
        head = t.Find("head/headLabel").GetComponent<UILabel>();
        t = t.Find("detailNode");
        for (int i = 0; i < t.childCount; i++)
        {
            details[i] = t.GetChild(i).GetComponent<UILabel>();
        }
    }

    public void Draw(SoltaTo.PB.Proto.MailMonsterInfo info)
    {
        head.text = UIUtil.XLAT("Detail");
        // Each of the first three rows reads "label:   value", with three spaces after the colon
        // and the count formatted by DataUtil.NumberFormat.
        details[0].text = string.Format("{0}:   {1}", UIUtil.XLAT("Mail_power_loss"), DataUtil.NumberFormat(info.lost_power));
        details[1].text = string.Format("{0}:   {1}", UIUtil.XLAT("Total number of soldiers"), DataUtil.NumberFormat(info.total_soldier));
        details[2].text = string.Format("{0}:   {1}", UIUtil.XLAT("Number of wounded soldier"), DataUtil.NumberFormat(info.injured_soldier));
        details[3].text = UIUtil.XLAT("ReviveTips");
    }
}
