/// <summary>
/// Names the string event keys used by chat code, and each value equals its constant's name. They
/// cover three network notifications marked for the chat system, message arrival in the brief, main
/// UI and chat main views, and opening or closing chat windows. Input text edits, copying, and
/// sharing fight reports or positions have keys too.
/// </summary>
public class ChatNotifyPublic
{
	//----------------------NetNotify--------------------
	public const string NetPushNewMessage = "NetPushNewMessage"; //["chatSystem"]
	public const string NetChannelListInit = "NetChannelListInit"; //["chatSystem"]
	public const string NetChannerMemberResp = "NetChannerMemberResp"; //["chatSystem"]
	public const string ChatBriefViewRecvMsg = "ChatBriefViewRecvMsg";
	public const string MainUIRecvChatMsg = "MainUIRecvChatMsg";
	public const string ChatMainRecvMsg = "ChatMainRecvMsg";
	public const string OpenChatMainWindow = "OpenChatMainWindow";
	public const string OpenChatExtendWindow = "OpenChatExtendWindow";
	public const string CloseChatExtendWindow = "CloseChatExtendWindow";
	public const string OpenChatFuncBtnsWindow = "OpenChatFuncBtnsWindow";

    public const string OnChatFaceClick = "OnChatFaceClick";
    public const string AppendInputText = "AppendInputText";
    public const string ClearInputText = "ClearInputText";
    public const string SetCopyText = "SetCopyText";

    public const string ShareFightReport = "ShareFightReport";
    public const string SharePos= "SharePos";
}
