/*
 * Sets up tween components on a GameObject using one shared pattern: it reuses the existing
 * component of that type or adds one, then overwrites its endpoints, easing, style, duration and
 * delay. The tween is returned disabled, so it does not play until the caller starts it, and a
 * null object yields null. Each of the five tweens ignores Time.timeScale, so it keeps running
 * when the game is paused by setting timeScale to 0.
 */
using UnityEngine;

public class TweenUtil
{
    /// <summary>
    /// With the default arguments the tween plays once, linearly, with no delay.
    /// </summary>
    public static TweenPosition AddTweenPosition(GameObject obj, Vector3 from, Vector3 to, float duration,
        float delay = 0, UITweener.Method method = UITweener.Method.Linear, UITweener.Style style = UITweener.Style.Once)
    {
        if (obj != null)
        {
            // Because an existing component is reused, a second call replaces the earlier settings
            // on it instead of stacking a new tween.
            TweenPosition tp = obj.GetComponent<TweenPosition>();
            if (tp == null)
            {
                tp = obj.AddComponent<TweenPosition>();
            }
            tp.from = from;
            tp.to = to;
            tp.method = method;
            tp.style = style;
            tp.duration = duration;
            tp.delay = delay;
            // Left disabled so that configuring it does not start playback, and the caller enables
            // or plays it.
            tp.enabled = false;
            // Runs on unscaled time, so the duration is in real seconds even when timeScale
            // changes.
            tp.ignoreTimeScale = true;
            return tp;
        }
        return null;
    }

    public static TweenScale AddTweenScale(GameObject obj, Vector3 from, Vector3 to, float duration,
        float delay = 0, UITweener.Method method = UITweener.Method.Linear, UITweener.Style style = UITweener.Style.Once)
    {
        if (obj != null)
        {
            TweenScale tp = obj.GetComponent<TweenScale>();
            if (tp == null)
            {
                tp = obj.AddComponent<TweenScale>();
            }
            tp.from = from;
            tp.to = to;
            tp.method = method;
            tp.style = style;
            tp.duration = duration;
            tp.delay = delay;
            tp.enabled = false;
            tp.ignoreTimeScale = true;
            return tp;
        }
        return null;
    }

    public static TweenRotation AddTweenRotation(GameObject obj, Vector3 from, Vector3 to, float duration,
        float delay = 0, UITweener.Method method = UITweener.Method.Linear, UITweener.Style style = UITweener.Style.Once)
    {
        if (obj != null)
        {
            TweenRotation tp = obj.GetComponent<TweenRotation>();
            if (tp == null)
            {
                tp = obj.AddComponent<TweenRotation>();
            }
            tp.from = from;
            tp.to = to;
            tp.method = method;
            tp.style = style;
            tp.duration = duration;
            tp.delay = delay;
            tp.enabled = false;
            tp.ignoreTimeScale = true;
            return tp;
        }
        return null;
    }

    public static TweenAlpha AddTweenAlpha(GameObject obj, float from, float to, float duration,
        float delay = 0, UITweener.Method method = UITweener.Method.Linear, UITweener.Style style = UITweener.Style.Once)
    {
        if (obj != null)
        {
            TweenAlpha tp = obj.GetComponent<TweenAlpha>();
            if (tp == null)
            {
                tp = obj.AddComponent<TweenAlpha>();
            }
            // Alpha takes plain float values, so going from 0 to 1 fades the object in.
            tp.from = from;
            tp.to = to;
            tp.method = method;
            tp.style = style;
            tp.duration = duration;
            tp.delay = delay;
            tp.enabled = false;
            tp.ignoreTimeScale = true;
            return tp;
        }
        return null;
    }

    public static TweenHeight AddTweenHeight(GameObject obj, int from, int to, float duration,
        float delay = 0, UITweener.Method method = UITweener.Method.Linear, UITweener.Style style = UITweener.Style.Once)
    {
        if (obj != null)
        {
            TweenHeight tp = obj.GetComponent<TweenHeight>();
            if (tp == null)
            {
                tp = obj.AddComponent<TweenHeight>();
            }
            // Height endpoints are integers, unlike the vector and float endpoints of the other
            // tweens.
            tp.from = from;
            tp.to = to;
            tp.method = method;
            tp.style = style;
            tp.duration = duration;
            tp.delay = delay;
            tp.enabled = false;
            tp.ignoreTimeScale = true;
            return tp;
        }
        return null;
    }
}
