using System;
using UnityEngine;

/// <summary>
/// Quantity slider of the buy and use windows: maps its UISlider to a whole number between the
/// min and max values and reports each change of that number.
/// </summary>
public class CommonSliderCmp : MonoBehaviour
{
    public event Action<int> OnSliderChanging;

    private UISlider slider;
    private int minValue = 0;
    private int maxValue = 0;

    public int CurrentValue { get; private set; }

    void Awake()
    {
        slider = GetComponentInChildren<UISlider>();
        if (slider != null)
        {
            EventDelegate.Add(slider.onChange, OnSliderValueChange);
        }
    }

    public void SetMinValue(int value)
    {
        minValue = value;
    }

    public void SetMaxValue(int value)
    {
        maxValue = value;
    }

    /// <summary>
    /// Sets the number (kept within min and max) and moves the slider to it.
    /// </summary>
    public void SetDefaultValue(int value)
    {
        value = Mathf.Clamp(value, minValue, Mathf.Max(minValue, maxValue));
        if (slider != null)
        {
            slider.Set(maxValue > minValue ? (float)(value - minValue) / (maxValue - minValue) : 0f, false);
        }
        SetCurrentValue(value);
    }

    void OnSliderValueChange()
    {
        SetCurrentValue(minValue + Mathf.RoundToInt(slider.value * Mathf.Max(0, maxValue - minValue)));
    }

    void SetCurrentValue(int value)
    {
        if (value == CurrentValue)
            return;
        CurrentValue = value;
        if (OnSliderChanging != null)
            OnSliderChanging(value);
    }
}
