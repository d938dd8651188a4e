/*
 * A resource row in a mail that sets three text slots and a background through the base bar and
 * shows one icon sprite.
 */
using UnityEngine;


/// <summary>
/// 资源数量分类
/// </summary>
public class MailResDetailItem : CommonChildBar
{
    public UISprite Icon;

    /// <summary>
    /// n goes to base SetBaseSprite, the three strings go to base Set, and icon becomes the Icon
    /// sprite name.
    /// </summary>
    public void Set(int n, string icon, string _left, string _center, string _right)
    {
        base.Set(_left, _center, _right);
        base.SetBaseSprite(n);

        Icon.spriteName = icon;
    }

    /// <summary>
    /// Resource path of this row's prefab.
    /// </summary>
    public static string PrefabPath = "Prefabs/UI/Common/MailSystem/MailResDetailItem";
}
