/// <summary>
/// Equipment quality, as EquipUtl's colours and DataUtil's quality sprites count it (1 is the first).
/// </summary>
public enum EquipQualityType
{
    EQUIP_BASE_QUALITY_WHITE = 1,
}
