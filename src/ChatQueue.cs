/*
 * Holds one channel's messages in arrival order and caps them at MaxCount by dropping the oldest
 * on each Push. GetItem and the indexer translate an ever-growing message index into a slot in
 * this trimmed window. They use the highest index requested so far and ChatMgr's limit for the
 * current channel. Clear empties the queue and resets capacity to 0 and channelId to -1.
 */
using System;
using System.Collections.Generic;

public class ChatQueue
{
    /// <summary>
    /// 逻辑上队列最大长度
    /// </summary>
    public int MaxCount { get; set; }
    /// <summary>
    /// 实际队列
    /// </summary>
    private LinkedList<ChatVO> queue = new LinkedList<ChatVO>();

    public int channelId { get; set; }

    /// <summary>
    /// Highest index ever passed to GetItem; it only grows until Clear.
    /// </summary>
    int historyMaxIndex;

    public void Push(List<ChatVO> list)
    {
        list.ForEach(x =>
        {
            Push(x);
        });
    }

    public void Push(ChatVO vo)
    {
        // With MaxCount 0 the queue is emptied before the new item is added, so it behaves like a
        // capacity of 1.
        while (queue.Count > 0 && queue.Count >= MaxCount)
        {
            queue.RemoveFirst();
        }
        queue.AddLast(vo);
    }

    public int GetLength()
    {
        return queue.Count;
    }

    public void Clear()
    {
        queue.Clear();
        this.MaxCount = 0;
        this.channelId = -1;
        this.historyMaxIndex = 0;
    }

    public ChatVO GetLast()
    {
        if (queue.Count == 0)
        {
            return null;
        }
        else
        {
            return queue.Last.Value;
        }
    }

    public ChatVO GetFirst()
    {
        if (queue.Count == 0)
        {
            return null;
        }
        else
        {
            return queue.First.Value;
        }
    }

    /// <summary>
    /// v must be in the queue and have a neighbour on that side, since the found node's neighbour
    /// is read directly.
    /// </summary>
    public ChatVO GetPre(ChatVO v)
    {
        return queue.Find(v).Previous.Value;
    }

    public ChatVO GetNext(ChatVO v)
    {
        return queue.Find(v).Next.Value;
    }

    public LinkedListNode<ChatVO> GetNode(int index)
    {
        if (index >= queue.Count)
        {
            Debuger.LogError("队列下标越界----->" + index);
            return null;
        }

        LinkedListNode<ChatVO> node = null;

        // Walks from whichever end is nearer, so a lookup visits at most about half the queue.
        if (index <= queue.Count * 0.5f)
        {
            int i = 0;
            node = queue.First;
            while (i < index)
            {
                i++;
                node = node.Next;
            }
        }
        else
        {
            int i = queue.Count - 1;
            node = queue.Last;
            while (i > index)
            {
                i--;
                node = node.Previous;
            }
        }
        return node;
    }

    public ChatVO GetItem(int index)
    {
        if (index > historyMaxIndex)
        {
            historyMaxIndex = index;
        }

        int startIndex = 0;
        int maxCount = ChatMgr.Instance.GetMaxCount(ChatMgr.Instance.CurChannelId);
        // Once indices pass the limit, the window slides: with a limit of 100 and a highest index
        // of 150, startIndex is 51, so index 150 maps to slot 99 and index 51 to slot 0.
        if (historyMaxIndex >= maxCount)
        {
            startIndex = historyMaxIndex - maxCount + 1;
        }

        index -= startIndex;

        if (index >= queue.Count || index < 0)
        {
            Debuger.LogError("队列下标越界---->" + index);
            return null;
        }

        LinkedListNode<ChatVO> node = null;

        if (index <= queue.Count * 0.5f)
        {
            int i = 0;
            node = queue.First;
            while (i < index)
            {
                i++;
                node = node.Next;
            }
        }
        else
        {
            int i = queue.Count - 1;
            node = queue.Last;
            while (i > index)
            {
                i--;
                node = node.Previous;
            }
        }

        return node.Value;
    }

    /// <summary>
    /// Reading through the indexer also advances historyMaxIndex, exactly as GetItem does.
    /// </summary>
    public ChatVO this[int index]
    {
        get
        {
            return GetItem(index);
        }
    }
}
