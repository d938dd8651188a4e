/*
 * Popup for picking how many soldiers to dismiss, from zero up to a maximum the mediator sets
 * through InitView or UpdateSlider. The chosen count is kept in _sliderNum and stays in step with
 * the slider both ways. The buttons step the count and set the slider to count divided by maximum,
 * and dragging the slider maps its value back to a rounded count. Confirm broadcasts the count to
 * listeners, and closing broadcasts PreClose.
 */
using UnityEngine;

public class SoldierDismissPopup : UIPopup
{
    private const string TitleLabel = "Title";
    private const string NumLabel = "Num/Label";
    private const string Slider = "Slider";
    private const string DecBtn = "Slider/DecBtn";
    private const string IncBtn = "Slider/IncBtn";
    private const string ConfirmBtn = "ConfirmBtn";
    private const string ConfirmLabel = "ConfirmBtn/Label";

    public const string ConfirmBtnClick = "ConfirmBtnClick";

    private int _sliderNum;
    private int _sliderNumMax;

    protected override void OnInit()
    {
        Trans.Init(TitleLabel, NumLabel, Slider, DecBtn, IncBtn,
            ConfirmBtn, ConfirmLabel);
        Trans[DecBtn].onClick = OnDecBtnClick;
        Trans[IncBtn].onClick = OnIncBtnClick;
        Trans[Slider].sliderOnChange = OnSliderChange;
        Trans[ConfirmBtn].onClick = OnConfirmBtnClick;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    private void OnDecBtnClick()
    {
        if (_sliderNum > 0)
        {
            _sliderNum--;
            Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
        }
    }


    private void OnIncBtnClick()
    {
        if (_sliderNum < _sliderNumMax)
        {
            _sliderNum++;
            Trans[Slider].sliderValue = _sliderNum * 1f / _sliderNumMax;
        }
    }

    private void OnSliderChange()
    {
        // Rounds the 0..1 slider value to a whole count; for example, 0.55 with a maximum of 10
        // gives 6. A result above the maximum is clamped, and the slider is snapped to the end.
        _sliderNum = Mathf.RoundToInt(Trans[Slider].slider.value * _sliderNumMax);
        if (_sliderNum > _sliderNumMax)
        {
            _sliderNum = _sliderNumMax;
            Trans[Slider].sliderValue = 1;
        }

        Trans[NumLabel].text = _sliderNum.ToString();
    }

    private void OnConfirmBtnClick()
    {
        Broadcast(ConfirmBtnClick, _sliderNum);
    }

    public void InitView(int num)
    {
        Trans[TitleLabel].text = UIUtil.XLAT("Fire", true, false);
        Trans[ConfirmLabel].text = UIUtil.XLAT("Confirm", true, true);
        UpdateSlider(num);
    }

    public void UpdateSlider(int num)
    {
        _sliderNumMax = num;
        // Each update resets the selection to the full count passed in.
        _sliderNum = _sliderNumMax;
        Trans[Slider].slider.value = _sliderNum * 1f / _sliderNumMax;
    }
}
