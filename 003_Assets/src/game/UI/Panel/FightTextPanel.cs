/*
 * Floating combat text (damage numbers, misses, buff icons, time bonuses, combo hints) is placed
 * over units' heads on a UI panel. Each public Show method checks the config switch, fills the
 * shared static builder, and calls PlayText. PlayText gets a FightText from AddFightText, which
 * reuses a pooled object or clones a seed child of the panel. Finished texts come back through
 * DestroyFightText into a static cache keyed by animation type. Because the builder and cache are
 * static, calls must run in the order Reset, set fields, PlayText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

class FightTextPanel : mygui2.MyPanel2
{
    // shown once, on the first scene entry (MainUIControl.ShowInitPanels): it stays when a scene is left
    public FightTextPanel()
    {
        _hide_when_leave_scene = false;
    }

    public bool DebugMode {
        get { return _debug_mode; }
        // Changing the mode throws away the whole pool. CheckInitCache then rebuilds it on next
        // use, with its last flag taken from the new mode.
        set {
            if (_debug_mode == value)
                return;
            _debug_mode = value;
            if (_cache != null)
            {
                _cache.Destroy();
                _cache = null;
            }
        }
    }

    static readonly Vector3 pos_offset = new Vector3(0f, 0f, 0f);
    static GameObjectCache _cache;

    /// <summary>
    /// The object is not destroyed. It goes back into the pool under its animation type, so a later
    /// AddFightText for that type can reuse it.
    /// </summary>
    public void DestroyFightText(FightText ft)
    {
        CheckInitCache();
        var go = ft.gameObject;
        _cache.Add(ft.anim_type, go);
    }

    #region Init
    void CheckInitCache()
    {
        if (_cache != null)
            return;
        _cache = new GameObjectCache("FightText", 20, 0, 40, 0, true, !_debug_mode);
    }

    RectTransform _root_rt = null;
    /// <summary>
    /// Every child of the panel root is a template keyed by its name, and it is hidden so it never
    /// shows itself. Two children with the same name would make Dictionary.Add throw.
    /// </summary>
    protected override void OnInit()
    {
        _root_rt = gameObject.transform as RectTransform;
        _seeds = new Dictionary<string, GameObject>();
        for (int i = 0; i < _root_rt.childCount; i++)
        {
            var seed = _root_rt.GetChild(i).gameObject;
            _seeds.Add(seed.name, seed);
            seed.SetActive(false);
        }
        _world_camera = CameraUtils.main;
        _ui_camera = mygui2.UIChain.RootCamera;
    }

    protected override void OnTerm()
    {
        _root_rt = null;
        _seeds = null;
        _world_camera = null;
        _ui_camera = null;
    }
    #endregion

    Dictionary<string, GameObject> _seeds;
    Camera _world_camera;
    Camera _ui_camera;
    bool _debug_mode;

    /// <summary>
    /// The head position goes through the world camera to screen space, then through the UI camera
    /// into the root rect's local space. The result is raised 50 units, so a head at local (10,
    /// 200) gives (10, 250). It returns false, with pos undefined for use, when the screen point
    /// cannot be mapped into the rect.
    /// </summary>
    public bool CalculateLocalPos(ObjBehaviour obj, out Vector2 pos)
    {
        pos = Vector2.zero;
        if (obj == null)
            return false;
        var obj_pos = obj.HeadPos + pos_offset;
        pos = _world_camera.WorldToScreenPoint(obj_pos);
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_root_rt, pos, _ui_camera, out pos))
            return false;
        pos.y += 50;
        return true;
    }

    void UpdatePos()
    {
        foreach (var ft in FightText.all_list)
            ft.UpdatePos();
    }

    /// <summary>
    /// It returns null if the panel is hidden, the target cannot be placed, or the type has neither
    /// a pooled object nor a seed. Passing a null obj skips placement, so the object keeps its
    /// current anchored position.
    /// </summary>
    FightText AddFightText(ObjBehaviour obj, string anim_type)
    {
        Vector2 pos;
        GameObject seed;
        RectTransform rt;
        FightText ft;

        if (!Visible)
            return null;
        pos = Vector2.zero;
        if (obj != null && !CalculateLocalPos(obj, out pos))
            return null;
        CheckInitCache();
        seed = _cache.Get(anim_type);
        if (seed == null)
        {
            if (!_seeds.TryGetValue(anim_type, out seed))
            {
                Log.LogError("unknown fight text type:{0}", anim_type);
                return null;
            }
            // Instantiate names the clone "<seed>(Clone)", and ClearFightText relies on that name.
            seed = Object.Instantiate(seed) as GameObject;
        }
        rt = seed.transform as RectTransform;
        rt.SetParent(_root_rt, false);
        if (obj != null)
            rt.anchoredPosition = pos;
        ft = GameObjectUtils.GetOrCreateComponent<FightText>(seed);
        ft.anim_type = anim_type;
        ft.panel = this;
        ft.obj = obj;
        return ft;
    }

    /// <summary>
    /// The index only advances past non-matching children. After a match it stays put, because
    /// DestroyFightText is expected to take that child away from the root.
    /// </summary>
    void ClearFightText(string anim_type)
    {
        string go_name = anim_type + "(Clone)";
        int i = 0;
        while (i < _root_rt.childCount)
        {
            var child = _root_rt.GetChild(i);
            if (child.name != go_name)
            {
                i++;
                continue;
            }
            var ft = child.GetComponent<FightText>();
            DestroyFightText(ft);
        }
    }

    void PlayText(ObjBehaviour obj, string anim_type)
    {
        var ft = AddFightText(obj, anim_type);
        if (ft == null)
            return;
        int aoi_id;
        // Texts with no target, such as the combo hint, play with id 0.
        if (obj != null)
            aoi_id = obj.Data.aoi_id;
        else
            aoi_id = 0;
        ft.SetSpriteList(builder.Build());
        ft.PlayOnce(aoi_id, 0);
        return;
    }

    static FightTextBuilder builder = new FightTextBuilder("FightText");

    /// <summary>
    /// This resets the shared builder, so any fields set earlier are lost. Only the title is used.
    /// </summary>
    void ShowText(ObjBehaviour obj, string anim_type, string text)
    {
        builder.Reset();
        builder.title1 = text;
        PlayText(obj, anim_type);
    }

    #region 公共方法
    public void ShowBeAttack(ObjBehaviour obj, int attacker_aoi_type, int value, int result_type)
    {
        bool is_mine;
        string anim_type;
        string num_type;
        if (!BaseApp.config.show_fight_text)
            return;
        is_mine = obj.IsMainRoleOrPet;
        // Result types 0 and 3 show a signed number (BeAttack or BeDodge). Type 1 shows a miss,
        // type 2 shows an unsigned number, and type 4 shows the cure animation with no number. Any
        // other value shows nothing.
        if (result_type == 0 || result_type == 3)
        {
            anim_type = GetAnimType(result_type);
            num_type = GetNumberType(is_mine, attacker_aoi_type, value);
            builder.Reset();
            builder.num_type = num_type;
            builder.num = value;
            builder.has_plus = true;
            PlayText(obj, anim_type);
        }
        else if (result_type == 1)
        {
            //isMiss，显示miss
            ShowMissAtTarget(obj);
        }
        else if (result_type == 2)
        {
            anim_type = "BeAttackEnemy";
            num_type = GetNumberType(is_mine, attacker_aoi_type, value);
            builder.Reset();
            builder.num_type = num_type;
            builder.num = value;
            builder.has_plus = false;
            PlayText(obj, anim_type);
        }
        else if (result_type == 4)
        {
            anim_type = "BeAttackCureEnemy";
            builder.Reset();
            PlayText(obj, anim_type);
        }
    }

    public void ShowAddTime(ObjBehaviour obj, int add_ms)
    {
        string anim;
        int seconds;
        string num_type;
        if (!BaseApp.config.show_fight_text)
            return;
        anim = "AddFightTime";
        num_type = "Time";
        // The milliseconds are rounded up to whole seconds, so 1500 ms gives 2 and 1 ms gives 1.
        seconds = Mathf.CeilToInt(add_ms / 1000f);
        builder.Reset();
        builder.num_type = num_type;
        builder.num = seconds;
        builder.has_plus = true;
        builder.tail = "s";
        PlayText(obj, anim);
    }

    public void ShowMiss(ObjBehaviour target, ObjBehaviour attacker)
    {
        if (!BaseApp.config.show_fight_text)
            return;
        ShowMissAtTarget(target);
        if (attacker == null)
            return;
        ShowMissAtAttacker(attacker);
    }

    void ShowMissAtTarget(ObjBehaviour obj)
    {
        ShowText(obj, "BeAttack", "Fight_Miss");
    }

    void ShowMissAtAttacker(ObjBehaviour obj)
    {
    }

    public void ShowUpText(ObjBehaviour obj, string txt_id)
    {
        if (!BaseApp.config.show_fight_text)
            return;
        ShowText(obj, "BeAttack", txt_id);
    }

    public void ShowLianJi(int num)
    {
        if (!BaseApp.config.show_fight_text)
            return;
        string anim_type = "AttackComboHint3";
        builder.Reset();
        builder.num_type = "AttackComboHint2";
        builder.num = num;
        // Existing combo hints are cleared first, so only the newest count stays on screen.
        ClearFightText(anim_type);
        // The target is null, so the hint is not tied to any unit's head.
        PlayText(null, anim_type);
    }

    public void ShowBuff(ObjBehaviour obj, entity.BufferBase bbase)
    {
        if (!BaseApp.config.show_fight_text)
            return;
        if (bbase.fight_text_id == 0)
            return;
        string id = GetBuffSpriteId(bbase);
        ShowBufferSprite(obj, id, bbase.id);
    }

    public void ShowBufferSprite(ObjBehaviour obj, string sprite_id, int buffer_id = 0)
    {
        string anim_type;
        if (!BaseApp.config.show_fight_text)
            return;
        if (string.IsNullOrEmpty(sprite_id))
            return;
        // A missing sprite is logged with the buffer id to help trace the config, and nothing is
        // shown.
        if (!mygui2.UIResPool.instance.HasSprite("FightText", sprite_id))
        {
            Log.LogError("sprite_id:{0} {1} not cfg in atlas FightText", sprite_id, buffer_id);
            return;
        }
        anim_type = "AttackComboHint";
        builder.Reset();
        builder.title1 = sprite_id;
        PlayText(obj, anim_type);
    }

    static string GetBuffSpriteId(object bbase)
    {
        var item = (entity.BufferBase)bbase;
        // For example, a fight_text_id of 7 gives the sprite name "Buff7".
        string spriteId = "Buff" + item.fight_text_id;
        return spriteId;
    }

    #endregion

    /// <summary>
    /// A positive value is a heal ("AttackCure"). Otherwise damage to the main role or its pet is
    /// "AttackMine". Damage to others is "AttackAtOther" when a player or robot dealt it, else
    /// "AttackMineEnemy". For example, -120 on an enemy from a player gives "AttackAtOther".
    /// </summary>
    static string GetNumberType(bool is_mine, int attacker_aoi_type, int value)
    {
        string num_type;
        if (value > 0)
        {
            num_type = "AttackCure";
        }
        else
        {
            if (is_mine)
            {
                num_type = "AttackMine";
            }
            else
            {
                num_type = (!ObjUtils.IsPlayerOrRobot(attacker_aoi_type) ? "AttackMineEnemy" : "AttackAtOther");
            }
        }
        return num_type;
    }

    /// <summary>
    /// Only result type 3 maps to the dodge animation. Every other value falls back to "BeAttack".
    /// </summary>
    static string GetAnimType(int result_type)
    {
        string anim;
        if (result_type == 3)
        {
            anim = "BeDodge";
        }
        else
        {
            anim = "BeAttack";
        }
        return anim;
    }
}
