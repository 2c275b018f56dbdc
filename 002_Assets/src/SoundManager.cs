using resource;
using System.Collections.Generic;
using UnityEngine;

// 声音管理: 背景音乐, 界面音效, 场景音效 (跟随对象或定点), 说话; 音乐/音效开关与静音
public static class SoundManager
{
    static List<SoundInfo> _sounds = new List<SoundInfo>();
    static SoundInfo _speak;
    static int _background_id;
    static bool _background_loop;
    static bool _music_enable = true;
    static bool _sound_enable = true;
    static bool _mute;
    static bool _hide_ui_sounds;
    static Transform _target;
    static float _max_dist = 2f;
    static float _listener_angle;
    static bool _inited;

    public static void Init()
    {
        if (_inited) return;
        _inited = true;
        _sounds.Clear();
        _speak = null;
        _background_id = 0;
    }

    // 从玩家设置中读取开关
    public static void LoadAudioSettings()
    {
        MusicEnable = MyPlayerPrefs.GetInt("music_enable", 1) != 0;
        SoundEnable = MyPlayerPrefs.GetInt("sound_enable", 1) != 0;
    }

    public static bool MusicEnable
    {
        get { return _music_enable; }
        set
        {
            if (_music_enable == value) return;
            _music_enable = value;
            MyPlayerPrefs.SetInt("music_enable", value ? 1 : 0);
            Log.LogInfo("SoundManager.MusicEnable:{0}, background:{1}", value, _background_id);
        }
    }

    public static bool SoundEnable
    {
        get { return _sound_enable; }
        set
        {
            if (_sound_enable == value) return;
            _sound_enable = value;
            MyPlayerPrefs.SetInt("sound_enable", value ? 1 : 0);
            if (!value) StopAll(false);
        }
    }

    public static bool Mute
    {
        get { return _mute; }
        set { _mute = value; }
    }

    public static int CurrentBackground { get { return _background_id; } }
    public static List<SoundInfo> AllSounds { get { return _sounds; } }

    public static void PlayBackground(int sound_id, bool loop)
    {
        if (_background_id == sound_id && _background_loop == loop) return;
        _background_id = sound_id;
        _background_loop = loop;
        if (sound_id > 0)
            Log.LogInfo("SoundManager.PlayBackground, id:{0}, res:{1}, enable:{2}", sound_id, AudioBundle.GetResName(sound_id), _music_enable);
    }

    // only_one: 同一声音正在播放时不再播放
    public static SoundInfo PlayUISound(int sound_id, bool only_one = false, bool loop = false)
    {
        if (_hide_ui_sounds) return null;
        if (only_one)
        {
            var old = _sounds.Find(x => x.is_ui && x.sound_id == sound_id && x.loop);
            if (old != null) return old;
        }
        var info = Add(0, sound_id, loop);
        if (info != null) info.is_ui = true;
        return info;
    }

    public static void HideUISounds(bool hide)
    {
        _hide_ui_sounds = hide;
        if (hide)
            _sounds.RemoveAll(x => x.is_ui);
    }

    public static SoundInfo PlaySound(int owner_id, Vector3 pos, int sound_id, bool loop = false)
    {
        var info = Add(owner_id, sound_id, loop);
        if (info != null) info.pos = pos;
        return info;
    }

    public static SoundInfo PlaySound(int owner_id, Transform follow, Vector3 offset, int sound_id, bool loop = false)
    {
        var info = Add(owner_id, sound_id, loop);
        if (info != null)
        {
            info.follow = follow;
            info.offset = offset;
        }
        return info;
    }

    public static void StopSound(int owner_id, int sound_id)
    {
        foreach (var s in _sounds.ToArray())
        {
            if (s.owner_id == owner_id && s.sound_id == sound_id)
                s.Stop();
        }
    }

    public static void PlaySpeak(int sound_id)
    {
        StopSpeak();
        if (sound_id <= 0) return;
        _speak = Add(0, sound_id, false);
        if (_speak != null) _speak.is_speak = true;
    }

    public static void StopSpeak()
    {
        if (_speak != null)
        {
            _speak.Stop();
            _speak = null;
        }
    }

    public static void RemoveAllSounds()
    {
        StopAll(true);
    }

    // 听者跟随的目标, 距离超过 max_dist 的声音不播放
    public static void SetTarget(Transform target, float max_dist)
    {
        _target = target;
        _max_dist = max_dist;
    }

    public static void UpdatePos(float angle_y)
    {
        _listener_angle = angle_y;
        for (int i = _sounds.Count - 1; i >= 0; i--)
        {
            var s = _sounds[i];
            if (s.follow != null)
                s.pos = s.follow.position + s.offset;
        }
    }

    internal static void OnSoundStop(SoundInfo info)
    {
        _sounds.Remove(info);
        if (_speak == info) _speak = null;
    }

    static SoundInfo Add(int owner_id, int sound_id, bool loop)
    {
        if (!_sound_enable || _mute || sound_id <= 0)
            return null;
        var info = new SoundInfo { owner_id = owner_id, sound_id = sound_id, loop = loop, res_name = AudioBundle.GetResName(sound_id) };
        _sounds.Add(info);
        // 非循环的声音播放即结束, 只保留最近的记录
        _sounds.RemoveAll(x => !x.loop && x != info && !x.is_speak);
        return info;
    }

    static void StopAll(bool include_speak)
    {
        foreach (var s in _sounds.ToArray())
        {
            if (include_speak || !s.is_speak)
                s.Stop();
        }
    }
}
