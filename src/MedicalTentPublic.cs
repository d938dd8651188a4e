/*
 * Declares an empty internal class MedicalTentPublic with no members.
 */
using UnityEngine;

internal class MedicalTentPublic
{
}
