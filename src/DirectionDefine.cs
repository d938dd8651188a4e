/*
 * Static direction vectors on the XY plane for eight headings; diagonals use components of ±1,
 * while the four axis directions use DefaultConstantsValue.sqr2 on a single axis.
 */
using UnityEngine;

public class DirectionDefine
{
    public static Vector3 forward = new Vector3(0, DefaultConstantsValue.sqr2, 0);
    public static Vector3 back = new Vector3(0, -DefaultConstantsValue.sqr2, 0);
    public static Vector3 left = new Vector3(-DefaultConstantsValue.sqr2, 0, 0);
    public static Vector3 right = new Vector3(DefaultConstantsValue.sqr2, 0, 0);
    public static Vector3 leftForward = new Vector3(-1, 1, 0);
    public static Vector3 rightForward = new Vector3(1, 1, 0);
    public static Vector3 leftBack = new Vector3(-1, -1, 0);
    public static Vector3 rightBack = new Vector3(1, -1, 0);
}
