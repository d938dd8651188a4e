/*
 * Specializes LoopTool for a chat list read from the bottom: Init builds up to five rows ending at
 * the newest index, and ChatAdd is called once per new message. When the newest row is on screen,
 * ChatAdd adds a row under it and reports true through the stored callback. Otherwise it only
 * raises maxCount and reports false. Update runs _Check every frame, so the callback also hears
 * true once the newest row is back in view.
 */
using UnityEngine;
using System;

public class ChatLoopTool : LoopTool
{
    private System.Action<bool> newMsgCallBack;

    /// <summary>
    /// Only the first non-null callback is stored; later arguments are ignored while one is held.
    /// </summary>
    public void ChatAdd(int itemIndex, System.Action<bool> newMsgCallBack)
    {
        if (loopType != LoopType.Variable)
        {
            return;
        }

        if (this.newMsgCallBack == null)
        {
            this.newMsgCallBack = newMsgCallBack;
        }

        // 第一次添加
        if (dList.Count == 0)
        {
            // An empty list gets one row with index 1. If maxCount was 0, that row does not match
            // it, so the else branch below raises maxCount to 1 and skips the callback for this
            // first message.
            LoopItem item = GetItem();
            InitItem(item, 1);
            dList.AddFirst(item);

            scrollView.ResetPositionAnother();
            scrollView.SetDragAmount(0.5f, 1, false);
            scrollView.panel.Update();
        }

        LoopItem li = dList.Last.Value;

        if (li.Index == maxCount)
        {
            // 在最下方并且最后一个item正在显示
            if (li.Visible)
            {
                LoopItem item = GetItem();
                DownAdd(li, item);
                dList.AddLast(item);

                // ResetPosition is used while the first row is still visible too; otherwise
                // ResetPositionAnother is used.
                maxCount++;
                // is the last one got to the first one
                if (dList.First.Value.Visible)
                {
                    scrollView.ResetPosition();
                }
                else
                {
                    scrollView.ResetPositionAnother();
                }


                if (newMsgCallBack != null)
                {
                    newMsgCallBack(true);
                }
            }
            else
            {
                maxCount++;
                if (newMsgCallBack != null)
                {
                    newMsgCallBack(false);
                }
            }
        }
        else
        {
            maxCount++;
            if (newMsgCallBack != null)
            {
                if (maxCount != 1)
                {
                    newMsgCallBack(false);
                }

            }

        }
    }

    protected override void Update()
    {
        _Check();
    }

    public void _Check()
    {
        base.Check();

        if (dList.Count == 0)
        {
            return;
        }

        LoopItem li = dList.Last.Value;

        if (li.Index == maxCount && li.Visible)
        {
            if (newMsgCallBack != null)
            {
                newMsgCallBack(true);
            }
        }
    }


    public override void Init(int max, OnItemInit onItemInitCallback = null)
    {
        ResetScrollView();
        maxCount = max;
        this.onItemInit = onItemInitCallback;

        InitCreate(Mathf.Min(max, 5));
    }

    protected override void InitCreate(int defNum = 5, int startN = 1)
    {
        Reset();
        // Walks indices down from maxCount and stops after defNum rows, placing each new row above
        // the current first. With maxCount 12 and defNum 5 it creates rows 12 down to 8; with
        // maxCount 0 it creates none.
        for (int i = maxCount; i >= 0; i--)
        {
            if (maxCount - i >= defNum)
                break;

            LoopItem item = GetItem();

            if (dList.Count == 0)
            {
                InitItem(item, i);
                item.transform.localPosition = Vector3.zero;
            }
            else
            {
                UpAdd(dList.First.Value, item);
            }

            dList.AddFirst(item);
        }

        scrollView.ResetPositionAnother();
        // A drag amount of 1 on both axes moves to the far end, so the newest row is in view
        // before _Check runs.
        scrollView.SetDragAmount(1, 1, false);
        scrollView.panel.Update();
        _Check();

        scrollView.ResetPositionAnother();
        scrollView.panel.Update();
    }

    public void RefreshCur()
    {
        int m_index = dList.First.Value.Index;
        var item = dList.First;

        for (int i = 0; i < dList.Count; i++)
        {
            InitItem(item.Value, m_index);
            m_index++;
            if (i > 0)
            {
                // Rows after the first are restacked under their predecessor with the gap between
                // them: a previous Bottom of -100, gap 10 and height 40 give a centre at -130.
                float _y = item.Previous.Value.Bottom;
                float _height = item.Value.Size.y;
                Vector3 v3 = new Vector3(0, _y, 0);
                v3.y -= gap;
                v3.y -= _height * 0.5f;
                item.Value.transform.localPosition = v3;

            }
            item = item.Next;
        }
        
    }


    [ContextMenu("!!!")]
    public void ReInitAndResetPosition()
    {
        // Passes no item-init callback, so this rebuild clears onItemInit.
        Init(maxCount);
        scrollView.ResetPositionAnother();
    }
}
