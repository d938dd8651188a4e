/*
 * Five resource kinds numbered 1 to 5; the default value 0 names none of them.
 */
using UnityEngine;
namespace SoltaTo.Map
{
    public enum MapResFieldType
    {
        Food = 1,
        Wood = 2,
        Stone = 3,
        Iron = 4,
        Gold = 5,
    }
}
