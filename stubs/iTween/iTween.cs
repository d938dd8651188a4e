// Stand-in for iTween: MoveTo along a path at a speed (or over a time), looping when asked; the gizmo drawing calls draw nothing.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Vector3[] path;
    float speed;
    float time = 1f;
    bool loop;
    float travelled;

    // Reads "path" (or "position"), "speed" or "time", and "loopType" ("loop") from args.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        // Keys other than those above, such as easetype, delay or oncomplete, are ignored here,
        // while iTween honours them.
        if (target == null || args == null) return;
        iTween tween = target.AddComponent<iTween>();
        if (args.ContainsKey("path")) tween.path = (Vector3[])args["path"];
        else if (args.ContainsKey("position")) tween.path = new[] { target.transform.position, (Vector3)args["position"] };
        if (args.ContainsKey("speed")) tween.speed = System.Convert.ToSingle(args["speed"]);
        if (args.ContainsKey("time")) tween.time = System.Convert.ToSingle(args["time"]);
        tween.loop = args.ContainsKey("loopType") && args["loopType"].ToString() == "loop";
    }

    /// <summary>
    /// Draws nothing, while iTween draws the line as gizmos.
    /// </summary>
    public static void DrawLine(Vector3[] line, Color color) { }

    /// <summary>
    /// Likewise draws nothing here.
    /// </summary>
    public static void DrawPath(Vector3[] path, Color color) { }

    void Update()
    {
        if (path == null || path.Length == 0) { Destroy(this); return; }
        float length = 0f;
        for (int i = 1; i < path.Length; ++i) length += Vector3.Distance(path[i - 1], path[i]);
        travelled += speed > 0f ? speed * Time.deltaTime : length * Time.deltaTime / Mathf.Max(time, 0.0001f);
        if (travelled >= length)
        {
            if (!loop || length <= 0f)
            {
                transform.position = path[path.Length - 1];
                Destroy(this);
                return;
            }
            travelled %= length;
        }
        float d = travelled;
        for (int i = 1; i < path.Length; ++i)
        {
            float seg = Vector3.Distance(path[i - 1], path[i]);
            if (d <= seg)
            {
                transform.position = Vector3.Lerp(path[i - 1], path[i], seg > 0f ? d / seg : 1f);
                return;
            }
            d -= seg;
        }
    }
}
