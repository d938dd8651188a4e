/// <summary>
/// Skill entry that shows a SoldierSkill's icon sprite and its name and description, with the text
/// passed through UIUtil.XLAT; OnInit registers the child paths that InitView looks up.
/// </summary>
public class SoldierSkillItem : UIBase
{
    private const string IconSprite = "Icon";
    private const string NameLabel = "Name";
    private const string DescLabel = "Desc";

    protected override void OnInit()
    {
        Trans.Init(IconSprite, NameLabel, DescLabel);
    }

    public void InitView(SoldierSkill skillData)
    {
        Trans[IconSprite].spriteName = skillData.Icon;
        Trans[NameLabel].text = UIUtil.XLAT(skillData.Name);
        Trans[DescLabel].text = UIUtil.XLAT(skillData.Desc);
    }
}
