/*
 * Lets the player choose an amount of one resource, from zero up to MaxQuantity. The amount is set
 * with a slider or with buttons that step by a fixed share of the maximum. Each input updates
 * quantity and the label, then reports the resource type and quantity through cbValueChanged.
 * SetInfo must run first, because MaxQuantity is 0 for an unavailable type and every input handler
 * ignores input while the maximum is 0.
 */
using UnityEngine;

public class SliderResAssistItem : LoopItem
{
    private const string NumLbl = "Num/lb";
    private const string Icon = "Icon";
    private const string DecreaseBtn = "SliderContainer/DecreaseBtn";
    private const string IncreaseBtn = "SliderContainer/IncreaseBtn";
    private const string Slider = "SliderContainer/Slider";
    private const string DisableMask = "DisableMask";

    private int quantity = 0;
    /// <summary>
    /// Replaced by SetInfo with the owned amount, or with 0 when the type is not accepted.
    /// </summary>
    private int MaxQuantity = 99999;
    /// <summary>
    /// Each button press moves the amount by a fifth of MaxQuantity. With a maximum of 1000, one
    /// press adds or removes 200.
    /// </summary>
    private float pace = 0.2f;
    private string resType = "n/a";

    public Callback<string,int> cbValueChanged = null;

    protected override void OnInit()
    {
        base.OnInit();
        Trans.Init(new string[] { NumLbl, Icon, DecreaseBtn, IncreaseBtn, Slider, DisableMask });
        InitEvent();
    }

    private void InitEvent()
    {
        // Registered by OnInit. OnSliderValueChange is public and is not registered in this
        // method.
        Trans[Slider].onClick = OnSliderClick;
        Trans[IncreaseBtn].onClick = OnIncreaseBtnClick;
        Trans[DecreaseBtn].onClick = OnDecreaseBtnClick;
    }

    public void SetInfo(string icon, int num, string res_type, bool resTypeAvailable)
    {
        // The thumb and the selection are both reset to zero.
        Trans[Slider].slider.sliderValue = 0.0f;
        quantity = 0;
        if (false == resTypeAvailable)
        {
            // Both values are zeroed, so the handlers below do nothing for an unavailable type.
            MaxQuantity = quantity = 0;
        }
        else 
        {
            MaxQuantity = num;
        }
        // The label shows the full owned amount, even though the selection starts at 0. The first
        // input then replaces it with the selected amount.
        Trans[NumLbl].text = DataUtil.NumberFormatShort(num);
        Trans[Icon].spriteName = icon;
        resType = res_type;
        // The mask is shown only over types the receiver does not accept.
        Trans[DisableMask].activeSelf = !resTypeAvailable;
    }

    public int GetSelectedQuantity()
    {
        return quantity;
    }

    private void OnSliderClick()
    {
        if (MaxQuantity > 0)
        {
            float value = Mathf.Clamp(Trans[Slider].GetComponent<UISlider>().value, 0.0f, 1.0f);
            // Truncates toward zero. A thumb at 0.37 with a maximum of 1000 gives 370.
            quantity = (int)(value * MaxQuantity);
            Trans[NumLbl].text = DataUtil.NumberFormatShort(quantity);
            NotifyValueChanged();
        }
    }

    private void OnDecreaseBtnClick()
    {
        if (MaxQuantity > 0)
        {
            // Clamped at zero. With a maximum of 1000, a quantity of 150 minus the 200 step
            // becomes -50, which is clamped to 0.
            quantity -= (int)(pace * MaxQuantity);
            quantity = (quantity < 0 ? 0 : quantity);

            UpdateSliderThumb(quantity);
            NotifyValueChanged();
        }
    }

    private void OnIncreaseBtnClick()
    {
        if (MaxQuantity > 0)
        {
            quantity += (int)(pace * MaxQuantity);
            // Clamped at the maximum, so repeated presses stop at MaxQuantity exactly, even when
            // the step does not divide it evenly.
            quantity = (quantity > MaxQuantity ? MaxQuantity : quantity);

            UpdateSliderThumb(quantity);
            NotifyValueChanged();
        }
    }

    private void UpdateSliderThumb(int num)
    {
        if(MaxQuantity > 0)
        {
            // Moves the thumb to match a button-set amount. For example, 400 of 1000 puts the
            // thumb at 0.4.
            Trans[Slider].GetComponent<UISlider>().value = Mathf.Clamp01((float)num / (float)MaxQuantity);
            Trans[NumLbl].text = DataUtil.NumberFormatShort(num);
        }
    }

    public void OnSliderValueChange()
    {
        if (MaxQuantity > 0)
        {
            float value = Mathf.Clamp01(Trans[Slider].GetComponent<UISlider>().value);
            quantity = (int)(value * MaxQuantity);
            Trans[NumLbl].text = DataUtil.NumberFormatShort(quantity);
            NotifyValueChanged();
        }
    }

    /// <summary>
    /// Reports the whole selected amount for resType, not the change from the previous amount.
    /// </summary>
    private void NotifyValueChanged()
    {
        if(cbValueChanged != null)
        {
            cbValueChanged(resType, quantity);
        }
    }
}
