/*
 * On Awake, caches the Area, AreaGroup and Build child transforms in static properties so other
 * city code can reach them. Each property is null before Awake or when that child is missing.
 */
using UnityEngine;

public class CityScene : MonoBehaviour {

	public static Transform AreaTrans { get; private set; }
	public static Transform AreaGroupTrans { get; private set; }
	public static Transform BuildTrans { get; private set; }

	private void Awake() {
		AreaTrans = transform.Find("Area");
		AreaGroupTrans = transform.Find("AreaGroup");
		BuildTrans = transform.Find("Build");
	}
}
