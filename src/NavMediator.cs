/*
 * PureMVC mediator that answers the "nav_to_parade" notification by pathfinding from a given
 * position to the TroopDetails building with the scene's tagged Seeker. When the path succeeds, it
 * instantiates a troop prefab picked by BuildType, scales it to half size and hands the path to
 * its Nav component, which walks it and fades in. startPos and endPos are overwritten by each
 * request, and the Seeker is found once and kept as View.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using SoltaTo.PB.Table;
using System.Collections.Generic;
using Pathfinding;

public class NavMediator : BaseMediator<NavMediator, Seeker>
{
    // 兵部队navigation ori pos
    Vector3 startPos;
    // 兵部队 to  tower des pos
    Vector3 endPos;

    // BuildType 兵部队 Infantry  Cavalry Range Chariot
    BuildType _buildType;

    /// <summary>
    /// Starts with no view; the Seeker is looked up on the first notification.
    /// </summary>
    public NavMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notiList = new List<string>();

        notiList.Add("nav_to_parade");

        return notiList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "nav_to_parade":
                // The payload is read as a BuildType and a start position and passed on to
                // HandleNavToParade.
                notification.Receive<BuildType, Vector3>(HandleNavToParade);
                break;

            default:
                break;
        }
    }

    void HandleNavToParade(BuildType buildType, Vector3 position)
    {
        // The destination is always the single TroopDetails entity, whatever the unit type.
        CityEntity CEntityTarget = CityMgr.GetEntitySingle(BuildType.TroopDetails);

        if (CEntityTarget == null)
        {
            Debuger.LogError("NavMediator HandleNavToParade() CityEntity Is Null " + BuildType.TroopDetails);
            return;
        }

        this.startPos = position;

        this.endPos = CEntityTarget.EntityVO.Position;

        // Both ends get z = -1 whatever depth the inputs had.
        startPos.z = -1;
        endPos.z = -1;

        if (null == View)
        {
            // The Seeker is found by tag once and kept in View for later requests.
            View = GameObject.FindGameObjectWithTag("Seeker").GetComponent<Seeker>();
        }

        if (null == View)
        {
            Debuger.LogError("No Find Seeker!");
            return;
        }

        // StartPath reports through the callback when the search finishes, and the lambda carries
        // buildType along, since only the path is passed back.
        View.StartPath(startPos, endPos, (Pathfinding.Path p) =>
        {
            if (!p.error)
            {
                OnComplete(p.vectorPath, buildType);
            }
            else
            {
                Debuger.LogError("AI path find!" + p.errorLog);
            }
        });
    }

    // 根据buildType
    void OnComplete(List<Vector3> vectorPath, BuildType buildType)
    {
        GameObject resObj = null;

        // Each of the four troop types maps to its own prefab; any other type leaves resObj null,
        // so the method stops after logging.
        switch (buildType)
        {
            case BuildType.Infantry:
                resObj = Singleton<ResourceMgr>.Instance.Load<GameObject>("Prefabs/Scene/City/Nav/bubing", LoadType.Resources);
                break;

            case BuildType.Cavalry:
                resObj = Singleton<ResourceMgr>.Instance.Load<GameObject>("Prefabs/Scene/City/Nav/qibing", LoadType.Resources);
                break;

            case BuildType.Range:
                resObj = Singleton<ResourceMgr>.Instance.Load<GameObject>("Prefabs/Scene/City/Nav/gongbing", LoadType.Resources);
                break;

            case BuildType.Chariot:
                resObj = Singleton<ResourceMgr>.Instance.Load<GameObject>("Prefabs/Scene/City/Nav/zhanche", LoadType.Resources);
                break;

            default:
                Debuger.LogError("NavMediator HandleNavToParade() Error!");
                break;
        }

        if (resObj == null)
        {
            Debuger.LogError("NavMediator HandleNavToParade() no Find {0} resObj! ", buildType);
            return;
        }

        GameObject NavManGO = GameObject.Instantiate(resObj);

        if (null == NavManGO)
        {
            Debuger.LogError("NavMediator OnComplete Instantiate() failed!");
            return;
        }

        NavManGO.transform.localScale = 0.5f * Vector3.one;

        Nav navPath = NavManGO.GetComponent<Nav>();

        if (null == navPath)
        {
            Debuger.LogError("NavMediator OnComplete() No Find Nav Component!");
            return;
        }

        // The path's point list is handed over directly, so Initialize's height snapping edits
        // that list; Initialize must follow this assignment.
        navPath.nodes = vectorPath;
        navPath.Initialize();
    }
}
