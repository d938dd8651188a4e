/// <summary>
/// Shows only a skill's icon sprite; OnInit registers the single child path that InitView sets.
/// </summary>
public class TrainSkillItem : UIBase
{
    private const string IconSprite = "Icon";

    protected override void OnInit()
    {
        Trans.Init(IconSprite);
    }

    public void InitView(SoldierSkill skill)
    {
        Trans[IconSprite].spriteName = skill.Icon;
    }
}
