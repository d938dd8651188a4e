using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// Used to help UI
/// </summary>
public static class UIUtil
{
	#region shader

	private const string GRAY_SHADER = "Sprites/DirectGray";
    private const string GRAY_SHADER_SCROLLVIEW = "Hidden/Sprites/Gray";

	#endregion

	#region hierarchy

	/// <summary>
	/// GetComponentsInChildren also returns components on trans itself, so those appear twice in
	/// the result. Inactive children are included.
	/// </summary>
	public static List<T> GetAllComponents<T>(Transform trans) where T : Component
	{
		List<T> rets = new List<T>();
		// get all the assigned components
		T[] cur_comps = trans.GetComponents<T>();
		// get all components in children
		T[] child_comps = trans.GetComponentsInChildren<T>(true);
		rets.AddRange(cur_comps);
		rets.AddRange(child_comps);
		return rets;
	}

	/// <summary>
	/// Activates all.
	/// </summary>
	/// <param name='parent'>
	/// Parent.
	/// </param>
	public static void ActivateAll(Transform parent)
	{
		parent.gameObject.SetActive(true);
		// The child count is read once before the loop. Activating nodes does not change the
		// hierarchy, so this is sufficient.
		for (int i = 0, cnt = parent.childCount; i < cnt; i++)
		{
			Transform trans = parent.GetChild(i);
			ActivateAll(trans);
		}
	}

	/// <summary>
	/// Deactivates all.
	/// </summary>
	/// <param name='parent'>
	/// Parent.
	/// </param>
	public static void DeactivateAll(Transform parent)
	{
		parent.gameObject.SetActive(false);
		for (int i = 0, chlidcnt = parent.childCount; i < chlidcnt; i++)
		{
			Transform trans = parent.GetChild(i);
			DeactivateAll(trans);
		}
	}

	/// <summary>
	/// Builds a root-to-node path such as "Root/Panel/Button". A null input yields an empty string.
	/// </summary>
	public static string GetHierarchyFullPath(Transform trans)
	{
		if (trans == null)
			return string.Empty;

		string path = trans.name;
		while (trans.parent != null)
		{
			trans = trans.parent;
			path = trans.name + "/" + path;
		}
		return path;
	}

	/// <summary>
	/// Sets the parent.
	/// </summary>
	/// <param name='obj'>child gameobject</param>
	/// <param name='parent'>parent gameobject</param>
	public static void SetParent(GameObject obj, Transform parent)
	{
		if (obj == null || parent == null)
			return;

		SetParent(obj.transform, parent);
	}

	/// <summary>
	/// Sets the parent.
	/// </summary>
	/// <param name='obj'>child transform</param>
	/// <param name='parent'>parent transform</param>
	public static void SetParent(Transform obj, Transform parent)
	{
		if (obj == null || parent == null)
			return;

		// Resets the local transform after reparenting, so the child sits at the parent's origin
		// with unit scale and no rotation.
		obj.parent = parent;
		obj.localPosition = Vector3.zero;
		obj.localScale = Vector3.one;
		obj.localEulerAngles = Vector3.zero;
	}

	#endregion

	#region ngui widget

	/// <summary>
	/// Sets the color.
	/// </summary>
	/// <param name='target_obj'>Target_obj.</param>
	/// <param name='color_value'>Color_value.</param>
	public static void SetColor(GameObject target_obj, Color color_value)
	{
		SetColor(target_obj.transform, color_value);
	}

	/// <summary>
	/// Sets the color.
	/// </summary>
	/// <param name='target_obj'>Target_obj.</param>
	/// <param name='color_value'>Color_value.</param>
	public static void SetColor(Transform target_obj, Color color_value)
	{
		List<UIWidget> tmpwgts = GetAllComponents<UIWidget>(target_obj);
		for (int i = 0; i < tmpwgts.Count; i++)
		{
			tmpwgts[i].color = color_value;
		}
	}

	#endregion

	#region string

