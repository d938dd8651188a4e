using UnityEngine;

/// <summary>
/// Empty MonoBehaviour with no behaviour.
/// </summary>
public class LionChangeNameMediator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
