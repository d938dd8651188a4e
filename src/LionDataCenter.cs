/*
 * Holds the client-side copy of the player's lions, keyed by lion id, and the character textures
 * loaded from the character table. The first server lion list fills the map and picks the current
 * lion. Later pushes and responses, forwarded by LionProxy, update single lions in place. Location
 * and character events let listeners react to those updates. Clear resets the map, the textures
 * and both init flags, so a fresh list and a fresh Init are accepted again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;


public class LionDataCenter:Singleton<LionDataCenter>
{
    /// <summary>
    /// Set by Init once the textures have been loaded; Clear resets it.
    /// </summary>
    private bool bInit = false;

    /// <summary>
    /// Becomes true after the first lion list is applied. From then on, InitLionData ignores
    /// further lists and GetLion logs lookups that miss.
    /// </summary>
    private bool netInit = false;

    private Dictionary<int, LionData> lionMap = new Dictionary<int, LionData>();
    /// <summary>
    /// Maps a character table ID to its texture and is filled by LoadTexture. A row whose texture
    /// fails to load has no entry.
    /// </summary>
    public Dictionary<int, Texture> textureDic = new Dictionary<int, Texture>();

    public string Name;


    /// <summary>
    /// Raised with a lion's location value after a list or an info push is applied.
    /// </summary>
    public event System.Action<int> OnLionLocationChange;
    /// <summary>
    /// After a list, raised with the ID of GetEvilTypeByCalc's result. After a push, raised only
    /// when the character id changed to a non-zero value.
    /// </summary>
    public event System.Action<int> OnLionCharacterChange;

    /// <summary>
    /// The textures load only on the first call. Clear() empties textureDic and resets bInit,
    /// so a later Init() reloads them.
    /// </summary>
    public void Init()
    {
        if (!bInit)
        {
            LoadTexture();
        }
        bInit = true;
    }
    /// <summary>
    /// Chosen once, when the first lion list arrives. Every request in LionProxy that targets a
    /// lion sends this id.
    /// </summary>
    public int CurLionId { get; private set; }

    public LionData GetCurLion()
    {
        return GetLion(CurLionId);
    }
    /// <summary>
    /// A miss returns null. Misses are logged only after the server list has arrived, so lookups
    /// made before it fail silently.
    /// </summary>
    public LionData GetLion(int id)
    {
        LionData data = null;
        if (lionMap.TryGetValue(id, out data))
        {
            return data;
        }
        if (netInit)
        {
            Debuger.LogError("lion not found ----id>" + id);
        }
        return null;
    }



    /// <summary>
    /// Applies the server lion list once. Existing entries are updated in place and a new id gets a
    /// new LionData. Later calls return at once until Clear resets netInit.
    /// </summary>
    internal void InitLionData(List<global::SoltaTo.PB.Proto.LionInfo> list)
    {
        if (netInit)
        {
            return;
        }
        LionData li = null;
        for (int i = 0; i < list.Count; i++)
        {
            LionInfo info = list[i];
            if (!lionMap.ContainsKey(info.lion_id))
            {
                li = new LionData();
                lionMap[info.lion_id] = li;
            }
            else
            {
                li = lionMap[info.lion_id];
            }
            li.lionId = info.lion_id;
            li.level = info.level;
            li.exp = info.exp;
            li.name = info.name;
            li.roleCfgId = info.character_id;
            li.freeTimes = info.free_times;
            li.location = info.where;
            li.Power = info.power;
            li.UpdateSkillAll(info.skill_list);
        }
        // The current lion is whichever entry the dictionary's value enumeration yields first.
        if (lionMap != null && lionMap.Count > 0)
        {
            List<LionData> list2 = lionMap.Values.ToList();
            if (list2 != null && list2.Count > 0)
            {
                CurLionId = list2[0].lionId;
            }
        }

        // The events are raised once per list, for the last lion in it. An empty list raises none
        // but still sets netInit.
        if (li != null && OnLionLocationChange != null)
        {
            OnLionLocationChange(li.location);
        }

        if (li != null && OnLionCharacterChange != null)
        {
            var charCfg = li.GetEvilTypeByCalc();
            if (charCfg != null)
            {
                OnLionCharacterChange(charCfg.ID);
            }
        }

        netInit = true;
    }


    internal void UpdateLionSkill(LionSkillInfoChangePush push)
    {
        LionData data = GetLion(push.lion_id);
        if (data != null)
        {
            data.UpdateSkill(push.skill_info.skill_id, push.skill_info.level);
        }
    }

    /// <summary>
    /// Copies every field of the push onto the stored lion; a push for an unknown id is dropped.
    /// </summary>
    internal void UpdateLionData(LionInfoChangePush push)
    {
        LionData data = GetLion(push.lion_id);
        if (data != null)
        {
            var oldid = data.roleCfgId;
            data.level = push.level;
            data.exp = push.exp;
            data.name = push.name;
            data.roleCfgId = push.character_id;
            data.freeTimes = push.free_times;
            data.location = push.where;
            data.Power = push.power;
            if (OnLionLocationChange != null)
            {
                OnLionLocationChange(data.location);
            }

            var newid = data.roleCfgId;
            // Example: a roleCfgId of 3 before and 5 after raises the character event with 5.
            // Going from 3 to 3, or from 3 to 0, raises nothing.
            if (oldid != newid && newid != 0)
            {
                if (OnLionCharacterChange != null)
                {
                    OnLionCharacterChange(newid);
                }
            }

        }
    }

    internal void UpdateLionName(int lion_id, string name)
    {
        LionData data = GetLion(lion_id);
        if (data != null)
        {
            data.name = name;
        }
    }

    internal void UpdateSkill(LionUpgradeSkillRsp resp)
    {
        LionData data = GetLion(resp.lion_id);
        if (data != null)
        {
            data.UpdateSkill(resp.skill_id, resp.level);
        }
    }

    /// <summary>
    /// Applies the throne's reduction to a skill cost. The throne's level data must carry exactly
    /// two attributes, and the second is read as a reduction in parts per ten thousand. Example:
    /// src 101 with value 1500 gives per 0.85, then 85.85, rounded up to 86. Returns 0 when the
    /// throne entity is absent or the attribute count is not two.
    /// </summary>
    public int ConvertRealCostValueWhenUpgradeSkill(int src)
    {
        CityEntity CE_Lion = Singleton<CityEntityMgr>.Instance.GetCityEntitySingle(BuildType.LionThrone);
        if (CE_Lion == null)
        {
            //可能ui没打开，就先不管
            return 0;
        }
        AddAttributeList addAttListLion = CE_Lion.EntityVO.LvData.AddAttribute;
        if (addAttListLion.Attributes == null || addAttListLion.Attributes.Count != 2)
            return 0;
        int addPer = addAttListLion.Attributes[1].Value;
        float per = (10000.0f - addPer) / 10000.0f;
        return Mathf.CeilToInt(src * per);
    }

    /// <summary>
    /// True only when the current lion exists and its location is 0.
    /// </summary>
    public bool CanLionMarch()
    {
        LionData lion = GetCurLion();
        if (lion == null)
        {
            return false;
        }
        if (lion.location == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Resets the data so the next server list is accepted again. bInit is reset too, so the
    /// next Init() reloads the textures.
    /// </summary>
    public void Clear()
    {
        lionMap.Clear();
        textureDic.Clear();
        netInit = false;
        bInit = false;
    }

    /// <summary>
    /// Builds textureDic from every character table row, loading each texture from Resources under
    /// Textures/Lion/. A row with no texture name gets a name chosen by its row index.
    /// Dictionary.Add throws on a repeated ID, so the map is cleared first.
    /// </summary>
    void LoadTexture()
    {
        textureDic.Clear();
        List<LionCharacterPB> templist = TableDataMgr.GetTable<LionCharacterTable>().GetAllData();
        for (int i = 0; i < templist.Count; i++)
        {
            string p = templist[i].Texture;
            if (string.IsNullOrEmpty(p))
            {
                p = _tempGetPath(i);
            }
            p = string.Format("{0}{1}","Textures/Lion/", p);
            Texture tempObj = Singleton<ResourceMgr>.Instance.Load<Texture>(p, LoadType.Resources);
            if (tempObj != null)
            {
                textureDic.Add(templist[i].ID, tempObj);
            }
            else
            {
                Debug.LogError("load texture failer------>" + p);
            }
        }
    }

    /// <summary>
    /// Gives a fallback texture name by row index. Index 0 and any index above 5 give the same name
    /// as index 1.
    /// </summary>
    string _tempGetPath(int i)
    {
        if (i == 1)
        {
            return "Trans_Lion_White_01_diff";
        }
        else if (i == 2)
        {
            return "Trans_Lion_Yellow_01_diff";
        }
        else if (i == 3)
        {
            return "Trans_Lion_Blue_01_diff";
        }
        else if (i == 4)
        {
            return "Trans_Lion_Red_01_diff";
        }
        else if (i == 5)
        {
            return "Trans_Lion_DarkRed_01_diff";
        }
        return "Trans_Lion_White_01_diff";
    }
}
