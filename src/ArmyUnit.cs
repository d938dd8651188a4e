/*
 * Base unit type; Attack is an empty virtual for subclasses to override.
 */
using UnityEngine;

public class ArmyUnit{
	public ArmyUnit()
	{

	}

	public virtual void Attack(Vector3 attackLocalPosition,Vector3 attackCenter)
	{
	}
}
