/// <summary>
/// Help kinds numbered 1 to 4, starting from Upgrade's explicit 1.
/// </summary>
public enum UnionHelp
{
    Upgrade = 1,
    Dismantle,
    Heal,
    Research
}
