using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds: each GameSoundEnum loads the clip "Audio/" + its lower-case name.
/// MUSIC_* play on the one music source (a new music replaces the old); other sounds each get a
/// source of their own. A volume of 0 (sound or music switched off in the settings) plays nothing.
/// </summary>
public class AudioManager : SingletonMB<AudioManager>
{
    private const string AUDIO_PATH = "Audio/";
    private const string MUSIC_PREFIX = "music_";

    private AudioSource _music;
    private readonly Dictionary<GameSoundEnum, AudioSource> _sounds = new Dictionary<GameSoundEnum, AudioSource>();
    private float _musicVolume = 1f;
    private float _soundVolume = 1f;

    public float MusicVolume
    {
        get { return _musicVolume; }
        set
        {
            _musicVolume = value;
            if (_musicVolume <= 0 && _music != null)
            {
                _music.Stop();
            }
        }
    }

    public float SoundVolume
    {
        get { return _soundVolume; }
        set { _soundVolume = value; }
    }

    public void Init()
    {
        if (_music == null)
        {
            _music = gameObject.AddComponent<AudioSource>();
        }
    }

    /// <summary>
    /// A sound given a target plays from that object; otherwise from the manager.
    /// </summary>
    public void PlaySound(GameSoundEnum sound, GameObject target = null)
    {
        Init();
        string clipName = sound.ToString().ToLower();
        bool isMusic = clipName.StartsWith(MUSIC_PREFIX);
        if ((isMusic ? _musicVolume : _soundVolume) <= 0)
        {
            return;
        }
        AudioSource source = isMusic ? _music : GetSoundSource(sound, target);
        source.clip = Singleton<ResourceMgr>.Instance.Load<AudioClip>(AUDIO_PATH + clipName);
        source.Play();
    }

    public void StopSound(GameSoundEnum sound)
    {
        AudioSource source;
        if (sound.ToString().ToLower().StartsWith(MUSIC_PREFIX))
        {
            source = _music;
        }
        else
        {
            _sounds.TryGetValue(sound, out source);
        }
        if (source != null)
        {
            source.Stop();
        }
    }

    private AudioSource GetSoundSource(GameSoundEnum sound, GameObject target)
    {
        AudioSource source;
        if (target != null)
        {
            source = target.GetComponent<AudioSource>() ?? target.AddComponent<AudioSource>();
            _sounds[sound] = source;
            return source;
        }
        if (!_sounds.TryGetValue(sound, out source))
        {
            source = gameObject.AddComponent<AudioSource>();
            _sounds[sound] = source;
        }
        return source;
    }
}
