/*
 * Finds three child labels named left, center and right, hides them on Awake, and lets Set fill
 * each one and show it only when given non-empty text; the child bar adds a background sprite that
 * alternates by row parity.
 */
using UnityEngine;

public class CommonChildBar : CommonHeadBar {
    public new static string PrefabPath = "Prefabs/UI/Common/CommonChildBar";
    public UISprite baseBg;
    protected string di2_0 = "TY_MailDiTiao02";
    protected string di2_1 = "TY_MailDiTiao03";
    public virtual void SetBaseSprite(int n) {
        // Even n takes di2_0 and odd n takes di2_1, so rows 0, 1, 2 alternate; a negative odd n
        // gives remainder -1 and still takes di2_1.
        string sp = (n % 2 == 0)? di2_0 : di2_1;
        baseBg.spriteName = sp;
    }
}

public class CommonHeadBar : MonoBehaviour {
    public static string PrefabPath = "Prefabs/UI/Common/CommonHeadBar";

    public UILabel left;
    public UILabel center;
    public UILabel right;

    protected virtual void Awake() {
        left = transform.Find("left").GetComponent<UILabel>();
        center = transform.Find("center").GetComponent<UILabel>();
        right = transform.Find("right").GetComponent<UILabel>();
        left.gameObject.SetActive(false);
        center.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
    }
    public virtual void Set(string _left, string _center, string _right = null) {
        _Set(left, _left);
        _Set(center, _center);
        _Set(right, _right);
    }
    private void _Set(UILabel label, string fill) {
        label.text = fill != null ? fill : string.Empty;
        label.gameObject.SetActive(!string.IsNullOrEmpty(fill));
    }
    public virtual void OnEnable() {}
}
