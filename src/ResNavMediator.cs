/*
 * PureMVC mediator that sends citizen walkers between resource fields and the castle.
 * "nav_to_chengbao" carries a city entity and sends a walker from that resource field to the
 * castle only when its population is above zero; "nav_from_chengbao" carries a target position and
 * sends one from the castle there. Both go through SeekPath, which sets both ends to z = -1 and
 * asks the tagged Seeker for a path; OnComplete instantiates CitizenMan at half scale and starts
 * its Nav on the found path.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using SoltaTo.PB.Table;
using System.Collections.Generic;
using Pathfinding;

// ResNavMediator 资源人Navigation
public class ResNavMediator : BaseMediator<ResNavMediator, Seeker>
{
    Vector3 startPos;
    Vector3 endPos;

    public ResNavMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notiList = new List<string>();

        notiList.Add("nav_from_chengbao");
        notiList.Add("nav_to_chengbao");

        return notiList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "nav_from_chengbao":
                notification.Receive<Vector3>(HandleNavFromChengBao);
                break;
            case "nav_to_chengbao":
                notification.Receive<CityEntityVO>(HandleNavToChengBao);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Returns quietly for a null entity, a non-resource type, a missing castle, or a field whose
    /// population is 0.
    /// </summary>
    void HandleNavToChengBao(CityEntityVO vo)
    {
        if (vo == null)
        {
            return;
        }

        if (!CityMgr.IsResField(vo.Type))
        {
            return;
        }

        CityEntity CEntity = CityMgr.GetEntitySingle(BuildType.Castle);

        if (CEntity == null)
        {
            return;
        }

        // Population comes from the server data by the entity's server ID, not from the entity
        // itself.
        int citizen = Singleton<ServerDataMgr>.Instance.GetResFieldPopulationByID(vo.ServerID);
        if (citizen > 0)
        {
            SeekPath(vo.Position, CEntity.EntityVO.Position);
        }
    }

    void HandleNavFromChengBao(Vector3 vEndPos)
    {
        // A zero vector is treated as no target, so a destination exactly at the origin is
        // rejected as well.
        if (vEndPos == Vector3.zero)
        {
            Debuger.LogError("ResNavMediator HandleNavToResField() vEndPos is null!");
            return;
        }

        CityEntity CEntity = CityMgr.GetEntitySingle(BuildType.Castle);

        if (CEntity == null)
        {
            Debuger.LogError("ResNavMediator HandleNavToResField() Castle Entity Is Null");
            return;
        }

        SeekPath(CEntity.EntityVO.Position, vEndPos);
    }

    /// <summary>
    /// startPos and endPos are overwritten on each request; only the latest pair is kept, and the
    /// callback does not read them.
    /// </summary>
    void SeekPath(Vector3 vStartPos, Vector3 vEndPos)
    {
        startPos = vStartPos;
        endPos = vEndPos;

        startPos.z = -1;
        endPos.z = -1;

        if (null == View)
        {
            View = GameObject.FindGameObjectWithTag("Seeker").GetComponent<Seeker>();
        }

        if (null == View)
        {
            Debuger.LogError("No Find Seeker!");
            return;
        }

        // OnComplete is the completion callback, so each request spawns at most one walker when
        // its path returns.
        View.StartPath(startPos, endPos, OnComplete);
    }

    void OnComplete(Pathfinding.Path p)
    {
        if (!p.error)
        {
            // Every walker uses the same CitizenMan prefab, loaded again for each completed path.
            GameObject resObj = Singleton<ResourceMgr>.Instance.Load<GameObject>("Prefabs/Scene/City/Nav/CitizenMan", LoadType.Resources);

            if (resObj == null)
            {
                Debuger.LogError("ResNavMediator OnComplete() no Find resObj! ");
                return;
            }

            GameObject NavManGO = GameObject.Instantiate(resObj);

            if (null == NavManGO)
            {
                Debuger.LogError("ResNavMediator OnComplete() Instantiate() failed!");
                return;
            }

            NavManGO.transform.localScale = 0.5f * Vector3.one;

            // 人所在的navpath
            Nav navPath = NavManGO.GetComponent<Nav>();

            if (null == navPath)
            {
                Debuger.LogError("ResNavMediator OnComplete() No Find Nav Component!");
                return;
            }

            // The Seeker's point list is handed over as is; Initialize then snaps its heights and
            // places the walker on the first point.
            navPath.nodes = p.vectorPath;
            navPath.Initialize();
        }
        else
        {
            Debuger.LogError("AI path find!" + p.errorLog);
        }
    }
}
