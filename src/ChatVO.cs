/*
 * Holds one chat message's protocol pack and source type, plus an optional translation and the
 * flag that chooses whether it is shown.
 */
using SoltaTo.PB.Proto;


public class ChatVO
{
    public ChatPack packData { get; set; }
    public bool translatedInit;
    public string translatedContent { get; set; }
    public bool showTranslate;
    public ChatSourceType sourceType { get; set; }
}
