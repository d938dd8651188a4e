/// <summary>
/// Item ids of the resources and other counted goods the player holds (ItemPB.ID).
/// </summary>
public enum ItemBaseType
{
    Equipment = 100,
    Food = 1100001,
    Wood = 1100002,
    Iron = 1100003,
    Silver = 1100004,
    Gold = 1100005,
    LordPhysical = 1100006,
    IdlePeople = 1100007,
    ProducePeople = 1100008,
    Gold_Move_City = 1100009,
    LionAtkPoint = 1100010,
    LionDefPoint = 1100011,
}
