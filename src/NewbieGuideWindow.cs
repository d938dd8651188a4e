/*
 * Draws one newbie guide step in a full-screen UI and reports the player's clicks as events.
 * OnInit resolves the child paths and hooks clicks on the dialog, frame, finger and area to
 * Broadcast calls, which the mediator subscribes to by the public event names. InitView picks a
 * drawing routine from the step's GuideType, and SetGuideType switches which section is active.
 * OnEnable and OnDisable keep the data manager's IsNewbieGuideView flag in step with the window's
 * visibility. The area step clones a live UI object into the window and makes it display-only, and
 * the clone is kept until the area is clicked.
 */
using UnityEngine;

/// <summary>
/// NewbieGuideWindow.
/// </summary>
public class NewbieGuideWindow : UIFullScreen
{
	/// <summary>
	/// 路径.
	/// </summary>
	private const string Dialog = "Dialog";
	/// <summary>
	/// Child paths are relative to this window and also serve as the keys for Trans.
	/// </summary>
	private const string TitleLabel = "Dialog/Content/Title/Label";
	private const string ContentLabel = "Dialog/Content/Label";
	private const string Picture = "Dialog/Content/Picture";
	private const string Guide = "Guide";
	private const string GuideFrame = "Guide/Frame";
	private const string GuideFinger = "Guide/Finger";
	private const string Area = "Area";
	private const string AreaSelect = "Area/Select";
	private const string TipsLabel = "Tips";
    private const string GuideMask = "Mask";

    /// <summary>
    /// 事件.
    /// </summary>
    public const string DialogClick = "OnDialogClick";
	/// <summary>
	/// The mediator passes these same constants to AddListener, so renaming one changes which event
	/// the mediator hears.
	/// </summary>
	public const string FrameClick = "OnFrameClick";
	public const string FingerClick = "OnFingerClick";
    public const string AreaClick = "OnAreaClick";

    /// <summary>
    /// 当前UIPanel.
    /// </summary>
    private UIPanel _currPanel;

    /// <summary>
    /// Holds the clone made by InitArea until an area click destroys it.
    /// </summary>
    private GameObject _areaObj;
	
	/// <summary>
	/// OnInit.
	/// </summary>
	protected override void OnInit()
	{
		Trans.Init (new string[]{Dialog, TitleLabel, ContentLabel, Picture, Guide, GuideFrame, GuideFinger, Area, AreaSelect,
			TipsLabel, GuideMask});
		
		// 点击事件.
		Trans [Dialog].onClick = OnDialogClick;
	    Trans [GuideFrame].onClick = OnFrameClick;
		Trans [GuideFinger].onClick = OnFingerClick;
        Trans [Area].onClick = OnAreaClick;
        // The panel depth is read in InitArea to layer the cloned area above this window.
        _currPanel = transform.GetComponent<UIPanel>();
    }

    /// <summary>
    /// OnDialogClick.
    /// </summary>
    private void OnDialogClick()
    {
        Broadcast(DialogClick);
    }

    /// <summary>
    /// OnFrameClick.
    /// </summary>
    private void OnFrameClick()
	{
		Broadcast(FrameClick);
	}

	/// <summary>
	/// OnFingerClick.
	/// </summary>
	private void OnFingerClick()
	{
		Broadcast(FingerClick);
	}

    /// <summary>
    /// OnAreaClick.
    /// </summary>
    private void OnAreaClick()
    {
        // The clone is destroyed before the event is sent, so the step that follows does not show
        // an outdated copy.
        if(_areaObj != null)
        {
            Destroy(_areaObj);
            _areaObj = null;
        }
        Broadcast(AreaClick);
    }

	/// <summary>
	/// OnEnable.
	/// </summary>
	protected override void OnEnable()
	{
        // This calls the base OnEnable, so the base enable logic runs here.
        base.OnEnable();
        // The mediator reads this flag in OnSlideEnd to decide whether a finished camera move
        // should rebuild the step.
        Singleton<NewbieGuideDataMgr>.Instance.IsNewbieGuideView = true;
	}

	/// <summary>
	/// OnDisable.
	/// </summary>
	protected override void OnDisable()
	{
        base.OnDisable();
        // Clearing the flag stops camera slides from redrawing the step while the window is hidden
        // or popped.
        Singleton<NewbieGuideDataMgr>.Instance.IsNewbieGuideView = false;
	}

