/// <summary>
/// How a newbie guide step shows (NewbieGuideSubData.GuideType).
/// </summary>
public enum GuideType
{
    Dialog = 1,  //对话
    GuideFrame,  //引导框
    GuideFinger, //引导手指
    Area,        //区域
}
