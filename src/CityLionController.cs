/*
 * Drives the city lion model: it shows or hides the object when the lion's location changes,
 * retextures its skinned meshes to match the lion's current character, and plays a self-timed loop
 * of animator states. The loop alternates between the idle clip and a weighted random pick. It
 * times each clip with its own elapsed counter rather than reading animator state. Location events
 * are heard for the object's whole lifetime, while character events are only heard while it is
 * enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;

public class CityLionController : MonoBehaviour
{
    private Animator ani;

    const string attack = "Attack";
    const string idel = "Idel";
    const string jump = "Jump";
    const string leisure = "Leisure";
    const string roar = "Roar";

    /// <summary>
    /// Weighted clip table. Index 1 must stay the idle entry, because GetRandomConfig returns
    /// list[1] both as idle and as its fallback.
    /// </summary>
    List<LionAniconfig> list = new List<LionAniconfig>();
    /// <summary>
    /// Sum of all weights, built once in Awake: 100 + 800 + 50 + 200 + 10 = 1160 with the current
    /// table.
    /// </summary>
    int maxRandV;

    void Awake()
    {
        ani = GetComponentInChildren<Animator>();
        // Subscribed here and removed in OnDestroy rather than in OnEnable/OnDisable. A
        // deactivated lion therefore still hears location 0 and can turn itself back on.
        Singleton<LionDataCenter>.Instance.OnLionLocationChange += OnLocationChange;
        list.Add(new LionAniconfig(attack, 1f, 100, 1));
        list.Add(new LionAniconfig(idel, 4.666f, 800, .7f));
        list.Add(new LionAniconfig(jump, 1.5f, 50, .85f));
        list.Add(new LionAniconfig(leisure, 2.5f, 200, 1));
        list.Add(new LionAniconfig(roar, 2, 10, 1));
        for (int i = 0; i < list.Count; i++)
        {
            maxRandV += list[i].randomV;
        }
        // Starts on idle. The direct Update call only advances the timer, because t is still 0 and
        // below the clip's time slot.
        curConfig = GetRandomConfig();
        Update();
    }

    private void OnEnable()
    {
        Singleton<LionDataCenter>.Instance.OnLionCharacterChange += OnEvilChange;

        ChangeModelTexture();
    }
    private void OnDisable()
    {
        Singleton<LionDataCenter>.Instance.OnLionCharacterChange -= OnEvilChange;
    }
    private void OnDestroy()
    {
        Singleton<LionDataCenter>.Instance.OnLionLocationChange -= OnLocationChange;
    }

    private void OnEvilChange(int evilId)
    {
        ChangeModelTexture();
    }

    private void OnLocationChange(int location)
    {
        // Only location 0 shows the lion; 1 and every other value hide it.
        if (location == 0)
        {
            gameObject.SetActive(true);
        }
        else if (location == 1)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void ChangeModelTexture()
    {
        LionData curLion = Singleton<LionDataCenter>.Instance.GetCurLion();
        if (curLion == null)
        {
            return;
        }

        LionCharacterPB evil = curLion.GetEvilTypeByCalc();
        if (evil == null)
        {
            return;
        }


        // Passing true includes renderers on inactive children, so hidden parts are retextured as
        // well.
        SkinnedMeshRenderer[] smrs = transform.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int i = 0; i < smrs.Length; i++)
        {
            Material[] mats = smrs[i].sharedMaterials;
            if (mats.Length > 0)
            {
                int curQualityId = evil.ID;
                Dictionary<int, Texture> textureDic = Singleton<LionDataCenter>.Instance.textureDic;
                if (textureDic.ContainsKey(curQualityId))
                {
                    // Assigning through .material gives this renderer its own material instance. A
                    // character ID missing from textureDic leaves the current texture in place.
                    smrs[i].material.mainTexture = textureDic[curQualityId];
                }
            }
        }
    }


    #region ani
    float t;
    LionAniconfig curConfig;

    void Update()
    {
        // Needed because Awake calls Update directly, which can happen while the object is not
        // active.
        if (!enabled || !gameObject.activeInHierarchy
            || !gameObject.activeSelf
            )
        {
            return;
        }

        // The clip's time slot is length multiplied by speed. For example, idle waits until t
        // passes 4.666 × 0.7 ≈ 3.27 s.
        if (t > curConfig.length * curConfig.speed)
        {
            string preName = curConfig.name;
            // After idle, a weighted random clip follows, and idle itself can be picked again.
            // After any other clip, idle always follows.
            if (preName == idel)
            {
                curConfig = GetRandomConfig(false);
            }
            else
            {
                curConfig = GetRandomConfig();
            }
            t = 0;
            ani.Play(curConfig.name);
        }
        t += Time.deltaTime;
    }

    LionAniconfig GetRandomConfig(bool isIdle = true)
    {
        if (isIdle)
        {
            return list[1];//idle
        }

        // Random.Range with ints excludes the upper bound, so r runs 1..1159. The running sums are
        // 100, 900, 950, 1150 and 1160, so r = 930 first fits at 950 and returns Jump.
        int r = Random.Range(1, maxRandV);
        int sum = 0;
        for (int i = 0; i < list.Count; i++)
        {
            sum += list[i].randomV;
            if (r <= sum)
            {
                return list[i];
            }
        }
        return list[1];
    }

    class LionAniconfig
    {
        public string name;
        public float length;
        public int randomV;
        public float speed = 1;
        public LionAniconfig(string _name, float _length, int _randV, float _speed = 1)
        {
            name = _name;
            length = _length;
            randomV = _randV;
            speed = _speed;
        }
    }
    #endregion ani
}
