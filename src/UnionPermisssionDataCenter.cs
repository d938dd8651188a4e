/*
 * Keeps two union permission tables, one for common grades and one for special grades. Each table
 * maps a grade id to the permission ids that grade holds. Every table method first calls DIC,
 * where 0 selects the common table and any other value the special one, and then works through the
 * shared dic field. InitiDic fills the tables from a distribute reply, GetDIC appends their
 * contents to one reused modify request, and ClesrReq empties the tables and that request's lists.
 * The class also tracks the selected special role and the player id that holds each role.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using UnityEngine;

/// <summary>
/// 联盟权限数据
/// </summary>
public class UnionPermisssionDataCenter : Singleton<UnionPermisssionDataCenter>
{
    ///专员Id
    private int m_specialGradeId;
    public int SpecialGradeId
    {
        get { return m_specialGradeId; }
        set { m_specialGradeId = value; }
    }
    ///专员玩家Id
    private int m_specialGradePlayerId;
    public int SpecialGradePlayerId
    {
        get { return m_specialGradePlayerId; }
        set { m_specialGradePlayerId = value; }
    }

    //随时更新专员的玩家ID
    public void UpdateSpecialGradePlayerId()
    {
        // Copies the holder of the selected role into SpecialGradePlayerId. An id that matches
        // none of the four roles keeps the previous value.
        if (m_specialGradeId == (int)ECustomerMember.mars)
        {
            m_specialGradePlayerId = m_marsPlayerId;
        }
        else if (m_specialGradeId == (int)ECustomerMember.diplomatis)
        {
            m_specialGradePlayerId = m_diplomatisPlayerId;
        }
        else if (m_specialGradeId == (int)ECustomerMember.tutor)
        {
            m_specialGradePlayerId = m_tutorPlayerId;
        }
        else if (m_specialGradeId == (int)ECustomerMember.recruit)
        {
            m_specialGradePlayerId = m_recruitPlayerId;
        }
    }

    ///战争专员玩家id
    private int m_marsPlayerId;
    public int MArsPlayerId
    {
        get { return m_marsPlayerId; }
        set { m_marsPlayerId = value; }
    }

    ///外交专员玩家id
    private int m_diplomatisPlayerId;
    public int DiplomatisPlayerId
    {
        get { return m_diplomatisPlayerId; }
        set { m_diplomatisPlayerId = value; }
    }

    ///导师专员玩家id
    private int m_tutorPlayerId;
    public int TutorPlayerId
    {
        get { return m_tutorPlayerId; }
        set { m_tutorPlayerId = value; }
    }

    ///招贤专员玩家id
    private int m_recruitPlayerId;
    public int RecruitPlayerId
    {
        get { return m_recruitPlayerId; }
        set { m_recruitPlayerId = value; }
    }
    ///撤销身份ID
    private int m_isRevocation = 2;
    public int IsRevocation
    {
        get { return m_isRevocation; }
        set { m_isRevocation = value; }

    }

    /// <summary>
    /// 专员ID
    /// </summary>
    private int m_special_grad;
    public int SpecialGrad
    {
        get { return m_special_grad; }
        set { m_special_grad = value; }
    }

    /// <summary>
    /// 请求信息
    /// </summary>
    private PermissionModifyReq req;
    public Dictionary<int, UITransform> specialGradeItem = new Dictionary<int, UITransform>();
    public Dictionary<int, Dictionary<int, int>> commonDic = new Dictionary<int, Dictionary<int, int>>();
    public Dictionary<int, Dictionary<int, int>> specialDic = new Dictionary<int, Dictionary<int, int>>();
    /// <summary>
    /// 信息接口
    /// </summary>
    /// <returns></returns>
    private PermissionModifyReq GetReq()
    {
        // The request is created on first use and then reused, so every GetDIC and ClesrReq call
        // works on the same object.
        if (req == null)
        {
            req = new PermissionModifyReq();
            return req;
        }
        return req;
    }

    /// <summary>
    /// Points at the table chosen by the last DIC call; each public table method sets it before
    /// use.
    /// </summary>
    Dictionary<int, Dictionary<int, int>> dic;

    /// <summary>
    /// 初始化DIC
    /// </summary>
    /// <param name="table"></param>
    private void DIC(int table)
    {
        if (table == 0) {
            dic = commonDic;
        } else {
            dic = specialDic;
        }
    }
    /// <summary>
    /// 添加成员列表
    /// </summary>
    /// <param name="table"></param>
    /// <param name="gradeId"></param>
    /// <param name="permissionId"></param>
    public void AddDictionary(int table, int gradeId, int permissionId)
    {
        DIC(table);
        // Each inner table maps a permission id to itself and works as a set. Adding a permission
        // that is already there removes and re-adds it, so a duplicate leaves one entry.
        if (!dic.ContainsKey(gradeId)) {
            dic.Add(gradeId, new Dictionary<int, int>());
        }

        if (dic[gradeId].ContainsKey(permissionId)) {
            dic[gradeId].Remove(permissionId);
        } 

        dic[gradeId].Add(permissionId, permissionId);
    }

    /// <summary>
    /// 移除字典数据
    /// </summary>
    /// <param name="gradeId"></param>
    /// <param name="permissionId"></param>
    public void RemoveDic(int table, int gradeId, int permissionId)
    {
        DIC(table);
        // A missing grade or permission is ignored. A grade's inner table stays even after its
        // last permission is removed.
        if (dic.ContainsKey(gradeId) && dic[gradeId].ContainsKey(permissionId)) {
            dic[gradeId].Remove(permissionId);
        }
    }
    
    /// <summary>
    /// 查询赋值
    /// </summary>
    /// <param name="permissionId"></param>
    /// <returns></returns>
    public bool HasPermission(int table,int gradeId,int permissionId)
    {
        // For example, HasPermission(1, 5, 3) is true only after AddDictionary(1, 5, 3) with no
        // later RemoveDic(1, 5, 3).
        DIC(table);
        if (dic.ContainsKey(gradeId) && dic[gradeId].ContainsKey(permissionId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 清除所有数据
    /// </summary>
    private void ClearData()
    {
        commonDic.Clear();
        specialDic.Clear();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="resp"></param>
    public void InitiDic(PermissionDistributeResp resp)
    {
        // This only adds entries and clears nothing, so running it on a new reply merges the old
        // and new permissions.
        for (int i = 0; i < resp.normal_permission.Count; i++) {
            for (int j = 0; j < resp.normal_permission[i].valueLst.Count; j++) {
                AddDictionary(0, resp.normal_permission[i].id, resp.normal_permission[i].valueLst[j]);
            }
        }
        for (int i = 0; i < resp.special_permission.Count; i++) {
            for (int j = 0; j < resp.special_permission[i].valueLst.Count; j++) {
                AddDictionary(1, resp.special_permission[i].id, resp.special_permission[i].valueLst[j]);
            }
        }
    }


    /// <summary>
    /// 封装信息返回请求
    /// </summary>
    /// <returns></returns>
    public PermissionModifyReq GetDIC()
    {
        // Appends to the reused request's lists without clearing them. A second call without
        // ClesrReq in between adds every grade again.
        AttCommonDic(commonDic);
        AttSpecialDic(specialDic);
       
        return GetReq();
    }

    /// <summary>
    /// 清理
    /// </summary>
    public void ClesrReq()
    {
        // Empties both tables and both request lists but keeps the request object for reuse.
        ClearData();
        GetReq().normal_permission.Clear();
        GetReq().special_permission.Clear();
    }


    private void AttCommonDic(Dictionary<int, Dictionary<int, int>> dic)
    {
        // One entry for each grade in the table; a grade that holds no right has none.
        foreach (KeyValuePair<int, Dictionary<int, int>> grade in dic) {
            AttrKVLst aKVLst = new AttrKVLst();
            aKVLst.id = grade.Key;
            List<int> permissionIds = new List<int>(grade.Value.Values);
            for (int j = 0; j < permissionIds.Count; j++) {
                aKVLst.valueLst.Add(permissionIds[j]);
            }
            GetReq().normal_permission.Add(aKVLst);
        }
    }

    private void AttSpecialDic(Dictionary<int, Dictionary<int, int>> dic)
    {
        // Same rule as the common table.
        foreach (KeyValuePair<int, Dictionary<int, int>> grade in dic) {
            AttrKVLst aKVLst = new AttrKVLst();
            aKVLst.id = grade.Key;
            List<int> permissionIds = new List<int>(grade.Value.Values);
            for (int j = 0; j < permissionIds.Count; j++) {
                aKVLst.valueLst.Add(permissionIds[j]);
            }
            GetReq().special_permission.Add(aKVLst);
        }
    }
}
