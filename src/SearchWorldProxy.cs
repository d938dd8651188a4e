/*
 * Sends a find-entity request for a world config id and turns the server's answer into
 * notifications. A non-zero result becomes COULD_NOT_FIND. Otherwise the returned positions are
 * converted to Vector2, narrowed by SearchWorldDataMgr.GetOneTimeSearchVO and sent as
 * QUERY_FIND_ENTITY_RESP.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class SearchWorldProxy : BaseProxy<SearchWorldProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();
        this.AddMapping<FindEntityReq, FindEntityResp>(HandleFindEntityResp);
    }

    public void SendFindEntityReq(int cfgId)
    {
        var req = new FindEntityReq();
        req.cfg_id = cfgId;
        SendRequest(req, ConnectType.Game);
    }

    private void HandleFindEntityResp(FindEntityResp resp)
    {
        if (resp.result != 0)
        {
            AppFacade.Instance.SendNotification(NotificationName.COULD_NOT_FIND);
        }
        else
        {
            var vo = new FoundEntityVO();
            vo.positions = new List<Vector2>();
            foreach (var item in resp.postions)
            {
                vo.positions.Add(new Vector2(item.x, item.y));
            }
            // The mediator sees this filtered result rather than the raw list, and the log below
            // reads its first position.
            var voV2 = SearchWorldDataMgr.Instance.GetOneTimeSearchVO(vo);
            Debug.LogWarning(string.Format("<color=#980000>Found entity,x:{0},y:{1}</color>", voV2.positions[0].x, voV2.positions[0].y));
            AppFacade.Instance.SendNotification<FoundEntityVO>(NotificationName.QUERY_FIND_ENTITY_RESP, voV2);
        }
    }

}
