/*
 * Plays a floating reward icon animation in four chained steps: a move to PosStep1, a delay with
 * the effect shown, a scale to ScaleStep3, then a shrink toward endPoint, after which OnFinal
 * fires. Each step is started by the previous tween's finish callback or by the delay timer. The
 * alive flag is cleared in OnDestroy and stops steps 3 and 4 from running on a destroyed object.
 * Test shows the order of calls: DrawItem, then Begin.
 */
using UnityEngine;
using System;

public class BagFloatItem : FindNoder {

    public const string ValueBg = "ValueBg";
    //startPos 是相对于父容器的坐标系
    public Vector3 PosStep1 = new Vector2(-190, 109);
    public float TimeStep1 = 0.4f; //1
    //延迟时间
    public float TimeStep2 = 1; //2
    //middlescale
    public float ScaleStep3_F = 0.9f;
    public float TimeStep3 = 0.4f; //3
    //scale to tiny 
    public Vector3 ScaleStep4 = Vector3.one * 0.1f;
    public float TimeStep4 = 0.25f; //4
    /// <summary>
    /// This is the target of the final move, in the same parent-relative space as PosStep1.
    /// </summary>
    private Vector3 endPoint = new Vector2(0, -700);

    private bool alive = true;

    //===============================================
    UISprite iconSpr;
    UILabel numLab;
    //===============================================

    public event Action OnFinal;

    public void Begin()
    {
        
        //From startpoint beign tween pos
        //下移
        TweenPosition tween = TweenPosition.Begin(this.gameObject, TimeStep1, PosStep1);
        tween.SetOnFinished(delegate ()
        {
            ExeStep2();
            // Removes the finished position tween so that step 4's TweenPosition.Begin sets up a
            // new component instead of reusing this one.
            DestroyImmediate(gameObject.GetComponent<TweenPosition>());
        });
    }

    //=============================================================
    //展示光效延迟
    private Transform effectBind;
    private void ExeStep2()
    {
        effectBind.gameObject.SetActive(true);
        Singleton<TimeDataMgr>.Instance.DelayedExecute(TimeStep2, delegate () {
            ExeStep3();
        });
    }

    private Vector3 ScaleStep3;
    private void ExeStep3()
    {
        // Guards the timer callback, which can fire after the object has been destroyed.
        if (!alive) return;

        TweenScale tween = TweenScale.Begin(this.gameObject, TimeStep3, ScaleStep3);
        tween.SetOnFinished(delegate ()
        {
            ExeStep4();
        });
    }

    //完成后前后成小
    private void ExeStep4()
    {
        if (!alive) return;

        // Scale and move run together over the same time, and only the move's finish raises
        // OnFinal.
        TweenScale.Begin(this.gameObject, TimeStep4, ScaleStep4);
        TweenPosition tween = TweenPosition.Begin(this.gameObject, TimeStep4, endPoint);
        tween.SetOnFinished(delegate ()
        {
            OnFinally();
        });
    }

    protected override void OnDestroy()
    {
        alive = false;
    }

    private void OnFinally()
    {
        if (OnFinal != null)
        {
            OnFinal();
        }
    }
    //=============================================================
    //===================== 界面加载

    protected override void OnInit()
    {
        iconSpr = Trans["icon"].sprite;

        numLab = Trans.Root.label;

        effectBind = Trans["icon/effectBind"].transform;
        effectBind.gameObject.SetActive(false);

        // Turns the single factor into a uniform scale, e.g. 0.9 becomes (0.9, 0.9, 0.9).
        ScaleStep3 = Vector3.one * ScaleStep3_F;//停留目标比例
    }

    public void DrawItem(ItemBase ib)
    {
        iconSpr.spriteName = ib.Icon;
        // The count is shown as a bold "+N", e.g. +12.
        numLab.text = UIUtil.GetBoldBBCodeString("+" + ib.Count);
        gameObject.name = ib.Id.ToString();
        // 图标下的特效文本
        if (!string.IsNullOrEmpty(ib.CfgData.ArtFont))
        {
            Trans[ValueBg].activeSelf = true;
            Trans[ValueBg].label.text = UIUtil.GetBoldBBCodeString(ib.CfgData.ArtFont);
        }
        else
        {
            Trans[ValueBg].activeSelf = false;
        }
        
    }

    /// <summary>
    /// Editor context-menu action that resets the position, draws a sample item with count 12 and
    /// runs the animation.
    /// </summary>
    [ContextMenu("test")]
    public void Test()
    {
        transform.localPosition = Vector3.zero;
        ItemBase item = new ItemBase(1102021,ItemType.propItem);
        item.Count = 12;
        DrawItem(item);
        Begin();
    }

}
