using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Editor-authored route, registered by lower-cased pathName while enabled.
/// </summary>
public class PatrolPath : MonoBehaviour
{
    public List<Vector3> nodes = new List<Vector3>() { new Vector3(0, 0, 0), new Vector3(0, 0, 0) };
    public Color pathColor = new Color(0, 1, 0, 1);
    public int nodeCount = 0;
    public bool pathVisible = true;
    public string pathName = "";

    public static Dictionary<string, PatrolPath> paths = new Dictionary<string, PatrolPath>();

    void OnEnable()
    {
        // With duplicate names, the first enabled path wins and later ones are not registered.
        if (!paths.ContainsKey(pathName.ToLower()))
        {
            paths.Add(pathName.ToLower(), this);
        }
    }

    void OnDisable()
    {
        // Removes by name even if another instance owns the entry, which unregisters it.
        paths.Remove(pathName.ToLower());
    }

    void OnDrawGizmosSelected()
    {
        if (pathVisible)
        {
            // selected ri only
            if (nodes.Count > 1)
            {
                Gizmos.color = pathColor;

                for (int i = 0; i < nodes.Count - 1; i++)
                {
                    Gizmos.DrawLine(nodes[i], nodes[i + 1]);
                }
            }
        }
    }
}
