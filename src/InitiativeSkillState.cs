/// <summary>
/// State of a talent skill tile; a tile whose skill is neither usable, active nor cooling stays Locked.
/// </summary>
public enum InitiativeSkillState
{
    Locked = 0,
    CanUse,
    Continually,
    CoolDown,
}