    /// <summary>
    /// InitView.
    /// </summary>
    public void InitView(NewbieGuideVO vo)
    {
        var info = vo.SubData;
        // For every ParametType other than 2, a "ShowMainWindow" notification is sent before the
        // step is drawn.
        if(info.ParametType != 2)
        {
            AppFacade.Instance.SendNotification("ShowMainWindow");
        }

        if(info.GuideType == (int)GuideType.Dialog)
        {
            InitDialog(vo);
        }
        else if(info.GuideType == (int)GuideType.GuideFrame)
        {
            InitFrame(vo);
        }
        else if(info.GuideType == (int)GuideType.GuideFinger)
        {
            InitFinger(vo);
        }
        else if (info.GuideType == (int)GuideType.Area)
        {
            InitArea(vo);
        }

        // Tips are applied after every guide type, including a type that none of the branches
        // above handles.
        SetTips(vo.TipsData);
    }

    /// <summary>
    /// InitDialog.
    /// </summary>
    void InitDialog(NewbieGuideVO vo)
    {
        SetGuideType((GuideType)vo.SubData.GuideType);
        Trans[TitleLabel].text = vo.DialogData.Name.XLAT();
        Trans[ContentLabel].text = vo.DialogData.TargetText.XLAT(true);
        Vector3 v = Trans[Picture].transform.localPosition;
        // The portrait is mirrored by the sign of its x offset. An x of 150 becomes -150 with a
        // 180 degree Y turn for Left, and stays 150 with no rotation for Right. Any other Toward
        // value leaves both position and rotation unchanged.
        if(vo.DialogData.Toward == NpcTowardType.Left)
        {
            Trans[Picture].transform.localPosition = new Vector3(-Mathf.Abs(v.x), v.y, v.z);
            Trans[Picture].transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        }
        else if(vo.DialogData.Toward == NpcTowardType.Right)
        {
            Trans[Picture].transform.localPosition = new Vector3(Mathf.Abs(v.x), v.y, v.z);
            Trans[Picture].transform.localRotation = Quaternion.identity;
        }

        // The texture loads asynchronously, so the portrait can appear after the text has been
        // set.
        Singleton<ResourceMgr>.Instance.LoadAsync<Texture>(vo.DialogData.Picture, asset =>
        {
            Trans[Picture].texture.mainTexture = asset.resObj as Texture;
        }, LoadType.Resources);
    }

    /// <summary>
    /// InitFrame.
    /// </summary>
    void InitFrame(NewbieGuideVO vo)
    {
        // Only the frame step passes true here, so the mask stays on behind the highlight.
        SetGuideType((GuideType)vo.SubData.GuideType, true);
        NGUITools.SetChildLayer(Trans[Guide].transform, LayerMask.NameToLayer(Guide));
        Trans[GuideFrame].activeSelf = true;
        Trans[GuideFinger].activeSelf = true;
        // The finger only points and its collider is off, so a click inside the frame's collider
        // raises FrameClick.
        Trans[GuideFinger].boxcollider.enabled = false;
        SetFrame(vo.TargetPos, vo.TargetSize);
        SetFinger(vo.TargetPos);
    }

    /// <summary>
    /// InitFinger.
    /// </summary>
    void InitFinger(NewbieGuideVO vo)
    {
        SetGuideType((GuideType)vo.SubData.GuideType);
        NGUITools.SetChildLayer(Trans[Guide].transform, LayerMask.NameToLayer(Guide));
        Trans[GuideFrame].activeSelf = false;
        Trans[GuideFinger].activeSelf = true;
        // In a finger step the finger itself is the click target and raises FingerClick, and the
        // frame is hidden.
        Trans[GuideFinger].boxcollider.enabled = true;
        SetFinger(vo.TargetPos);
    }

