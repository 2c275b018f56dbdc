using UnityEngine;

// 一个正在播放的声音: 所属对象, 声音id, 位置, 是否循环
public class SoundInfo
{
    public int owner_id;
    public int sound_id;
    public string res_name;
    public bool loop;
    public bool is_ui;
    public bool is_speak;
    public Vector3 pos;
    public Transform follow;
    public Vector3 offset;
    public bool is_playing = true;

    public void SetPos(Vector3 p)
    {
        pos = p;
        follow = null;
    }

    public void Stop()
    {
        if (!is_playing) return;
        is_playing = false;
        SoundManager.OnSoundStop(this);
    }

    public override string ToString()
    {
        return string.Format("SoundInfo(owner:{0}, id:{1}, loop:{2})", owner_id, sound_id, loop);
    }
}
