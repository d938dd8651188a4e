/*
 * Collects chat helpers behind one singleton: the current channel id, colour tags, small UI moves
 * and protobuf Mail to and from Base64 text. It also covers atlas sprite names, local text files,
 * position parsing and the text shown for each chat pack. Translation runs in two stages:
 * TransAsync only queues a task, and OnUpdate, which its owner must call regularly, starts queued
 * tasks and hands finished results to their callbacks. Spy-report messages carry a Base64 Mail
 * that GetRealShowText decodes with Base64ToMail.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Collections;
using ProtoBuf;
using SoltaTo.PB.Proto;

public class ChatMgr : Singleton<ChatMgr>
{
    public int CurChannelId { get; set; }

    TextEditor te = new TextEditor();

    public bool IsPlayerIgnored(int playerId)
    {
        return false;
    }

    public bool IsFriend(int playerId)
    {
        return false;
    }

    /// <summary>
    /// Returns an NGUI-style colour tag; only ChatMain gets a distinct colour, and every other type
    /// gets the same one as Brief.
    /// </summary>
    public string GetColorString(ChatMergeShowType tp)
    {
        if (tp == ChatMergeShowType.Brief)
        {
            return "[ffffff]";
        }
        else if (tp == ChatMergeShowType.ChatMain)
        {
            return "[48311C]";
        }
        else
        {
            return "[ffffff]";
        }
    }

    /// <summary>
    /// The tween path runs the callback and then removes the TweenPosition component once the 0.1
    /// second move ends; the direct path moves at once and never calls the callback.
    /// </summary>
    public static void MoveUI(Transform node, float xV, float yV, bool bTween, Action callback = null)
    {
        if (node == null) return;
        Vector3 dir = new Vector3(xV, yV, 0);
        Vector3 pos = node.transform.localPosition + dir;
        if (bTween)
        {
            TweenPosition pt = TweenPosition.Begin(node.gameObject, 0.1f, pos);
            pt.SetOnFinished(() =>
            {
                if (callback != null) callback();
                UnityEngine.Object.Destroy(node.GetComponent<TweenPosition>());
            });
        }
        else
        {
            node.transform.localPosition = pos;
        }
    }

    #region 邮件
    public static string MailToBase64(Mail mail)
    {
        string ret = string.Empty;
        byte[] bytes = null;
        using (var ms = new MemoryStream())
        {
            // protobuf-net writes the binary message into the stream, and those bytes are
            // Base64-encoded so the mail can travel as text, such as a chat message body.
            Serializer.Serialize(ms, mail);
            bytes = ms.ToArray();
            ret = Convert.ToBase64String(bytes);
        }

        return ret;
    }



    public static Mail Base64ToMail(string base64Str)
    {
        // Input that is not valid Base64 makes Convert.FromBase64String throw a FormatException.
        byte[] bytes = Convert.FromBase64String(base64Str);
        using (MemoryStream ms = new MemoryStream(bytes))
        {
            return Serializer.Deserialize<SoltaTo.PB.Proto.Mail>(ms);
        }
    }

    /// <summary>
    /// 获得image图片散图文件名list
    /// </summary>
    public static List<string> GetAtlasSpriteNameList(string atlasResPath)
    {
        UIAtlas atlas = null;
        List<string> spriteNameList = new List<string>();
        GameObject go = null;
        // The prefab at atlasResPath must carry a UIAtlas; names come back in the atlas's sprite
        // list order.
        go = ResourceMgr.Instance.Load<GameObject>(atlasResPath, LoadType.Resources);
        atlas = go.GetComponent<UIAtlas>();

        foreach (var item in atlas.spriteList)
        {
            spriteNameList.Add(item.name);
        }
        return spriteNameList;
    }
    #endregion


    #region 聊天装本地
    public static void CreateLocalFile(string folder, string name, string data)
    {
        string path = Application.persistentDataPath + "/" + folder;
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        string[] datas = { data };

        // Overwrites any existing file, and because WriteAllLines ends the line with a newline,
        // LoadLocalFile later reads the data back with a trailing newline.
        File.WriteAllLines(path + "/" + name, datas, Encoding.UTF8);
    }

    public int GetMaxCount(int channelId)
    {
        // The same cap of 100 serves every channel, both as ChatQueue capacity and as the index
        // window in ChatQueue.GetItem.
        return 100;

    }

    /// <summary>
    /// name is relative to persistentDataPath, so it must include the folder given to
    /// CreateLocalFile; a missing file yields an empty string to the callback.
    /// </summary>
    public static void LoadLocalFile(string name, LoadCallBack callback)
    {
        string path = Application.persistentDataPath + "/" + name;
        if (!File.Exists(path))
        {
            if (callback != null)
            {
                callback(string.Empty);
            }

            return;
        }

        string data = File.ReadAllText(path);

        if (callback != null)
        {
            callback(data);
        }
    }
    #endregion

    public void GetPosNum(string source, out int x, out int y)
    {
        // Matches one to four digits, a colon and one to four digits, and only the last match is
        // used. "go 12:345" gives x 12 and y 345, while "12345:6" matches 2345:6. With no match, x
        // and y are 0 and both failures are logged.
        string pattern = "(?<pos>[0-9]{1,4}:[0-9]{1,4})";
        Regex reg = new Regex(pattern);
        MatchCollection matchs = reg.Matches(source);
        string posStr = string.Empty;
        foreach (Match match in matchs)
        {
            posStr = match.Groups[1].Value;
            reg.Replace(source, string.Format("<{0}>", match.Groups[1].Value));
        }

        string[] numArr = posStr.Split(new char[] { ':' });

        if (int.TryParse(numArr[0], out x))
        {
        }
        else
        {
            Debug.LogError("转换失败");
        }

        y = 0;
        if (numArr.Length > 1 && int.TryParse(numArr[1], out y))
        {
        }
        else
        {
            Debug.LogError("转换失败");
        }
    }



    public string GetRealShowText(ChatVO vo)
    {
        ChatPack packData = vo.packData;
        string showText = "--";
     
        // World and personal chat show the translation instead of the raw message while
        // showTranslate is set.
        if (packData.type == ChatType.CHCH_WORLD)
        {
            showText = vo.showTranslate ? vo.translatedContent : packData.message;
        }
        else if (packData.type == ChatType.PERSONAL)
        {
            showText = vo.showTranslate ? vo.translatedContent : packData.message;
        }
        else if (packData.type == ChatType.MSG_SPY_REPORT)
        {
            // The message body is a Base64 Mail. Spying results fill the template with the sender;
            // attack results use the defender's name and defence results the attacker's name from
            // the fight report. Unlisted content types and other chat types keep the default
            // dashes.
            Mail mail = Base64ToMail(packData.message);
            MailContentType mailContentType = (MailContentType)mail.content.type;
            switch (mailContentType)
            {
                case MailContentType.SeeSuccess:
                    showText = string.Format(UIUtil.XLAT("SpyWin"), mail.from_user);
                    break;
                case MailContentType.AttackCityTotalLose:
                case MailContentType.AttackCityWin:
                case MailContentType.AttackMonsterWin:
                    showText = string.Format(UIUtil.XLAT("AttackWin"), mail.content.fight_report.defence.name);
                    break;
                case MailContentType.AttackCityLose:
                case MailContentType.AttackLose:
                case MailContentType.AttackMonsterLose:
                    showText = string.Format(UIUtil.XLAT("AttackLose"), mail.content.fight_report.defence.name);
                    break;
                case MailContentType.DefenseCityWin:
                case MailContentType.DefenseWin:
                    showText = string.Format(UIUtil.XLAT("DefWin"), mail.content.fight_report.attack.name);
                    break;
                case MailContentType.DefenseCityLose:
                case MailContentType.DefenseLose:
                    showText = string.Format(UIUtil.XLAT("DefLose"), mail.content.fight_report.attack.name);
                    break;

            }
        
        }

        return showText;
    }


    public string GetTargetLan()
    {
		// Every language other than Chinese maps to English.
		if (LocalizationMgr.Type == LanguageType.Chinese)
			return "Chinese";
		if (LocalizationMgr.Type == LanguageType.English)
			return "English";
		return "English";
    }

    public class TranslateTask
    {
        public bool bFinished;
        public string source;
        public string targetLang;
        public string result;
        public Action<string> callback;
    }

    /// <summary>
    /// Tasks wait here until OnUpdate starts them, then sit in ingTranslateList until the
    /// translator's callback marks them finished.
    /// </summary>
    Queue<TranslateTask> preTranslateQueue = new Queue<TranslateTask>();
    List<TranslateTask> ingTranslateList = new List<TranslateTask>();

    public void TransAsync(string source, Action<string> _callback)
    {
        TranslateTask task = new TranslateTask();
        task.source = source;
        task.targetLang = GetTargetLan();
        task.callback = _callback;
        preTranslateQueue.Enqueue(task);
    }
    //GoogleTranslator
    public GoogleTranslator translator = new GoogleTranslator();

    public void OnUpdate(float deltaTime)
    {
        if (preTranslateQueue.Count > 0)
        {
            // At most one task is started per call, so three queued requests need three calls
            // before all of them are in flight.
            TranslateTask task = preTranslateQueue.Dequeue();
            ingTranslateList.Add(task);

            translator.Translate(task.source, "Auto", task.targetLang, (string r) =>
            {
                task.result = r;
                task.bFinished = true;
            });
        }

        if (ingTranslateList.Count > 0)
        {
            // Iterating backwards lets RemoveAt drop finished tasks without skipping the next one;
            // user callbacks run here rather than inside the translator's callback.
            for (int i = ingTranslateList.Count - 1; i >= 0; i--)
            {
                TranslateTask task = ingTranslateList[i];
                if (task.bFinished)
                {
                    if (task.callback != null)
                    {
                        task.callback(task.result);
                    }

                    ingTranslateList.RemoveAt(i);
                }
            }
        }

    }

    public void SetCopy(string content)
    {
        // Unity's TextEditor copies its selection to the system clipboard, so selecting all first
        // copies the whole content.
        te.text = content;
        te.SelectAll();
        te.Copy();
    }
}
