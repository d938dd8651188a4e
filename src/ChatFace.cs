/*
 * A sprite unit that shows one emoticon, whose sprite name is its symbol with a "#" prefix. With a
 * ChatMergeTools it sits inline in a chat line at 40x40 and advances the shared cursor. With a
 * null merge it is a 64x64 clickable picker entry, and a click appends "<symbol>" to the chat
 * input through AppendInputText.
 */
using UnityEngine;

public class ChatFace : ChatMergeUnitBase
{
    public static string PrefabPath = "Prefabs/UI/Chat/chatFaceSpr";

    UISprite mSprite;
    BoxCollider mBox;
    UIDragScrollView mDsc;

    // 表情包名
    string symbol = string.Empty;

    void Awake()
    {
        mSprite = GetComponent<UISprite>();
        mBox = GetComponent<BoxCollider>();
        mDsc = GetComponent<UIDragScrollView>();
        if (mSprite.pivot != UIWidget.Pivot.TopLeft)
        {
            mSprite.pivot = UIWidget.Pivot.TopLeft;
        }
        // The unit size is read here from the prefab before Set resizes the sprite, so layout uses
        // the prefab dimensions.
        this.unitHeight = mSprite.height;
        this.unitWidth = mSprite.width;
        mBox.enabled = false;
        UITransEvent.Get(gameObject).onClick = OnFaceClick;
    }

    void OnFaceClick()
    {
        if (!string.IsNullOrEmpty(symbol))
        {
            AppFacade.Instance.SendNotification<string>(NotifyConst.AppendInputText, string.Format("<{0}>",symbol));
        }
    }

    public void Set(ChatMergeTools merge, string symbol)
    {
        base.SetMerge(merge);
        // 将表情包名保存起来
        this.symbol = symbol;
        this.mSprite.spriteName = string.Format("#{0}",symbol);
        if (merge == null)
        {
            mSprite.width = 64;
            mSprite.height = 64;
            mBox.enabled = true;
            mDsc.ReFind();
            return;
        } 

        mSprite.width = 40;
        mSprite.height = 40;
        mBox.enabled = false;

        // Wraps when the face would cross MaxLinWidth. For example, with MaxLinWidth 300, posX 280
        // and unitWidth 40, the sum 320 exceeds 300, so the face starts the next line at x = 0.
        if (merge.MaxLinWidth < merge.posX + unitWidth)
        {
            merge.lineNum++;
            if (merge.showType == ChatMergeShowType.Brief)
            {
                ReleaseSelf();
                return;
            }
            merge.posX = 0;
            merge.posY -= merge.LineHeight;
            merge.height += merge.LineHeight;
        }

        transform.localPosition = new   Vector3(merge.posX, merge.posY, 0);

        merge.posX += unitWidth;
        merge.width += unitWidth;
    }
}
