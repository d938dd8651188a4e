/// <summary>
/// The scene that SceneMgr is in; None (0) is the guide table's "any scene".
/// </summary>
public enum SceneType
{
    None,       //无
    Login,      //登录
    BeginCG,    //开场动画
    RoleCreate, //创建角色
    City,       //城内
    Map,        //世界地图
    PVEStage,   //关卡
}
