/// <summary>
/// Where merged chat content is shown: the full chat window or the one-line brief bar.
/// </summary>
public enum ChatMergeShowType
{
    ChatMain,
    Brief,
}
