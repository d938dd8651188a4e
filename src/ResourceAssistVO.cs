/// <summary>
/// Carries one resource's type id as a string, its icon sprite, and the owned amount.
/// </summary>
public class ResourceAssistVO
{
    public ResourceAssistVO() { }

    public string resType { get; set; }
    public string icon { get; set; }
    public int ownQuantity { get; set; }
}
