/*
 * Drives the loading-screen progress bar. A caller sets progress as a target percentage, and while
 * IsAcitive is set, each frame Update moves the displayed value one step toward that target and
 * raises onUpdate.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class Loading : UIBase
{
    public event Callback onUpdate;
    private int _progress;
    public int progress
    {
        get { return _progress; }
        set
        {
             // The setter stores the clamped target in _currentProgress, while the getter returns
             // the displayed counter. For example, setting 150 stores 100, and setting -5 stores 0
             // and also resets the counter.
             _currentProgress = value;

             if (_currentProgress > 100) _currentProgress = 100;
             else if (_currentProgress < 0)
             {
                  _currentProgress = 0;
                  _progress = 0;
             }
        }
    }
    private int _currentProgress;

    public bool IsAcitive;

    private string TextLabel = "LoadingBar/Label";
    private string LoadingBar = "LoadingBar";

    private bool startPlayMusic = false;

    protected override void OnInit()
    {
        Trans.Init(TextLabel, LoadingBar);
    }

    void Update()
    {
        // This runs even when the panel is inactive, so the loading music starts once, on the
        // first frame that table data is ready.
        if(!startPlayMusic && TableDataMgr.Instance.TableDataComplete)
        {
            AudioManager.Instance.PlaySound(GameSoundEnum.MUSIC_LOADING);
            startPlayMusic = true;
        }

        if(!IsAcitive) return;

        if(_currentProgress <= 100 && _progress <= _currentProgress)
        {
            Trans[LoadingBar].progressBarValue = _progress*0.01f;
            Trans[TextLabel].text = "[B]" + (_progress + 1).ToString() + "%[-]";
            _progress++;
        }

        if(onUpdate != null) onUpdate();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        _progress = 0;
        IsAcitive = false;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        _progress = 0;
        IsAcitive = false;
    }
}
