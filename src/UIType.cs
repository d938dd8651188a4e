/// <summary>
/// UI类型
/// </summary>
public enum UIType
{
    /// <summary>
    /// None is 0 so a default UIType means no type is chosen.
    /// </summary>
    None = 0,
    Full,	//全屏
    Popup,	//对话弹出框
    Toast,	//飘花显示
}