	/// <summary>
	/// Gets the length of the utf len.
	/// </summary>
	/// <returns>The utf len.</returns>
	/// <param name="str">String.</param>
	public static int GetUtf8Len(string str)
	{
		// Throws on null because the byte count needs a real string.
		return Encoding.UTF8.GetBytes(str).Length;
	}

	/// <summary>
	/// Gets the length of the utf len.
	/// </summary>
	/// <returns>The utf len.</returns>
	/// <param name="ch">Ch.</param>
	public static int GetUtf8Len(char ch)
	{
		char[] cs = new char[1];
		cs[0] = ch;
		string str = new string(cs);
		return GetUtf8Len(str);
	}

	/// <summary>
	/// 获取纠正后的string长度
	/// </summary>
	public static int GetUtf8FixLen(string str)
	{
		int oralLen = str.Length;
		int utf8Len = GetUtf8Len(str);
		// Treats every extra UTF-8 byte pair as one wide character counting double. Example: "ab中"
		// has 3 chars and 5 bytes, so l=1 and the result is 3-1+2=4. A 3-byte character adds 2
		// bytes, so this gives width 2 per CJK character.
		int l = (utf8Len - oralLen) / 2;
		return oralLen - l + l * 2;
	}

	public static int CalcStringGlyphWidth(UILabel label)
	{
		int ret = 0;
		string printedText = label.text;
		if (string.IsNullOrEmpty(printedText))
		{
			return 0;
		}
		// The label's font and settings must be pushed into the shared NGUIText state before
		// measuring, or the size reflects whatever label was measured last.
		label.UpdateNGUIText();
		NGUIText.Update(false);
		ret = (int)NGUIText.CalculatePrintedSize(printedText).x;
		if (ret < 0)
			ret = 0;
		return ret;
	}

	/// <summary>
	/// 检查名字是否含有特殊字符的方法
	/// ps：即只允许包含数字、大小写字母、汉字
	/// </summary>
	/// <returns><c>true</c>, if name valid was checked, <c>false</c> otherwise.</returns>
	/// <param name="name">Name.</param>
	public static bool CheckNameValid(string name)
	{
		for (int i = 0; i < name.Length; i++)
		{
			char ch = name[i];
			// Only this CJK range plus ASCII letters and digits pass. An empty name returns true,
			// and a null name throws.
			if (ch >= '\x4E00' && ch <= '\x9FBB')
				continue;
			if ('z' >= ch && ch >= 'a')
				continue; //小写字母 
			if ('Z' >= ch && ch >= 'A')
				continue; //大写字母 
			if ('9' >= ch && ch >= '0')
				continue; //数字 

			return false;
		}
		return true;
	}

	#endregion

	#region for widgets

	/// <summary>
	/// 设置Toggle类型系列button变灰色开关
	/// </summary>
	/// <param name="uiTran"></param>
	public static void SetToggleLabelGraySwitch(UITransform uiTran)
	{
		// Prefers a label on the object itself, then the first one found among its children.
		UILabel lbl = uiTran.transform.GetComponent<UILabel>();
		if (lbl == null)
		{
			UILabel[] lbls = uiTran.transform.GetComponentsInChildren<UILabel>();
			if (lbls.Length > 0) lbl = lbls[0];
		}

		UISprite[] sprs = uiTran.transform.GetComponentsInChildren<UISprite>();

		// uiTran is dereferenced above before this null check, so a null argument throws there
		// instead of returning.
		if (uiTran == null || uiTran.toggle == null || lbl == null) return;

		// Replaces any previous handler. The label and sprites are captured when this is set, so
		// widgets added later are not recolored.
		uiTran.toggleOnChange = delegate()
		{
			Color color = uiTran.toggle.value ? activeColor : deactiveColor;
			lbl.color = color;
			for (int i = 0; i < sprs.Length; i++)
				sprs[i].color = color;

		};

	}

	static Color activeColor = Color.white;
	static Color deactiveColor = new Color(0.5f, 0.5f, 0.5f, 1f);

