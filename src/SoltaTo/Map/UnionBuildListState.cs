/*
 * Six list states; after None at 0, the members take the values 1 to 5.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
namespace SoltaTo.Map
{
    public enum UnionBuildListState
    {
        None = 0,
        NotOpen,
        CanPlace,
        Placed,
        NoDefense,
        HasDefense,
    }
}
