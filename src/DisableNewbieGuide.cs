/*
 * Singleton MonoBehaviour holding a slash-separated object path string and a GameObject field.
 */
using UnityEngine;

public class DisableNewbieGuide : SingletonMB<DisableNewbieGuide>
{
    public string newbieGuide = "UI Root/NewbieGuide Panel";
    GameObject goTarget;
}
