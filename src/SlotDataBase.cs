/*
 * Abstract data for one tree node. Identity, text, icon and max level can be set only by
 * subclasses. Pos and ChildNodeIDs are public so layout code can fill them in.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 结点类
/// </summary>
public abstract class SlotDataBase
{
    public virtual int tree { get; protected set; }

    public virtual int NodeID { get; protected set; }

    public virtual string Name { get; protected set; }

    public virtual string Desc { get; protected set; }

    public virtual string Icon { get; protected set; }

    public virtual int MaxLv { get; protected set; }

    public virtual Vector2 Pos { get; set; }
    /// <summary>
    /// Has no initializer, so it stays null until a subclass or caller assigns it.
    /// </summary>
    public virtual List<int> ChildNodeIDs { get; set; }
}
