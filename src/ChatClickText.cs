/*
 * Builds a clickable chat label that holds a map coordinate written as two integers joined by a
 * colon. CreateText lays the label out through the shared ChatMergeTools cursor and moves to a new
 * line when the text wraps. A click hands the parsed Position to MapMarkMgr. The collider, red
 * color and underline apply only in the main chat view. In the brief view the label is plain, and
 * it releases itself if it would wrap.
 */
using System;
using UnityEngine;
using SoltaTo;
using SoltaTo.PB.Proto;

//聊天信息中的交互链接类
/// <summary>
///生成一个聊天中的交互类型超链接，比如点击可以定位到地图的某个位置
/// </summary>
public class ChatClickText : ChatText
{
    public static string PrefabPath = "Prefabs/UI/Chat/chatClickLabel";

    protected BoxCollider box;//碰撞区域
    /// <summary>
    /// Filled in CreateText. It stays a default Position when the text is not a valid x:y pair, and
    /// it is what _OnClick passes on.
    /// </summary>
    SoltaTo.PB.Proto.Position posData;

    //off 聊天主界面使用控制碰撞区域开启
    public bool boxEnable = true;
    protected override void Awake()
    {
        base.Awake();
        box = GetComponent<BoxCollider>();
        if( box == null ){
            box = gameObject.AddComponent<BoxCollider>();
        }
      
        // Awake has to run before CreateText, because CreateText enables the collider found or
        // added here.
        UITransEvent.Get(gameObject).onClick = _OnClick;
    }

    void _OnClick()
    {
        Debug.Log("点击了坐标信息 : x=" + posData.x + "    y=" + posData.y);
        Singleton<MapMarkMgr>.Instance.OnPosLabelEVent(posData);
    }

    // 设置
    public override void CreateText(ChatMergeTools _merge, string value)
    {
        base.SetMerge(_merge);

        //主界面中开启 简介界面中关闭
        boxEnable = merge.showType == ChatMergeShowType.ChatMain;
        if( merge.showType == ChatMergeShowType.ChatMain ){
            boxEnable = true;
            this.mLabel.color = NGUIMath.HexToColor(0xd25555ff);
        }else if( merge.showType == ChatMergeShowType.Brief ){
            boxEnable = false;
        }

        posData = ParsePosData(value);

        string releaseValue = GetReplaceText(value);
        string wrapText = GetWrapText(releaseValue);

        // A newline from GetWrapText means the label does not fit on the current line, so the
        // cursor drops by one LineHeight and restarts at x = 0. In the brief view the unit
        // releases itself instead, after lineNum has already counted the extra line.
        bool isWrap = wrapText.IndexOf("\n") != -1;
        string orgText = releaseValue;
        if (isWrap)
        {
            merge.lineNum++;
            if (merge.showType == ChatMergeShowType.Brief)
            {
                ReleaseSelf();
                //表示成功释放自身  
                return;
            }
            merge.posX = 0;
            merge.posY -= merge.LineHeight;
            merge.height += merge.LineHeight;
        }
        _Set(wrapText, orgText);

        //避免出现一行超长
        if (this.unitWidth > merge.MaxLinWidth)
        {
            Debug.LogError("=====>异常情况，解决方案待定！！！");
            mLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
            mLabel.width = merge.MaxLinWidth;
        }

        box.enabled = boxEnable;
        NGUITools.UpdateWidgetCollider(mLabel.gameObject);

    }

    protected virtual string GetReplaceText(string s)
    {
        string result = s;
        
        return result;
    }

    // 截取86:34中的两个数字
    protected SoltaTo.PB.Proto.Position ParsePosData(string value)
    {
        SoltaTo.PB.Proto.Position pos = new SoltaTo.PB.Proto.Position();
        string[] arr = value.Split(':');
        if (arr.Length == 2)
        {
            int x = 0, y = 0;
            if (int.TryParse(arr[0], out x) && int.TryParse(arr[1],out y))
            {
                pos.x = x;
                pos.y = y;
            }
        }
        return pos;
    }


    protected override void FormatSet(string text)
    {
        if (merge.showType == ChatMergeShowType.Brief)
        {
            this.mLabel.text = text;
        }
        else if (merge.showType == ChatMergeShowType.ChatMain)
        {
            this.mLabel.text = string.Format("[u]{0}[/u]", text);
        }
    }
}