	public static void SetBtnGray(UITransform uiTran, bool gray, bool inScrollView = false)
	{
		if (uiTran == null || uiTran.boxcollider == null)
		{
			Debuger.LogError("params error");
			return;
		}

        // Gray also disables the collider, so the button stops receiving clicks. Color.black is
        // the tint the game uses for gray.
        if (gray)
        {
            uiTran.boxcollider.enabled = false;
            // Requires uiTran.sprite to be set, since only the collider is checked above.
            uiTran.sprite.color = Color.black;
            SetUIColor<UISprite>(uiTran.gameObject, Color.black);
        }
        else
        {
            uiTran.boxcollider.enabled = true;
            uiTran.sprite.color = Color.white;
            SetUIColor<UISprite>(uiTran.gameObject, Color.white);
        }
	}

    public static void SetButtonGray(UITransform trans, bool gray)
    {
        if (trans == null || trans.boxcollider == null)
        {
            Debuger.LogError("UITransform Not Find");
            return;
        }

        // The UIButton defaultColor is updated too, so hover and press transitions return to the
        // gray tint instead of white.
        Color c = gray ? Color.gray : Color.white;
        trans.boxcollider.enabled = !gray;

        UIButton btn = trans.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.defaultColor = c;
        }

        SetUIColor<UISprite>(trans.gameObject, c);
        SetUIColor<UILabel>(trans.gameObject, c);
    }

    public static void SetUIColor<T>(GameObject obj, Color color) where T : UIWidget
    {
        T[] ts = obj.GetComponentsInChildren<T>();

        for (int i = 0; i < ts.Length; i++)
        {
            ts[i].color = color;
        }
    }

	/// <summary>
	/// 释放动态加载的UI对象
	/// </summary>
	/// <param name="node">Node.</param>
	public static void ReleaseUIObj(Transform node, bool nesting = false)
	{
        if (node == null)
        {
            Debuger.LogError("node is null");
            return;
        }

        int child = node.childCount;

        // Iterates backwards because releasing a child can detach it and shift the remaining
        // indices.
        for (int i = child - 1; i >= 0; i--)
        {
            Transform trans = node.GetChild(i);

            if (nesting)
            {
                // When nesting is set, a pooled child first releases its own contents before being
                // returned to the UI pool.
                IPoolRelease doPoolRelease = trans.GetComponent<IPoolRelease>();
                if (doPoolRelease != null)
                {
                    doPoolRelease.ReleaseToPool();
                }
            }

            Singleton<ResourceMgr>.Instance.ReleaseObj(trans.gameObject, ResourceMgr.PoolType.ui);

		}	
	}

    public static void ReleaseUIObjNew(Transform node)
    {
        if (node == null)
        {
            Debuger.LogError("UIUtil ReleaseUIObjNew() node is null");
            return;
        }

        int child = node.childCount;

        for (int i = child - 1; i >= 0; i--)
        {
            Transform trans = node.GetChild(i);
            // The child is detached before pooling so the loop's lower indices stay valid and the
            // object no longer counts under node.
            trans.parent = null;
            SingletonMB<SoltaTo.ObjectPool.PoolMgr>.Instance.ReleasePool(trans.gameObject, SoltaTo.ObjectPool.PoolType.UI);
        }
    }

	/// <summary>
	/// 对文本进行本地化翻译
	/// </summary>
	/// <param name="key"></param>
	/// <param name="isBold"></param>
	public static string XLAT(this string key, bool isBold = false, bool isUpper = false)
	{
		string str = LocalizationMgr.GetLanguage(key);
		// A missing translation falls back to the key itself, so untranslated keys show up as
		// visible text.
		if (string.IsNullOrEmpty(str))
			str = key;

		if (isBold)
			str = GetBoldBBCodeString(str);
		// Upper-casing runs after bolding and uses the current culture, so the markup tags are
		// upper-cased as well.
		if (isUpper)
			str = str.ToUpper();
		return str;
	}

	/// <summary>
	/// 返回加粗的bbcode字符串
	/// </summary>
	/// <returns>The bold bbcodestring.</returns>
	/// <param name="source">Source.</param>
	public static string GetBoldBBCodeString(this string source)
	{
		return string.Format("[b]{0}[-]", source);
	}

    /// <summary>
    /// 返回颜色bbcode字符串
    /// </summary>
    /// <returns>颜色bbcode字符串.</returns>
    /// <param name="color">颜色bbcode，例如红色为[ff0000]</param>
    public static string GetColorBBCodeString(string source, string color = "[ffffff]" )
    {
        return string.Format("{0}{1}[-]", color, source);
    }

	/// <summary>
	/// 为获取坐标作特殊处理，使其呈现带下划线并且可被点击的样式
	/// </summary>
	/// <returns>The position BBC ode string.</returns>
	/// <param name="pos">Position.</param>
	/// <param name="color">Color.</param>
	public static string GetPosBBCodeString(Position pos, string color = "[2b7089]")
	{
		// Produces two nested tags, the underline and the colour, so it closes the colour with [-] and the underline with [/u].
		return string.Format("[u]{0}X:{1} Y:{2}[-][/u]", color, pos.x, pos.y);
	}

	/// <summary>
	/// 获取限制长度的文本
	/// </summary>
	/// <returns>The restricted string.</returns>
	/// <param name="sourece">Sourece.</param>
	/// <param name="lbl">Label.</param>
	public static string GetRestrictedString(string sourece, UILabel lbl)
	{
		if (lbl == null)
			return string.Empty;

		NGUIText.fontSize = lbl.fontSize;
		NGUIText.finalSize = lbl.fontSize;
		NGUIText.dynamicFont = lbl.trueTypeFont;

		// The 18-unit margin leaves room for the appended "...". The huge line and height limits
		// make wrapping only break lines, never drop text.
		NGUIText.regionWidth = lbl.width - 18;
		NGUIText.maxLines = 1000000;
		NGUIText.regionHeight = 1000000;
		NGUIText.encoding = false;
		NGUIText.useSymbols = false;

		string ret = string.Empty;
		NGUIText.WrapText(sourece, out ret, false, false, false);
		if (ret.Contains("\n"))
			ret = ret.Substring(0, ret.IndexOf("\n")) + "...";

		lbl.text = ret;
		return ret;
	}

	/// <summary>
	/// 数值到99的转换
	/// </summary>
	/// <returns>The to max99 string.</returns>
	/// <param name="num">Number.</param>
	/// <param name="isBold">If set to <c>true</c> is bold.</param>
	public static string IntToMax99String(int num, bool isBold = false)
	{
		// Zero and negative values show nothing, 1 to 99 show as-is, and 100 or more show "99+"
		// with a superscript plus.
		string str = num <= 0 ? string.Empty : (num < 100) ? num.ToString() : "99[sup]+[-]";
		return isBold ? GetBoldBBCodeString(str) : str;
	}

    /// <summary>
    /// 获取属性值String 1000 1.0% 1
    /// </summary>
    /// <param name="attrName">Attribute name.</param>
    /// <param name="attrValue">Attribute value.</param>
    public static string GetAttrString(string attrName, int attrValue)
    {
        AttributePB attribute = TableDataMgr.GetTable<AttributeTable>().GetDataByIndex(attrName);
        if (attribute == null)
            return string.Empty;
        // 按百分比显示的属性值计算处理
        if (attribute.IsPercent == 1)
            return string.Format("{0}%", attrValue * 1f / 100);
        // 按整数值显示的属性值，直接返回
        return attrValue.ToString();
    }
    /// <summary>
    /// 为精灵数字Lable设置居中
    /// </summary>
    /// <param name="numLabel"></param>
    public static void SetSpriteLabelCenter(UITransform root,UITransform numLabel)
    {
        if (root == null || numLabel == null)
        {
            return;
        }
        int w = numLabel.label.width;
        Vector3 v = root.transform.localPosition;
        // Uses integer division, so an odd width rounds toward zero. The z position is reset to 0.
        root.transform.localPosition = new Vector3(-w / 2, v.y);


    }
	#endregion
}
