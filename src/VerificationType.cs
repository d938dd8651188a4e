/// <summary>
/// A sign-in provider's flag in SystemSetInfo (facebook, googleplay, wechat): verify when the
/// account is tied to it.
/// </summary>
public enum VerificationType
{
    unverify = 0,
    verify = 1,
}
