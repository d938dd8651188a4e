/*
 * Plays the cloud transition between scenes: two cloud images slide in from opposite corners to
 * cover the screen, then later slide back out. Each direction takes a completion callback. While
 * IsAcitive is set, every frame also raises onUpdate, which a caller can use to poll work during
 * the transition; PlayCloudOut clears that flag.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class Clouding : UIBase
{
    public event Callback onUpdate;
    public bool IsAcitive;

    private string Top = "Top";
    private string Bottom = "Bottom";

    /// <summary>
    /// Top moves between an off-screen upper-right start and an end just left of and above centre.
    /// The Bottom positions are the exact negation, so the two clouds move symmetrically.
    /// </summary>
    private Vector3 TopBgnPos = new Vector3(878f, 1148f, 0f);
    private Vector3 TopEndPos = new Vector3(-146f, 132f, 0f);
    private Vector3 BottomBgnPos = new Vector3(-878f, -1148f, 0f);
    private Vector3 BottomEndPos = new Vector3(146f, -132f, 0f);

    protected override void OnInit()
    {
         Trans.Init(Top,Bottom);
    }

    void Update()
    {
        if(!IsAcitive) return;
        if(onUpdate != null) onUpdate();
    }

    public void PlayCloudIn(Action action)
    {
        Trans[Top].transform.localPosition = TopBgnPos;
        Trans[Bottom].transform.localPosition = BottomBgnPos;
        Trans[Top].transform.DOLocalMove(TopEndPos, 0.25f).SetEase(Ease.OutQuad);
        Trans[Bottom].transform.DOLocalMove(BottomEndPos, 0.25f).SetEase(Ease.OutQuad).OnComplete(delegate {
            if(action != null) action();
        });
    }

    public void PlayCloudOut(Action action)
    {
        IsAcitive = false;
        Trans[Top].transform.localPosition = TopEndPos;
        Trans[Bottom].transform.localPosition = BottomEndPos;
        Trans[Top].transform.DOLocalMove(TopBgnPos, 0.4f).SetEase(Ease.InQuad);
        Trans[Bottom].transform.DOLocalMove(BottomBgnPos, 0.4f).SetEase(Ease.InQuad).OnComplete(delegate {
            if(action != null) action();
        });
    }

}
