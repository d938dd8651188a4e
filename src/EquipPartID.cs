/// <summary>
/// Equipment parts in the forge's order; the value is the EquipPartPB id. None (NONE) is no part.
/// </summary>
public enum EquipPartID
{
    None = 0,
    NONE = None,
    TouKui = 1,
    KaiJia = 2,
    XieZi = 3,
    WuQi = 4,
    ShouTao = 5,
    XiangLian = 6,
}
