/*
 * Declares an empty singleton type whose behaviour all comes from SingletonMB.
 */
using UnityEngine;
public class CoroutineUtils : SingletonMB<CoroutineUtils>
{
}
