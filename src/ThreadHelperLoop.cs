/*
 * Calls ThreadHelper's Update once per frame from this Unity component.
 */
using UnityEngine;

public class ThreadHelperLoop : MonoBehaviour
{
    private void Update()
    {
        ThreadHelper.Instance.Update();
    }
}
