/// <summary>
/// A callback that takes a GameObject and an int and returns nothing.
/// </summary>
public delegate void VoidDeletateEx(UnityEngine.GameObject go, int para);