    /// <summary>
    /// InitArea.
    /// </summary>
    void InitArea(NewbieGuideVO vo)
    {
        SetGuideType((GuideType)vo.SubData.GuideType);
        if(vo.TargetObj != null)
        {
            // The copy stands in for the real target above the guide layer. The UIPanel lookups
            // further down read _currPanel, which OnInit sets.
            _areaObj = Instantiate(vo.TargetObj) as GameObject;
            Trans[AreaSelect].transform.position = vo.TargetObj.transform.position;
            _areaObj.transform.parent = Trans[AreaSelect].transform;
            _areaObj.transform.localPosition = Vector3.zero;
            _areaObj.transform.localRotation = vo.TargetObj.transform.localRotation;
            _areaObj.transform.localScale = vo.TargetObj.transform.localScale;
            
            // The scroll views, colliders and sliders are turned off so the copy only displays.
            // Clicks then reach the Area collider instead of the copied controls.
            _areaObj.DoAcitonInChildren<UIScrollView>((ScrollView, index) =>
            {
                ScrollView.enabled = false;
            });
            _areaObj.DoAcitonInChildren<BoxCollider>((boxCollider, index) =>
            {
                boxCollider.enabled = false;
            });
            _areaObj.DoAcitonInChildren<UIPanel>((uiPanel, index) =>
            {
                // The copied panels are stacked above this window in order. With a window depth of
                // 5, children 0 and 1 get depths 6 and 7. With a window depth of 0, they get 2000
                // and 2001.
                uiPanel.depth = _currPanel.depth == 0 ? 2000 + index : _currPanel.depth + 1 + index;
            });
            _areaObj.DoAcitonInChildren<UIWidget>((uiWidget, index) =>
            {
                // Each widget moves up 10 within its panel.
                uiWidget.depth += 10;
            });
            _areaObj.DoAcitonInChildren<UISlider>((uiSlider, index) =>
            {
                uiSlider.enabled = false;
            });

            // 设置背景图.
            var _spManager = _areaObj.GetComponent<UIWidget>();
            if (_spManager != null)
            {
                // The background is 10 larger than the root widget and capped at 720 by 1280. A
                // 300x80 widget gives 310x90, and a width of 800 gives 720.
                Trans[AreaSelect].sprite.width = Mathf.Min(_spManager.width + 10, 720);
                Trans[AreaSelect].sprite.height = Mathf.Min(_spManager.height + 10, 1280);
            }
        }
    }

    /// <summary>
    /// The guide, dialog and area sections are hidden and only the mask is shown, while the tips
    /// label is left as it is. The mediator calls this during camera moves and for the mask
    /// notification.
    /// </summary>
    public void ShowMask()
    {
        Trans[Guide].activeSelf = false;
        Trans[Dialog].activeSelf = false;
        Trans[Area].activeSelf = false;
        Trans[GuideMask].activeSelf = true;
    }

    /// <summary>
    /// 引导类型.
    /// </summary>
    private void SetGuideType(GuideType type, bool isMask = false)
	{
		// Exactly one of the dialog, guide and area sections is active for a known type, and none
		// for an unknown type. The mask follows isMask in every case, so a call without it turns
		// the mask off.
		if (type == GuideType.Dialog)
		{
			Trans[Dialog].activeSelf = true;
			Trans[Guide].activeSelf = false;
			Trans[Area].activeSelf = false;
            Trans[GuideMask].activeSelf = isMask;

        }
        else if (type == GuideType.GuideFrame || type == GuideType.GuideFinger)
        {
		    Trans[Dialog].activeSelf = false;
		    Trans[Guide].activeSelf = true;
		    Trans[Area].activeSelf = false;
            Trans[GuideMask].activeSelf = isMask;
        }
		else if (type == GuideType.Area)
		{
			Trans[Dialog].activeSelf = false;
			Trans[Guide].activeSelf = false;
			Trans[Area].activeSelf = true;
            Trans[GuideMask].activeSelf = isMask;
        }
        else
        {
            Trans[Dialog].activeSelf = false;
            Trans[Guide].activeSelf = false;
            Trans[Area].activeSelf = false;
            Trans[GuideMask].activeSelf = isMask;
        }
	}

    /// <summary>
    /// SetTips.
    /// </summary>
    private void SetTips(TipsInfo info)
    {
        // A null tips object and one with IsShow false both hide the label.
        if(info == null || !info.IsShow)
        {
            Trans[TipsLabel].activeSelf = false;
            return;
        }

        Trans[TipsLabel].activeSelf = true;
        Trans[TipsLabel].text = info.Text.XLAT();
        Trans[TipsLabel].transform.localPosition = info.Position;
    }

    /// <summary>
    /// setFrame.
    /// </summary>
    private void SetFrame(Vector3 position, Vector3 size)
	{
		Trans [GuideFrame].transform.position = position;
		// The collider is sized to the target, so the clickable frame covers the highlighted area.
		Trans [GuideFrame].boxcollider.size = size;
	}

	/// <summary>
	/// SetFinger.
	/// </summary>
	private void SetFinger(Vector3 position)
	{
		Trans[GuideFinger].transform.position = position;
		var v = Trans[GuideFinger].transform.localPosition;
		// The finger is placed on the target in world space and then offset locally. A local
		// position of (100, 200, 0) becomes (125, 300, 0).
		Trans[GuideFinger].transform.localPosition = new Vector3 (v.x + 25, v.y + 100, v.z);
    }
}
