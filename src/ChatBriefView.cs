/*
 * Takes a chat entry and reads its sender name and message text into locals.
 */
using UnityEngine;

public class ChatBriefView : UIBase {
    public ChatBriefView () {

    }

    protected override void OnInit () {
    }

    public void RefreshView (ChatVO data) {

        string nameStr = data.packData.name;
        string freeStr = data.packData.message;
    }
}
