/*
 * Keeps one ChatQueue per channel id, plus the id and name of each channel from the server's
 * channel list. AddChannel creates queues on demand with a capacity from ChatMgr.GetMaxCount.
 * SetInRecord and GetChatQueue call it for unknown ids, so lookups by id always return a queue.
 * Clear empties each queue before dropping both maps.
 */
using System.Collections.Generic;

using UnityEngine;
using SoltaTo.PB.Proto;
using System.Linq;

public class ChatDataCenter : Singleton<ChatDataCenter>
{
    Dictionary<int, ChatQueue> allData = new Dictionary<int, ChatQueue>();
    Dictionary<int, ChatChannel> allChannel = new Dictionary<int, ChatChannel>();

    public void Init()
    {
        AddChannel(0);
    }

    /// <summary>
    /// Does nothing for an id that already has a queue, so repeated calls keep its existing
    /// messages and capacity.
    /// </summary>
    public void AddChannel(int channelId)
    {
        ChatQueue queue = null;
        if (!allData.TryGetValue(channelId, out queue))
        {
            queue = new ChatQueue();
            queue.MaxCount = ChatMgr.Instance.GetMaxCount(channelId);
            queue.channelId = channelId;
            allData.Add(channelId, queue);
        }
        queue = allData[channelId];
    }

    public void RemoveChannel(int channelId)
    {
        if (allData.ContainsKey(channelId))
        {
            allData.Remove(channelId);
        }
    }

    /// <summary>
    /// Wraps the incoming pack as a player-sourced ChatVO; Push drops the oldest message once the
    /// channel is at capacity.
    /// </summary>
    public void SetInRecord(int channelId, ChatPack x)
    {
        ChatQueue queue = null;
        if (!allData.ContainsKey(channelId))
        {
            AddChannel(channelId);
        }

        queue = allData[channelId];

        ChatVO vo = new ChatVO();
        vo.packData = x;
        vo.sourceType = ChatSourceType.Player;

        queue.Push(vo);
    }

    /// <summary>
    /// For a repeated id the first entry's name is kept; later entries are not applied.
    /// </summary>
    public void ChannelListInit(List<ChannelInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            ChannelInfo item = list[i];
            ChatChannel channel = null;
            if (!allChannel.TryGetValue(item.id, out channel))
            {
                channel = new ChatChannel();
                channel.id = item.id;
                channel.name = item.name;
                allChannel.Add(item.id, channel);
            }

            channel = allChannel[item.id];
        }
    }

    public ChatQueue GetChatQueue(int channelId)
    {
        if (allData.ContainsKey(channelId))
        {
            return allData[channelId];
        }
        else
        {
            AddChannel(channelId);
            return allData[channelId];
        }
    }

    public ChatQueue GetCurChatQueue()
    {
        return GetChatQueue(ChatMgr.Instance.CurChannelId);
    }

    /// <summary>
    /// Returns the id of the first channel found whose name matches exactly.
    /// </summary>
    public int GetChannelId(string channelName)
    {
        ChatChannel channel = allChannel.Values.FirstOrDefault(x => x.name == channelName);
        return channel.id;
    }

    public void Clear()
    {
        foreach (var item in allData)
        {
            item.Value.Clear();
        }

        allData.Clear();
        allChannel.Clear();
    }


}
