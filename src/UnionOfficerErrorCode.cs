using System.Security.Cryptography;

public enum UnionOfficerErrorCode
{
    /// <summary>
    /// The error codes sit in the 200 range; None is 0 for success.
    /// </summary>
    None = 0,
    Mars = 201, //出现重复的军团长
    Diplomatis = 202, //出现重复的外交官
    Tutor = 203,//出现重复的内政官
    Recruit = 204,//出现重复的招募官
}
