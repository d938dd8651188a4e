/// <summary>
/// 任务跳转到主界面的位置; directives above DefaultConstantsValue.taskBorder (100) point into the
/// main window, the others at buildings.
/// </summary>
public enum MainTaskDirective
{
    Head = 101,     //头像
    World = 102,    //世界
    Task = 103,     //任务
    Items = 104,    //道具
    Mail = 105,     //邮件
    Union = 106,    //联盟
}
