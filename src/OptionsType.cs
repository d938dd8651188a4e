/// <summary>
/// The switches of the options window, in the order of its sliders (ids 200 to 204).
/// </summary>
public enum OptionsType
{
    Smoke = 200,
    Battle,
    Effect,
    HighDefinitionModel,
    Commander,
}
