/*
 * Plays a timed intro sequence: frame time accumulates in timer, and as it crosses fixed
 * thresholds the backgrounds BG1 to BG13 are activated, the dialogue label is set and each sound
 * is started once. OnInit must run first, because it resolves the child paths and records the
 * resting positions of BG1 and BG10. The two shake effects offset from those positions. The skip
 * button appears after one second and is hidden after 33. Skipping, or reaching 38 seconds, stops
 * sounds and broadcasts LOGININ.
 */
using UnityEngine;

public class BeginCGWindow : UIBase
{
    public const string LOGININ = "login_in";

    private const string BG1 = "BG1";
    private const string BG2 = "BG2";
    private const string BG3 = "BG3";
    private const string BG4 = "BG4";
    private const string BG5 = "BG5";
    private const string BG6 = "BG6";
    private const string BG7 = "BG7";
    private const string BG8 = "BG8";
    private const string BG9 = "BG9";
    private const string BG10 = "BG10";
    private const string BG11 = "BG11";
    private const string BG12 = "BG12";
    private const string BG13 = "BG13";
    private const string skipBtn = "skipBtn";
    private const string skipLabel = "skipBtn/Label";
    private const string DescLabel = "DescLabel";

    /// <summary>
    /// Resting local position of BG1, captured in OnInit; the first shake writes offsets relative
    /// to it, and curPos10 plays the same role for BG10.
    /// </summary>
    private Vector3 curPos1;
    private Vector3 curPos10;
    /// <summary>
    /// One flag per sound, so each threshold starts its sound only on the first frame it is
    /// crossed, not on every frame after.
    /// </summary>
    private bool startPlayMusic1;
    private bool startPlayMusic2;
    private bool startPlayMusic3;
    private bool startPlayMusic4;
    private bool startPlayMusic5;
    /// <summary>
    /// Set by Shake and never cleared; the two shakes are bounded by their own countdowns instead.
    /// </summary>
    private bool isshakeCamera;
    private float shakeTime;
    /// <summary>
    /// Multiplier applied to both random jitter ranges and to BG1's upward drift.
    /// </summary>
    private float shakeLevel = 10;
    /// <summary>
    /// Seconds of BG1 shake remaining; it is decremented only while that shake runs and is never
    /// refilled, and ShakeTime counts BG10's shake the same way.
    /// </summary>
    private float ShakeTime1 = 3;
    private float ShakeTime = 2.0f;
    private float shakeFps = 45;
    private float timer;
    private bool loginBroadcasted;

    protected override void OnInit()
    {
        Trans.Init(new string[]{
            BG1,
            BG2,
            BG3,
            BG4,
            BG5,
            BG6,
            BG7,
            BG8,
            BG9,
            BG10,
            BG11,
            BG12,
            BG13,
            skipBtn,
            skipLabel
        });

        Trans[skipLabel].text = UIUtil.XLAT("SkipPlot");

        Trans[skipBtn].onClick = () =>
        {
            OnClickSkipBtn();
        };
        curPos1 = Trans[BG1].transform.localPosition;
        curPos10 = Trans[BG10].transform.localPosition;

    }
    public void OnClickSkipBtn()
    {
        // Pushing the timer far negative makes every threshold test in Update false until roughly
        // a thousand more seconds of frames have accumulated.
        timer = -1000;
        Trans[skipBtn].gameObject.SetActive(false);
        AudioManager.Instance.StopSound(GameSoundEnum.BEGINCG_01ICE);
        AudioManager.Instance.StopSound(GameSoundEnum.BEGINCG_02LIGHT);
        AudioManager.Instance.StopSound(GameSoundEnum.BEGINCG_03MAN);
        AudioManager.Instance.StopSound(GameSoundEnum.BEGINCG_04LION);
        AudioManager.Instance.StopSound(GameSoundEnum.BEGINCG_05WAR);
        // Skipping does not set loginBroadcasted; the negative timer holds the 38-second check off
        // instead.
        Broadcast(LOGININ);
    }

