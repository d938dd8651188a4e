using UnityEngine;

using Utils.Common;
public static class InterpolationUtil
{
    /// <summary>
    /// Convenience function that works the same as Mathf.Lerp, but is frame-rate independent.
    /// </summary>

    public static float SpringLerp(float strength, float deltaTime)
    {
        // Steps are capped at one second, i.e. 1000 one-millisecond lerps.
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        // Each millisecond step moves strength/1000 of the way; strength 10 over 0.1 s gives about
        // 0.63.
        deltaTime = 0.001f * strength;
        float cumulative = 0f;

        // Fewer than half a millisecond rounds to zero steps, returning 0.
        for (int i = 0; i < ms; ++i)
        {
            cumulative = Mathf.Lerp(cumulative, 1f, deltaTime);
        }
        return cumulative;
    }

    /// <summary>
    /// Interpolate from current to target value using specified strength. The lower the strength the longer it will take to reach the target.
    /// </summary>

    public static float SpringLerp(float from, float to, float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        deltaTime = 0.001f * strength;

        for (int i = 0; i < ms; ++i)
        {
            from = Mathf.Lerp(from, to, deltaTime);
        }
        return from;
    }

    /// <summary>
    /// Calculate springy dampening.
    /// </summary>
    /// <param name="strength">Spring strength.</param>
    /// <param name="deltaTime">Time change.</param>
    public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;

        // Per-millisecond velocity decay; strength 1000 or more gives zero or negative factors,
        // whose Log is invalid.
        float dampeningFactor = 1f - strength * 0.001f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        float totalDampening = Mathf.Pow(dampeningFactor, ms);

        // Distance is the integral of the decaying velocity, (f^ms − 1)/ln f, in millisecond
        // units.
        Vector3 distance = velocity * ((totalDampening - 1f) / Mathf.Log(dampeningFactor));
        velocity = velocity * totalDampening;
        // 0.06 scales millisecond-based distance into the caller's units.
        return distance * 0.06f;
    }
}
