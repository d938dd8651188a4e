/*
 * Sends a guide node id to the game server and rebroadcasts the id from the matching response as
 * "NODE_NEWBIEGUIDE"; responses are handled only after OnRegister adds the mapping.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class NewbieGuideProxy : BaseProxy<NewbieGuideProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();
        this.AddMapping<NewbieGuideReq, NewbieGuideResp>(HandleNewbieGuideResp);
    }

    public void SendNewbieGuideReq(int id)
    {
        NewbieGuideReq req = new NewbieGuideReq();
        req.id = id;
        SendRequest(req, ConnectType.Game);
    }

    private void HandleNewbieGuideResp(NewbieGuideResp resp)
    {
        AppFacade.Instance.SendNotification<int>("NODE_NEWBIEGUIDE", resp.id);
    }
}
