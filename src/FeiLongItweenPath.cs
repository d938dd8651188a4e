using UnityEngine;
using System.Collections;

public class FeiLongItweenPath : MonoBehaviour
{

    Vector3[] paths;

    Hashtable args = new Hashtable();

    /// <summary>
    /// Sets this object on a closed iTween loop through the scene objects Point1 to Point9 and back
    /// to Point1. Meanwhile it flips the Animator's isFly flag in a cycle of 1 second flying and 2
    /// seconds walking. The two timer methods reschedule each other through Invoke, so the cycle
    /// keeps repeating.
    /// </summary>
    void Start()
    {
        base.transform.localPosition = GameObject.Find("Point1").transform.position;

        paths = new Vector3[10];
        paths[0] = GameObject.Find("Point1").transform.position;//路劲移动开始坐标
        paths[1] = GameObject.Find("Point2").transform.position;
        paths[2] = GameObject.Find("Point3").transform.position;
        paths[3] = GameObject.Find("Point4").transform.position;
        paths[4] = GameObject.Find("Point5").transform.position;
        paths[5] = GameObject.Find("Point6").transform.position;
        paths[6] = GameObject.Find("Point7").transform.position;
        paths[7] = GameObject.Find("Point8").transform.position;
        paths[8] = GameObject.Find("Point9").transform.position;
        // Point1 is repeated at the end so the looping path closes where it started.
        paths[9] = GameObject.Find("Point1").transform.position;

        args.Add("path", paths);
        args.Add("easeType", iTween.EaseType.linear);
        args.Add("speed", 60.0f);
        args.Add("time", 1.0f);
        args.Add("movetopath", true);
        args.Add("looktarget", Vector3.zero);
        args.Add("orienttopath", true);
        args.Add("loopType", "loop");

        //使用iTween重复循环滑动资源
        iTween.MoveTo(this.gameObject, args);

        //设置飞龙飞起挥翅膀
        SetObjectFly();

    }

    //设置飞龙飞起挥翅膀
    void SetObjectFly()
    {
        this.GetComponent<Animator>().SetBool("isFly", true);

        // Each method schedules the other by name. Renaming either one silently stops the cycle.
        base.Invoke("SetObjectWalk", 1f);
    }

    //设置飞龙慢慢往下走
    void SetObjectWalk()
    {
        this.GetComponent<Animator>().SetBool("isFly", false);

        base.Invoke("SetObjectFly", 2f);
    }

    #region 画出场景移动路径
    //画出场景移动路径
    void OnDrawGizmos()
    {
        // Draws the path as yellow lines and a red curve in the Scene view.
        iTween.DrawLine(paths, Color.yellow);
        iTween.DrawPath(paths, Color.red);
    }
    #endregion
}
