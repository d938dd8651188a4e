/*
 * Builds the display data for one dialog line. The text is stored as given. A head entry, when
 * present, sets the facing from its Key and picks the speaker from its Value. Value 0 means the
 * player, with name and icon taken from user data; any other Value is an NPC table id.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class DialogInfo
{
    public DialogInfo(string text, KvField headInfo)
    {
        TargetText = text;
        if (headInfo != null)
        {
            Toward = (NpcTowardType)headInfo.Key;
            if (headInfo.Value == 0)  //玩家
            {
                Name = Singleton<UserDataMgr>.Instance.UserName;
                int id = Singleton<UserDataMgr>.Instance.IconID;
                PlayerImagePB pb = TableDataMgr.GetTable<PlayerImageTable>().GetData(id);
                if (pb != null)
                {
                    // With no row for the icon id, Picture stays null while the name is still set.
                    Picture = "Textures/PlayerAllImage/" + pb.Resouce;
                }
            }
            else //Npc
            {
                NpcPB pb = TableDataMgr.GetTable<NpcTable>().GetData(headInfo.Value);
                if (pb != null)
                {
                    Name = pb.Name;
                    Picture = "Textures/PlayerAllImage/" + pb.Picture;
                }
            }
        }
    }

    public string TargetText
    {
        get;
        set;
    }
    public string Name
    {
        get;
        set;
    }
    public NpcTowardType Toward
    {
        get;
        set;
    }
    public string Picture
    {
        get;
        set;
    }
    public bool IsNpc
    {
        get;
        set;
    }
}
