public class ConstUtil {
    /// <summary>
    /// 根2
    /// </summary>
    public const float Sqrt2 = 1.4142135f;
}
