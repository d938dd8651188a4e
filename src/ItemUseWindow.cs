using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; it only occupies a component slot.
/// </summary>
public class ItemUseWindow : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
