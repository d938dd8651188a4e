// Stand-in for NGUI: UIInput; the value shows in its label (the default text when empty), a change runs onChange and Submit runs onSubmit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public UILabel label;
    public int characterLimit = 0;
    public Color activeTextColor = Color.white;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mValue = "";
    string mDefaultText = "";
    Color mDefaultColor = new Color(0.7f, 0.7f, 0.7f, 1f);
    bool mSelected;

    void Awake()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label != null && string.IsNullOrEmpty(mDefaultText)) mDefaultText = label.text;
    }

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            Run(onChange);
        }
    }

    public string defaultText
    {
        get { return mDefaultText; }
        set { mDefaultText = value ?? ""; UpdateLabel(); }
    }

    public Color defaultColor { get { return mDefaultColor; } set { mDefaultColor = value; UpdateLabel(); } }

    public bool isSelected
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            // Selecting sends OnSelect straight to this object, which sets mSelected. NGUI's
            // UIInput instead routes selection through UICamera.selectedObject.
            gameObject.SendMessage("OnSelect", value, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnSelect(bool selected)
    {
        mSelected = selected;
        UpdateLabel();
    }

    /// <summary>
    /// This runs onSubmit even when the input is inactive, whereas NGUI's UIInput submits only
    /// while it is active.
    /// </summary>
    public void Submit() { Run(onSubmit); }

    void UpdateLabel()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label == null) return;
        bool empty = string.IsNullOrEmpty(mValue);
        label.text = empty && !mSelected ? mDefaultText : mValue;
        label.color = empty && !mSelected ? mDefaultColor : activeTextColor;
    }

    void Run(List<EventDelegate> list)
    {
        UIInput prev = current;
        current = this;
        try { EventDelegate.Execute(list); }
        finally { current = prev; }
    }
}
