/*
 * Creates two distinct sentinel objects once, in the static constructor, for comparison by
 * reference.
 */
namespace CielaSpike
{
    public static class Ninja
    {
        public static readonly object JumpToUnity;
        public static readonly object JumpBack;
        static Ninja()
        {
            JumpToUnity = new object();
            JumpBack = new object();
        }
    }
}
