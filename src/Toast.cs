/*
 * Shows short floating messages. Each request takes a slot in the shared ToastQueue and waits half
 * a second for each toast already queued. It then takes a ToastLabel from the UI pool. The label
 * rises and fades in, fades out, and then removes its slot from the queue and returns itself to
 * the pool.
 */
using System.Collections;
using UnityEngine;
using SoltaTo.ObjectPool;

public class Toast : MsgBoxBase
{
    private const string toastLabel = "ToastLabel";

    private int toastID = 0;
    private int Depth = 2100;

    public void ShowToastLabel(string msg)
    {
        StartCoroutine(ShowToast(msg));
    }

    private IEnumerator ShowToast(string msg)
    {
        // At most 10 toasts may be waiting or showing at once; further requests are dropped.
        if (Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Count >= 10)
            yield break;
        Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Enqueue(toastID);
        // This staggers the toasts. With two already queued, the new toast makes the count 3 and
        // waits (3-1)*0.5 = 1 second.
        yield return new WaitForSeconds((Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Count - 1) * 0.5f);

        var obj = SingletonMB<PoolMgr>.Instance.InitPool(Trans[toastLabel].gameObject, PoolType.UI);
        ComUtil.AttachIdentity(transform, obj.transform);
        var toastItem = obj.GetComponent<ToastLabel>();
        // Depth is incremented before use, so the first toast gets 2101 and each later one draws
        // above the earlier ones.
        toastItem.InitToastLabel(msg, ++this.Depth);
        toastID++;
    }
}

class ToastLabel : UIBase
{
    private const string LabelMsg = "LabelMsg";
    protected override void OnInit()
    {
        Trans.Init(LabelMsg);
    }

    public void InitToastLabel(string msg,int depth)
    {
        Trans.Root.sprite.depth = depth;
        Trans[LabelMsg].label.depth = depth + 1;
        Trans[LabelMsg].text = msg;
        // The label rises from y=100 to y=300 over 2 seconds while it fades in over 0.5 seconds.
        // ShowLabel then starts a 0.5-second fade-out after a 1.5-second delay.
        var pos = TweenPosition.Begin(gameObject, 2f, new Vector3(0, 300, 0));
        pos.from = new Vector3(0,100,0);
        var alphaTween = TweenAlpha.Begin(gameObject, 0.5f, 1f, 0);
        alphaTween.from = 0;
        alphaTween.SetOnFinished(ShowLabel);
    }
    public void ShowLabel()
    {
        var alphaTween = TweenAlpha.Begin(gameObject, 0.5f, 0, 1.5f);
        alphaTween.SetOnFinished(OnFinish);
    }

    private void OnFinish()
    {
        // Dequeuing frees one of the 10 slots. The queue only counts toasts, so whichever toast
        // finishes removes one entry.
        Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Dequeue();
        SingletonMB<PoolMgr>.Instance.ReleasePool(gameObject, PoolType.UI);
    }
}
