/// <summary>
/// How many values a union building condition shows: one, or a pair.
/// </summary>
public enum NumType
{
    Single,
    Even,
}
