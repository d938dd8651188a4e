/*
 * Base for bag popups with title, name and description labels, an item BlockView and a
 * CommonSlider. OnInit finds these and calls InitEvent to hook the slider, and OnPreClose unhooks
 * it and broadcasts PreClose. Subclasses that override either method must keep that pairing.
 */
using UnityEngine;

public class BagPopupWindowBase : UIPopup
{
    public const string titleLab = "titleLab";
    public const string nameLab = "nameLab";
    public const string wordLab = "wordLab";

    protected BlockView mBlock;
    protected CommonSliderCmp mSlider;
    protected const string GRAY_SHADER = "Sprites/DirectGray";

    protected override void OnInit()
    {
        Trans.Init(titleLab, nameLab, wordLab);
        //预制件

        mBlock = transform.Find("BlockItem").GetComponent<BlockView>();
        mSlider = transform.Find("CommonSlider").GetComponent<CommonSliderCmp>();
        InitEvent();
    }

    /// <summary>
    /// Empty hook for subclasses; it receives the slider's new integer value.
    /// </summary>
    protected virtual void OnSliderChange(int value)
    {

    }

    protected virtual void Start()
    {
    }

    protected virtual void InitEvent()
    {
        mSlider.OnSliderChanging += OnSliderChange;
    }

    public override void OnPreClose()
    {
        mSlider.OnSliderChanging -= OnSliderChange;

        Broadcast(PreClose);
    }

    public virtual void RefreshView(int propid)
    {
    }
}
