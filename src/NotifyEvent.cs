/// <summary>
/// Names of the events a window broadcasts to its mediator (UIBase.Broadcast).
/// </summary>
public class NotifyEvent
{
    public const string PreClose = "PreClose";
}
