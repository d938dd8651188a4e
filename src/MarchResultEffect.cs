/*
 * Plays a pop-in then fade-out effect each time the object is enabled. After a 0.05-second wait,
 * the transform shrinks from four times to normal scale with an overshoot ease. Meanwhile the
 * child UITexture fades from alpha 0.2 to 1 over 0.7 seconds. After three more seconds the object
 * scales to 1.1 and the texture fades to alpha 0 over one second, all driven by DOTween.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MarchResultEffect : MonoBehaviour
{
    UITexture tex;
    static TweenCallback zb;

    // Use this for initialization
    void Awake()
    {
        tex = GetComponentInChildren<UITexture>();
    }

    // Use this for initialization
    void Start()
    {
    }

    void OnEnable()
    {
        // Runs on each enable, so reactivating the object replays the whole effect from four times
        // scale.
        StartCoroutine(Delay(TweenAnimation));
    }

    private IEnumerator Delay(System.Action callback)
    {
        yield return new WaitForSeconds(0.05f);
        callback.Invoke();
    }

    void TweenAnimation()
    {
        transform.localScale = Vector3.one * 4;
        transform.DOScale(Vector3.one, 1f)
            .SetEase(Ease.OutBack)
            .OnComplete(() =>
            {
            });

        float alpha = 0.2f;
        if (tex)
        {
            Color c = tex.color;
            var to = new Color(c.r, c.g, c.b, 0.2f);
            var from = new Color(c.r, c.g, c.b, 1f);
            tex.color = to;
            DOTween
                .To(
                    () => { return alpha; },
                    x => {
                        alpha = x;
                        tex.color = new Color(c.r, c.g, c.b, alpha);
                    },
                    1,
                    0.7f
                ).SetEase(Ease.InOutCirc);
        }
        
        transform.DOScale(Vector3.one*1.1f, 1f)
            .SetDelay(3.0f)
            .SetEase(Ease.OutBack);
        DOTween.ToAlpha(
                    () => { return tex.color; },
                    x => {
                        tex.color = x;
                    },
                    0,
                    1f
            ).SetDelay(3.0f)
            .SetEase(Ease.InOutCirc);
       
    }

    void OnDisable()
    {
    }
}
