/*
 * On Awake, snaps the position through SyncHeight and, when the object name parses as an integer,
 * stores it as positionID.
 */
using UnityEngine;
using Utils.Common;

// 开启区域，每个阶段有什么效果
public class Area : MonoBehaviour
{
    public int positionID;
    public int About;

    private void Awake()
    {
        transform.position = transform.position.SyncHeight();

        int id;
        if (int.TryParse(transform.name, out id))
        {
            positionID = id;
            // Integer division groups IDs by hundreds: a name of "1203" gives About 12.
            About = positionID / 100;
        }
    }
}
