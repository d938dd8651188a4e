/// <summary>
/// Whether UIRenderQueue sets the queue of its own renderer or of every renderer below it.
/// </summary>
public enum ChangeType
{
    Single,
    Multi,
}
