/// <summary>
/// 城池进度条图标; the value is the sprite's index in the progress sprite sheet.
/// </summary>
public enum CityIcon
{
    Hammer = 0,     //建造/拆除
    Upgrade,        //升级
    Infantry,       //步兵
    Cavalry,        //骑兵
    Range,          //弓兵
    Chariot,        //车兵
    University,     //研究
    Hospital,       //治疗
}
