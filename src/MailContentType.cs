/// <summary>
/// A mail's content type (Mail.content.type) for the spy and fight reports; 101 is a player letter.
/// MAIL_TYPE names the same values on the fight report's side.
/// </summary>
public enum MailContentType
{
    PlayerMail = 101,
    SeeSuccess = 201,
    SeeFail = 202,
    BeSeeSuccess = 203,
    BeSeeFail = 204,
    AttackCityWin = 205,
    AttackCityLose = 206,
    AttackCityTotalLose = 207,
    DefenseCityWin = 208,
    DefenseCityLose = 209,
    AttackMonsterWin = 210,
    AttackMonsterLose = 211,
    AttackLose = 212,
    DefenseWin = 213,
    DefenseLose = 214,
}

public enum MAIL_TYPE
{
    MAIL_BATTLE_ATTACK_VICTORY = MailContentType.AttackCityWin,
    MAIL_BATTLE_ATTACK_DEFEAT = MailContentType.AttackCityLose,
    MAIL_BATTLE_DEFEND_VICTORY = MailContentType.DefenseCityWin,
    MAIL_BATTLE_DEFEND_DEFEAT = MailContentType.DefenseCityLose,
    MAIL_BATTLE_FIGHTING_NPC_VIC = MailContentType.AttackMonsterWin,
    MAIL_BATTLE_FIGHTING_NPC_LOSE = MailContentType.AttackMonsterLose,
    MAIL_BATTLE_MASSACRE_VICTORY = 215,
    MAIL_BATTLE_MASSACRE_LOSE = 216,
    MAIL_BATTLE_MIDDLE_ASSAULT = 217,
    MAIL_BATTLE_MONSTER_ATTACK = 218,
    MAIL_BATTLE_MONSTER_OCCUPY = 219,
    MAIL_BATTLE_SIEGE_DEFENSE_DEFEAT = 220,
}
