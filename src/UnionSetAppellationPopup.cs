/*
 * Lets the user edit five rank titles, R1 to R5, and hands the edited set back through Broadcast.
 * SetView must run first. It fills the input list from the supplied dictionary, greys the OK
 * button and hooks each input's change handler, which ungreys OK only when every title has at
 * least two non-space characters. Clicking OK turns each input into an AttrKVString keyed by its
 * rank id and broadcasts the whole list under the ok key.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class UnionSetAppellationPopup : UIPopup
{
    public const string title = "bgSprite/title";                       //修改联盟称号
    public const string bgSprite = "bgSprite";
    public const string R1Label = "bgSprite/R1Label";                   //R1
    public const string R2Label = "bgSprite/R2Label";                   //R2
    public const string R3Label = "bgSprite/R3Label";                   //R3
    public const string R4Label = "bgSprite/R4Label";                   //R4
    public const string R5Label = "bgSprite/R5Label";                   //R5

    public const string R1Input = "bgSprite/R1Input";                   //称号1
    public const string R2Input = "bgSprite/R2Input";                   //称号2
    public const string R3Input = "bgSprite/R3Input";                   //称号3
    public const string R4Input = "bgSprite/R4Input";                   //称号4
    public const string R5Input = "bgSprite/R5Input";                   //称号5

    public const string ok = "bgSprite/okBtn";                          //修改
    const string okBtnLabel = "bgSprite/okBtn/okBtnLabel";              //修改

    public const string attentionLabel = "bgSprite/attentionLabel";     //联盟名字中不可使用关键词 #@!$%*&　

    /// <summary>
    /// Inputs in rank order: position i maps to rank id R1 + i, so the order of the adds in AddList
    /// decides which title belongs to which rank.
    /// </summary>
    private List<UITransform> _listInput = new List<UITransform>();
    /// <summary>
    /// Filled on each OK click and passed as the broadcast payload.
    /// </summary>
    private List<AttrKVString> _stringList = new List<AttrKVString>();
    protected override void OnInit()
    {
        Trans.Init(new string[] { bgSprite, title, R1Label, R2Label, R3Label, R4Label, R5Label, R1Input, R2Input, R3Input, R4Input, R5Input, ok, attentionLabel });
        InitEvent();
    }

    void Start()
    {
        Trans[R1Label].text = string.Format("{0}{1}","R1",UIUtil.XLAT("Title"));
        Trans[R2Label].text = string.Format("{0}{1}", "R2", UIUtil.XLAT("Title"));
        Trans[R3Label].text = string.Format("{0}{1}", "R3", UIUtil.XLAT("Title"));
        Trans[R4Label].text = string.Format("{0}{1}", "R4", UIUtil.XLAT("Title"));
        Trans[R5Label].text = string.Format("{0}{1}", "R5", UIUtil.XLAT("Title"));
        Trans[title].text = UIUtil.XLAT("ModifyTitle", true, false);
        Trans[okBtnLabel].label.text = UIUtil.XLAT("Modify", true, false);
        Trans[attentionLabel].label.text = UIUtil.XLAT("NewNameNum");


    }

    void InitEvent()
    {
        Trans[ok].onClick = () =>
        {
            for (int i = 0; i < _listInput.Count; i++)
            {
                AttrKVString newAppellation = new AttrKVString();
                //由于协议从101开始，因此循环从零开始
                newAppellation.id = (int)UnionRGrade.R1 + i;
                newAppellation.str = _listInput[i].input.value;
                _stringList.Add(newAppellation);
            }
            Broadcast(ok,_stringList);
        };
    }

    public override void OnPreClose()
    {
        this.Broadcast(PreClose);
    }

    public void SetView(Dictionary<int, string> currentAppellation)
    {
        AddList();
        //由于协议从101开始，因此循环从零开始
        for (int i = 0; i < _listInput.Count;i++ )
        {
            // currentAppellation must hold an entry for each of the five rank ids, because the
            // dictionary indexer throws KeyNotFoundException for a missing key.
            _listInput[i].input.value = currentAppellation[(int)UnionRGrade.R1 + i];
        }
        // OK starts greyed and stays so until an edit passes DefiniteLimiting.
        UIUtil.SetBtnGray(Trans[ok], true);

        if (_listInput.Count == 0)
            return;

        // The early return skips hooking change handlers when there are no inputs to watch.
        InputLimiting();
    }

    void AddList()
    {
        _listInput.Add(Trans[R1Input]);
        _listInput.Add(Trans[R2Input]);
        _listInput.Add(Trans[R3Input]);
        _listInput.Add(Trans[R4Input]);
        _listInput.Add(Trans[R5Input]);
    }

    void InputLimiting()
    {
        for (int i = 0; i < _listInput.Count;i++ )
        {
            _listInput[i].inputOnChange = DefiniteLimiting;
        }
    }

    /// <summary>
    /// Greys OK if any title trims to fewer than two characters. For example, " a " trims to "a"
    /// (length 1) and greys the button; all five need two or more characters to ungrey it.
    /// </summary>
    void DefiniteLimiting()
    {
        bool flag = false;

        for (int i = 0; i < _listInput.Count; i++)
        {
            if (_listInput[i].input.value.Trim().Length < 2)
            {
                flag = true;
                break;
            }
        }
        UIUtil.SetBtnGray(Trans[ok], flag);
    }
}
