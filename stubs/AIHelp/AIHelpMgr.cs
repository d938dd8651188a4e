// Stand-in for the AIHelp customer-service SDK, as the game's AIHelpMgr calls it: it keeps the user it is given and the help pages asked for, and shows nothing.
using System.Collections.Generic;

public class AIHelpMgr : Singleton<AIHelpMgr>
{
    public string Language { get; private set; }
    public string UserName { get; private set; }
    public string UserID { get; private set; }
    public string ServerID { get; private set; }
    public List<string> OpenedPaths = new List<string>();

    public void Init(string language, string userName, string userID, string serverID)
    {
        Language = language;
        UserName = userName;
        UserID = userID;
        ServerID = serverID;
    }

    public void ProcessUIPath(string uiPath)
    {
        OpenedPaths.Add(uiPath);
    }
}
