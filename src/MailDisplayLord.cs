/*
 * Pooled mail widget that shows a player's icon, coloured bold name, an optional clickable map
 * position and an optional extra label. Awake caches the child widgets once and binds the position
 * click. OnEnable and OnDisable reset the visibility and the stored position on each reuse. Draw
 * then fills the widget for the current mail.
 */
using UnityEngine;
using Table = SoltaTo.PB.Table;

/// <summary>
/// 用来作为一个邮件组件,填入邮件的内容 
/// </summary>
public class MailDisplayLord : MonoBehaviour
{
    private UISprite Icon;
    private UILabel Name;
    private UILabel PosLabel;
    private UILabel AnotherLabel;
    private SoltaTo.PB.Proto.Position posData;

    public static string PrefabPath = "Prefabs/UI/Common/MailSystem/MailDisplayLord";

    private void Awake()
    {
        Icon = transform.Find("icon").GetComponent<UISprite>();
        Name = transform.Find("name").GetComponent<UILabel>();
        PosLabel = transform.Find("posLabel").GetComponent<UILabel>();
        AnotherLabel = transform.Find("anotherLabel").GetComponent<UILabel>();
        UITransEvent.Get(PosLabel.gameObject).onClick = OnPosClick;
    }

    /// <summary>
    /// Runs on every re-enable from the pool, so the position label that Draw may have hidden is
    /// shown again and the extra label starts hidden.
    /// </summary>
    private void OnEnable()
    {
        PosLabel.gameObject.SetActive(true);
        AnotherLabel.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Clears the stored position so a reused instance cannot jump to the previous mail's
        // coordinates.
        posData = null;
    }

    /// <summary>
    /// Sends the stored coordinates as a TransmitCoordinate notification with tile-click simulation
    /// on; without a position it only logs.
    /// </summary>
    void OnPosClick()
    {
        if (posData != null)
        {
            var vo = new CurrentCoordinateVO();
            vo.X = posData.x;
            vo.Y = posData.y;
            vo.IsSimulateClickTile = true;//可以在大地图中标记出显示的图片形象
            AppFacade.Instance.SendNotification<CurrentCoordinateVO>("TransmitCoordinate", vo);
        }
        else
        {
            Debuger.Log("地理位置信息缺失？？？？");
        }
    }

    public void Draw(string icon, string name, SoltaTo.PB.Proto.Position pos)
    {
        posData = pos;
        Name.text = UIUtil.GetBoldBBCodeString(UIUtil.GetColorBBCodeString(name, "[f8e1b3]"));
        // With a null position the label is hidden and posData stays null, so a click would only
        // log.
        if (pos != null)
        {
            PosLabel.text = Singleton<MailMgr>.Instance.FormatPosString(posData);
        }
        else
        {
            PosLabel.gameObject.SetActive(false);
        }
        //不知道是怎么设置的,还有可能取不到,因为找不到表
        Icon.spriteName = string.IsNullOrEmpty(icon) ? "lingzhu01" : icon;

    }

    public void DrawAnotherLabel(string text)
    {
        // Shown only for non-empty text, so passing null or "" hides the extra label.
        AnotherLabel.gameObject.SetActive(!string.IsNullOrEmpty(text));
        AnotherLabel.text = text;
    }
}