    void Update()
    {
        // The threshold blocks below are independent ifs, not else-ifs, so every stage already
        // passed runs again each frame and the label ends with the text of the highest stage
        // reached; at timer 7 the 0, 3, 6 and 6.5 blocks run and PlotDialogue03 plus 04 is shown.
        timer += Time.deltaTime;
        if (timer > 0)
        {
            if (!startPlayMusic1)
            {
                AudioManager.Instance.PlaySound(GameSoundEnum.BEGINCG_01ICE);
                startPlayMusic1 = true;
            }

            Trans[BG1].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue01");
            Shake();

            if (isshakeCamera && ShakeTime1 > 0)
            {
                ShakeTime1 -= Time.deltaTime;
                // Horizontal jitter is up to 4 units either way, while the vertical offset grows
                // with timer, e.g. 80 units at timer 1 and 160 at timer 2, so BG1 drifts upward
                // and keeps its last offset when the countdown reaches zero.
                Trans[BG1].transform.localPosition = curPos1 + new Vector3(shakeLevel * UnityEngine.Random.Range(-0.4f, 0.4f), shakeLevel * 8f * timer, 0);
            }
        }

        if (timer > 1)
        {
            Trans[skipBtn].gameObject.SetActive(true);
        }
        if (timer > 3)
        {
            Trans[BG2].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue02");
        }
        if (timer > 6)
        {
            Trans[BG3].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue03") + " " + UIUtil.XLAT("PlotDialogue04");
        }
        if (timer > 6.5f)
        {
            Trans[BG4].gameObject.SetActive(true);
        }
        if (timer > 9)
        {
            if (!startPlayMusic2)
            {
                AudioManager.Instance.PlaySound(GameSoundEnum.BEGINCG_02LIGHT);
                startPlayMusic2 = true;
            }
            Trans[BG5].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue05");
        }
        if (timer > 12)
        {
            Trans[BG6].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue06");
        }
        if (timer > 15)
        {
            if (!startPlayMusic3)
            {
                AudioManager.Instance.PlaySound(GameSoundEnum.BEGINCG_03MAN);
                startPlayMusic3 = true;
            }
            Trans[BG7].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue07");
        }
        if (timer > 18)
        {
            Trans[BG8].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue08");
        }
        if (timer > 21)
        {
            Trans[BG9].gameObject.SetActive(true);
            Trans[DescLabel].text = "";
        }
        if (timer > 24)
        {
            if (!startPlayMusic4)
            {
                AudioManager.Instance.PlaySound(GameSoundEnum.BEGINCG_04LION);
                startPlayMusic4 = true;
            }
            Trans[BG10].gameObject.SetActive(true);
            Trans[DescLabel].text = "";
            Shake();
            if (isshakeCamera && ShakeTime > 0)
            {
                ShakeTime -= Time.deltaTime;
                // Jitter stays centred on curPos10, within 10 units horizontally and 5 vertically,
                // for the two seconds ShakeTime allows.
                Trans[BG10].transform.localPosition = curPos10 + new Vector3(shakeLevel * UnityEngine.Random.Range(-1f, 1f), shakeLevel * UnityEngine.Random.Range(-0.5f, 0.5f), 0);
            }
        }
        if (timer > 27)
        {
            if (!startPlayMusic5)
            {
                AudioManager.Instance.PlaySound(GameSoundEnum.BEGINCG_05WAR);
                startPlayMusic5 = true;
            }
            Trans[BG11].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue09");
        }
        if (timer > 30)
        {
            Trans[BG12].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue10");
        }
        if (timer > 33)
        {
            Trans[BG13].gameObject.SetActive(true);
            Trans[DescLabel].text = UIUtil.XLAT("PlotDialogue11");
            // This block re-runs every later frame, so it keeps overriding the one-second block
            // above and the button stays hidden.
            Trans[skipBtn].gameObject.SetActive(false);
        }
        // Once the timer passes 38 seconds, LOGININ is broadcast a single time.
        if (timer > 38 && !loginBroadcasted)
        {
            loginBroadcasted = true;
            AudioManager.Instance.StopSound(GameSoundEnum.BEGINCG_02LIGHT);
            AudioManager.Instance.StopSound(GameSoundEnum.BEGINCG_05WAR);
            Broadcast(LOGININ);
        }
    }

    /// <summary>
    /// Only arms the shake flag; the movement itself is done inline in Update against each
    /// background's countdown.
    /// </summary>
    private void Shake()
    {
        isshakeCamera = true;

    }

}
