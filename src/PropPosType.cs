/// <summary>
/// ItemPB.PosType of a mail attachment: a bag prop or a resource.
/// </summary>
public enum PropPosType
{
    EMZBC_Prop = 1,
    EMZBC_Asset = 2,
}
