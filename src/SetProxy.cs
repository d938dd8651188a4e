/*
 * Sends the player's system settings to the game server and registers a handler for the reply.
 * OnRegister maps SystemSetReq to its SystemSetResp handler. SendSystemSetReq wraps the current
 * SetDataMgr.systemSetInfo object in a request, so whatever that object holds at the moment of the
 * call is what gets sent.
 */
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;

public class SetProxy : BaseProxy<SetProxy>
{

    #region --OnRegister/OnRemove--
    public override void OnRegister()
    {
        base.OnRegister();
        AddMapping<SystemSetReq, SystemSetResp>(HandSystemSetResp);

    }

    #endregion
    #region --Request/Response--
    //----------------------
    //--设置请求  SystemSetReq
    //----------------------
    public void SendSystemSetReq()
    {
        SystemSetReq msg = new SystemSetReq();
        msg.system_set = Singleton<SetDataMgr>.Instance.systemSetInfo;
        SendRequest(msg, ConnectType.Game, true);
    }

    private void HandSystemSetResp(SystemSetResp resp)
    {
    }
    #endregion
}
