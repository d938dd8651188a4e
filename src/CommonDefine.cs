/// <summary>
/// 通用常量
/// </summary>
public class CommonDefine
{
    public const int MINUS_ONE = -1;
}
