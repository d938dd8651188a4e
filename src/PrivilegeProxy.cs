/*
 * Forwards server pushes about union privileges to PrivilegeMgr: a full list push replaces the
 * manager's privilege list through UpdatePrivilegeLst, and a change push is passed whole to
 * OnChange.
 */
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;

public class PrivilegeProxy : BaseProxy<PrivilegeProxy>
{
    public PrivilegeProxy()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddPushListen<PushUnionPrivilegesList>(HandlePrivilegeLst);
        AddPushListen<PushUnionPrivilegesChange>(HandlePrivilegeChange);
    }

    void HandlePrivilegeLst(PushUnionPrivilegesList Push)
    {
        Singleton<PrivilegeMgr>.Instance.UpdatePrivilegeLst(Push.privileges_list);
    }

    void HandlePrivilegeChange(PushUnionPrivilegesChange Push)
    {
        Singleton<PrivilegeMgr>.Instance.OnChange(Push);
    }
}
