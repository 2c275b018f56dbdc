/*
 * Manages per-scene behaviour objects, nickname prefixes, a leave panel that can pause the game, a
 * temporary scene light, and resource-use reporting for this partial SceneControl class.
 * Behaviours are registered per scene sort id and looked up with a fallback to a default one. When
 * the current behaviour is left, the prefixes are cleared and listeners receive the old behaviour.
 * The scene light is either removed at once or faded out by a coroutine, and showing it again
 * first cancels any running fade.
 */
using entity;
using System;
using UnityEngine;
using resource;

internal partial class SceneControl : Control
{
    public event Action NickPrefixsChangeEvent;
    public event Action<ISceneBehavior> LeaveBehvaiourEvent;

    public ISceneBehavior CurrentBehavior
    {
        // With no active behaviour, the default one is returned, which may itself be null.
        get { return _cur_behavior != null ? _cur_behavior : _def_behavior; }
    }

    public void RegisterBehavior(int scene_sort_id, ISceneBehavior behavior)
    {
        _behaviors.Add(scene_sort_id, behavior);
    }

    public void SetDefaultBehavior(ISceneBehavior behavior)
    {
        _def_behavior = behavior;
    }

    public ISceneBehavior GetBehaviour(int scene_sort_id)
    {
        ISceneBehavior behavior = null;

        if (_behaviors.TryGetValue(scene_sort_id, out behavior))
            return behavior;

        return _def_behavior;
    }

    public string[] RoleNickPrefixs
    {
        get { return _role_nick_prefixs; }
        set
        {
            // The check compares array references, so assigning a new array with the same contents
            // still raises the event.
            if (_role_nick_prefixs == value)
                return;

            _role_nick_prefixs = value;

            if (NickPrefixsChangeEvent != null)
                NickPrefixsChangeEvent();
        }
    }

    public string[] MonsterNickPrefixs
    {
        get { return _monster_nick_prefixs; }
        set
        {
            if (_monster_nick_prefixs == value)
                return;

            _monster_nick_prefixs = value;

            if (NickPrefixsChangeEvent != null)
                NickPrefixsChangeEvent();
        }
    }

    /// <summary>
    /// 是否为主城场景或新手场景
    /// </summary>
    public bool IsMainCityOrNewCommer
    {
        get
        {
            SceneBase sbase = model.scene_base;
            // A missing scene base counts as false rather than throwing.
            return null != sbase && sbase.scene_sort_id == 1;
        }
    }

    public bool IsMainCityOrNewCommer2(SceneBase sbase)
    {
        return sbase.scene_sort_id == 1;
    }

    public void ShowLeaveBehaviour(string title = null, string desc = null)
    {
        if (title == null)
            title = model.scene_base.title;

        if (desc == null)
            desc = model.scene_base.intro;

        if (_leave_panel == null)
        {
            _leave_panel = new BehaviourLeavePanel();
        }

        _leave_panel.Show(title, desc, _goal_info);

        // Only local AI play pauses. Setting timeScale to 0 stops Time.time, and EndPause sets it
        // back to 1 when the panel raises its hide event.
        if (!IsLocalAI)
            return;

        Time.timeScale = 0;

        _leave_panel.OnHideEvent += EndPause;
    }

    private void EndPause()
    {
        if (_pause_panel != null)
        {
            _pause_panel.Hide();
        }

        Time.timeScale = 1;
    }

    private void _LeaveBehaviour(ISceneBehavior new_behaviour)
    {
        if (_cur_behavior == null)
            return;

        _cur_behavior.LeaveScene();

        // Re-entering the same behaviour only calls LeaveScene; the behaviour and prefixes are
        // kept.
        if (new_behaviour == _cur_behavior)
            return;

        ISceneBehavior old_behaviour = _cur_behavior;

        _cur_behavior.LeaveBehavior();

        _cur_behavior = null;

        Log.LogInfo("SceneControl 场景行为修改");

        // The fields are set directly, so NickPrefixsChangeEvent is not raised here.
        _role_nick_prefixs = null;
        _monster_nick_prefixs = null;

        if (LeaveBehvaiourEvent == null)
            return;

        LeaveBehvaiourEvent(old_behaviour);
    }

    public void SetGoalInfo(WanfaGoalInfo goal)
    {
        _goal_info = goal;
    }

    public void ShowSceneLight()
    {
        // Destroys any earlier light and stops its fade task before a new light is created.
        HideSceneLight();

        Transform camera_trm = PluginMM.camera.GetCameraTransform();

        _light_obj = CustomRoom.CreateDefaultLight(SceneControlRes.Text3, null);

        // Turns the light about the world up axis by the negated camera yaw.
        _light_obj.transform.Rotate(Vector3.up, -camera_trm.eulerAngles.y, Space.World);

        _light_obj.gameObject.SetActive(true);
        _light_obj.enabled = true;
    }

    public void HideSceneLight(float duration)
    {
        if (_light_obj == null)
            return;

        if (_light_task == null)
        {
            _light_task = new Task(true);
        }

        _light_task.Start(_HideSceneLight(duration));
    }

    // 灯光在 duration 秒内渐暗, 然后销毁
    private System.Collections.IEnumerator _HideSceneLight(float duration)
    {
        float time_start = Time.time;
        float intensity = _light_obj.intensity;
        while (_light_obj != null && Time.time - time_start < duration)
        {
            // Intensity falls linearly. With a starting intensity of 2 and a duration of 4, it is
            // 1.5 after one second. With a duration of 0 the loop is skipped and the light is
            // destroyed at once.
            _light_obj.intensity = intensity * (1f - (Time.time - time_start) / duration);
            yield return null;
        }

        // The light may already be gone if HideSceneLight() destroyed it during the fade.
        if (_light_obj != null)
        {
            UnityEngine.Object.Destroy(_light_obj.gameObject);
            _light_obj = null;
        }
    }

    private void HideSceneLight()
    {
        if (_light_obj != null)
        {
            UnityEngine.Object.Destroy(_light_obj.gameObject);
            _light_obj = null;
        }

        if (_light_task != null)
        {
            _light_task.Stop();
            _light_task = null;
        }
    }

    public void CollectResUse(ResUseMap map)
    {
        // Each loaded pack reports under its own entry in the map.
        if (_preload_scene_pack != null)
        {
            ResUseInfo suse = map.GetOrCreate(SceneControlRes.Text1);
            _preload_scene_pack.CollectResUse(suse);
        }

        if (_load_pack != null)
        {
            ResUseInfo suse = map.GetOrCreate(SceneControlRes.Text2);
            _load_pack.CollectResUse(suse);
        }
    }
}
