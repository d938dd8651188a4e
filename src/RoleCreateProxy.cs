/*
 * Sends the role creation request to the game connection and, when the matching response arrives,
 * posts BackToCity.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class RoleCreateProxy : BaseProxy<RoleCreateProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();

        AddMapping<RoleCreateReq, RoleCreateResp>((RoleCreateResp Resp) => 
        {
            HandleResp(Resp);
        });
    }

    public void SendRoleCreateReq(int IconID, string Name)
    {
        RoleCreateReq Req = new RoleCreateReq();
        Req.icon_id = IconID;
        Req.name = Name;
        SendRequest(Req, ConnectType.Game, true);
    }

    public void HandleResp(RoleCreateResp Resp)
    {
        AppFacade.Instance.SendNotification("BackToCity");
    }
}
