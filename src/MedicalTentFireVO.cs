using UnityEngine;

/// <summary>
/// Carries a soldier id and a soldier count between the mediator and notifications.
/// </summary>
public class MedicalTentFireVO {
    public int SoliderID;
    public int Num;
}
