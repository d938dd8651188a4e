//****************************************
//*界面框架的一些路径路径设置
//****************************************
public class UIFramePath
{
    /// <summary>
    /// Each field holds an asset path string under Prefabs/UI/Frame; the message box variants
    /// differ only in the final name.
    /// </summary>
    public static readonly string UIMask = "Prefabs/UI/Frame/UIMask";
    
    public static readonly string MsgBoxPathNoTitleTwoButton = "Prefabs/UI/Frame/MessageBox/MessageBoxNoTitleTwoButton";
    public static readonly string MsgBoxPathNoTitle          = "Prefabs/UI/Frame/MessageBox/MessageBoxNoTitle";
    public static readonly string MsgBoxPathTitleTwoButton   = "Prefabs/UI/Frame/MessageBox/MessageBoxTitleTwoButton";
    public static readonly string MsgBoxPathTitle            = "Prefabs/UI/Frame/MessageBox/MessageBoxTitle";

    public static readonly string ToastPath                  = "Prefabs/UI/Frame/MessageBox/Toast";
    public static readonly string ToastLabel                 = "Prefabs/UI/Frame/MessageBox/ToastLabel";
    /// <summary>
    /// UI背景模糊
    /// </summary>
    public static readonly string UIBlur                     = "Prefabs/UI/Frame/UIBlur";
    /// <summary>
    /// Being const, this value is copied into calling code at compile time, while the static
    /// readonly fields are read at run time; note that the path contains a space.
    /// </summary>
    public const string UIRoot = "Prefabs/UI/Frame/UI Root";
}
