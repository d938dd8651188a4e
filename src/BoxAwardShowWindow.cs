/*
 * Popup that lists the items inside one reward box and shows a draw button whose label and gray
 * state follow a draw-state code. A caller fills it through UpdateView, which sets the title, adds
 * one item prefab per reward field under the grid, repositions the grid, and then applies the
 * button state. Clicking the button only broadcasts the draw_award event, so any claim is handled
 * by whoever receives that event.
 */
using UnityEngine;

public class BoxAwardShowWindow : UIPopup
{
    private const string titleLbl = "bgSpr/titleLbl";

    private const string Grid = "bgSpr/Scroll View/Grid";

    private const string ScrollView = "bgSpr/Scroll View";

    private const string drawLbl = "bgSpr/drawBtn/drawLbl";

    private const string drawBtn = "bgSpr/drawBtn";

    /// <summary>
    /// Event name that OnDrawBtn broadcasts; the call there uses the same text as a literal.
    /// </summary>
    public const string draw_award = "draw_award";

    protected override void OnInit()
    {
        // Registers the widget paths so the Trans indexer can resolve them, which is why InitEvent
        // runs only after this, since it reads Trans[drawBtn].
        Trans.Init(new string[]
        {
            BoxAwardShowWindow.titleLbl,
            BoxAwardShowWindow.Grid,
            BoxAwardShowWindow.ScrollView,
            BoxAwardShowWindow.drawLbl,
            BoxAwardShowWindow.drawBtn
        });
        InitEvent();
    }

    private void Start()
    {
    }

    private void InitEvent()
    {
        this.Trans[BoxAwardShowWindow.drawBtn].onClick = new EventDelegate.Callback(this.OnDrawBtn);
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    private void OnDrawBtn()
    {
        Broadcast("draw_award");
    }

    /// <summary>
    /// draw_state takes the codes that UpdateBtnText understands. Each call adds one new child per
    /// field under the grid, and nothing here removes earlier children.
    /// </summary>
    public void UpdateView(string title, System.Collections.Generic.List<SoltaTo.PB.Table.ItemField> fields, int draw_state)
    {
        this.Trans[BoxAwardShowWindow.titleLbl].text = title;
        for (int i = 0; i < fields.Count; i++)
        {
            AddPrefab(fields[i]);
        }
        // Runs once after all children are added, so the grid lays out the full set in one pass.
        this.Trans[BoxAwardShowWindow.Grid].grid.Reposition();
        UpdateBtnText(draw_state);
    }

    private void AddPrefab(SoltaTo.PB.Table.ItemField item)
    {
        GameObject gameObject = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/ActivityCenter/boxShowitem", ResourceMgr.PoolType.ui, LoadType.Resources);
        // The new instance is attached under the grid's transform before its view is filled, so
        // Reposition above can find it.
        ComUtil.AttachIdentity(this.Trans[BoxAwardShowWindow.Grid].grid.transform, gameObject.transform);
        ComUtil.GetSafeComponent<BoxShowItem>(gameObject).UpdateView(item);
    }

    /// <summary>
    /// Codes are 1 for "Receive" grayed out, 2 for "Receive" active, and 3 for "HasBeenReceived"
    /// grayed out. Any other value leaves the label and button as they were. GoldActivityContainer
    /// stores these same codes in BoxDrawState: 1 when points are below the requirement, 2 when
    /// reached but not drawn, 3 when drawn.
    /// </summary>
    public void UpdateBtnText(int index)
    {
        switch (index)
        {
            case 1:
                {
                    this.Trans[BoxAwardShowWindow.drawLbl].text = UIUtil.XLAT("Receive", false, false);
                    UIUtil.SetButtonGray(this.Trans[BoxAwardShowWindow.drawBtn], true);
                    break;
                }
            case 2:
                {
                    this.Trans[BoxAwardShowWindow.drawLbl].text = UIUtil.XLAT("Receive", false, false);
                    UIUtil.SetButtonGray(this.Trans[BoxAwardShowWindow.drawBtn], false);
                    break;
                }
            case 3:
                {
                    this.Trans[BoxAwardShowWindow.drawLbl].text = UIUtil.XLAT("HasBeenReceived", false, false);
                    UIUtil.SetButtonGray(this.Trans[BoxAwardShowWindow.drawBtn], true);
                    break;
                }
        }
    }

    public BoxAwardShowWindow()
    {
    }
}
