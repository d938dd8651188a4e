/*
 * One on/off toggle row for a translation target language, backed by the translation_language list
 * in SetDataMgr's systemSetInfo. UpdateView(int) binds the row to a language ID, sets its name
 * from LanguageTypeTable and shows the switch sprite that matches whether the ID is in the list. A
 * click toggles the ID in the list and flips the sprite. While enabled, the row listens for
 * "update_language_translate_item" and then forces its own state to follow the is_translation
 * master flag.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class TranslateSliderItem : UIBase
{
    private const string label = "label";

    /// <summary>
    /// The language ID this row edits; UpdateView(int) sets it.
    /// </summary>
    int languageType;

    protected override void OnInit()
    {
        Trans.Init(
            label);
        // A click anywhere on the row toggles it.
        UITransEvent.Get(gameObject).onClick = UpdateState;
    }

    public void UpdateView(int index)
    {
        languageType = index;
        // The name is left unchanged when the table has no entry for the ID.
        LanguageTypePB languageTypePB = TableDataMgr.GetTable<LanguageTypeTable>().GetData(index);
        if (languageTypePB != null)
        {
            Trans[label].text = languageTypePB.Name;
        }
        OnOrOff(index);
    }

    private void OnOrOff(int type)
    {
        // Without settings data, the sprite is not updated.
        if (SetDataMgr.Instance.systemSetInfo == null)
        {
            Debuger.LogError("(SetDataMgr.Instance.systemSetInfo is null!!");
            return;
        }

        if (SetDataMgr.Instance.systemSetInfo.translation_language.Contains(type))
        {
            GetComponent<UISprite>().spriteName = "TY_SwitchOn";
        }
        else
        {
            GetComponent<UISprite>().spriteName = "TY_SwitchOff";
        }
    }

    void UpdateState()
    {
        SoltaTo.PB.Proto.SystemSetInfo info = SetDataMgr.Instance.systemSetInfo;

        // Edits the shared settings list directly. A present ID is removed and switched off; an
        // absent one is added and switched on.
        if (info.translation_language.Contains(languageType))
        {
            SetDataMgr.Instance.systemSetInfo.translation_language.Remove(languageType);
            GetComponent<UISprite>().spriteName = "TY_SwitchOff";
        }
        else
        {
            SetDataMgr.Instance.systemSetInfo.translation_language.Add(languageType);
            GetComponent<UISprite>().spriteName = "TY_SwitchOn";
        }
    }

    protected override void OnEnable()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener("update_language_translate_item", new Callback(UpdateView));
    }
    protected override void OnDisable()
    {
        // A new Callback is built for removal as well. C# delegates with the same target and
        // method compare equal, so the listener added in OnEnable is matched.
        Singleton<GlobalEventMgr>.Instance.RemoveListener("update_language_translate_item", new Callback(UpdateView));
    }

    void UpdateView()
    {
        SoltaTo.PB.Proto.SystemSetInfo info = SetDataMgr.Instance.systemSetInfo;
        // is_translation 1 turns this row on and adds its ID if missing. Any other value turns it
        // off and removes the ID, so every enabled row ends up matching the master flag.
        if (SetDataMgr.Instance.systemSetInfo.is_translation == 1)
        {
            GetComponent<UISprite>().spriteName = "TY_SwitchOn";
            
            if (!info.translation_language.Contains(languageType))
            {
                SetDataMgr.Instance.systemSetInfo.translation_language.Add(languageType);

            }
        }
        else
        {
            GetComponent<UISprite>().spriteName = "TY_SwitchOff";

            if (info.translation_language.Contains(languageType))
            {
                SetDataMgr.Instance.systemSetInfo.translation_language.Remove(languageType);
            }
        }
    }

}
