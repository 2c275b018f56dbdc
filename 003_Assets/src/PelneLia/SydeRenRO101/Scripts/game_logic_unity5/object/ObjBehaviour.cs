/*
 * Builds and refreshes the floating head info (nick, HP bar, state, owner name) above a scene
 * object. CheckHeadInfoVisible combines the distance and logic visibility flags, creates the panel
 * entry on demand (or waits for appearance data), then calls UpdateHeadInfo to refresh nick, HP
 * bar and state in that order. UpdateHead_Nick picks a per-type nick routine, then refreshes the
 * owner line and pushes owner info down to child objects. Monsters can show their nick
 * temporarily: CheckTmpShowHeadInfo sets _monster_show_headinfo_expire, and Tick_HeadInfo
 * refreshes again and clears it once that time passes.
 */
using System.Collections.Generic;
using UnityEngine;
using entity;

/// <summary>
/// 场景对象 MonoBehaviour
/// </summary>
public partial class ObjBehaviour : MonoBehaviour
{
    #region 检查可见性
    /// <summary>
    /// 检查生物生命条是否显示
    /// </summary>
    public void CheckHeadInfoVisible()
    {
        // These early returns leave the head info's current visibility untouched; Moba and
        // Waterfun scenes skip the check entirely.
        if (!ObjUtils.HasHeadInfo(_data)) return;
        if (PluginMM.scene.model.scene_base.scene_sort_id == (int)EnumSceneSortId.SV_Moba) return;
        if (PluginMM.scene.model.scene_base.scene_sort_id == (int)EnumSceneSortId.SV_Waterfun) return;

        // Both the distance flag and the logic flag must be true for the head info to show.
        bool show = _headinfo_visible_distance && _headinfo_visible_logic;

        if (show && _headinfo == null)
        {
            // Without appearance data, if RequestAppearData returns true the method exits and
            // waits; if it returns false, _headinfo stays null and the next check returns.
            if (_data.appear != null) CreateHeadInfo();
            else if (RequestAppearData()) return; //无外观数据 那么延时加载
        }
        if (_headinfo == null) return;

        _headinfo.Visible = show;

        if (show)
        {
            UpdateHeadInfo();
        }
    }
    #endregion

    #region 头顶信息
    /// <summary>
    /// 生物生命条高度
    /// </summary>
    private float HeadInfoHeight
    {
        get
        {
            // A dead Linwei boss monster anchors at a fixed 0.5 instead of _height, which is where
            // its killer name is shown.
            if (IsDead && Data.aoi_type == (byte)EnumAoiType.Monster && ObjUtils.IsLinweiBoss(Data)) return 0.5f;

            if (Data.aoi_type == (byte)EnumAoiType.OtherWing)
            {
                // Assumes an OtherWing object always carries ItemAppearData; sky wing items also
                // use the 0.5 height.
                ItemAppearData appear = Data.appear as ItemAppearData;
                if(appear.item_type == (byte)EnumWingItemType.Sky) return 0.5f;
            }

            return _height;
        }
    }

    private void CreateHeadInfo()
    {
        // An existing entry is reused; the panel entry is keyed by aoi_id and told whether the
        // object is a player or robot.
        if (_headinfo == null)
        {
            _headinfo = PluginApp.head_info_panel.AddHeadInfo(_data.aoi_id, ObjUtils.IsPlayerOrRobot(Data.aoi_type));  //创建头顶信息
        }

        UpdateHeadInfo();
        _headinfo.SetFollow(gameObject, HeadInfoHeight);
        AddGuardNpcHeadEffect();
    }

    private void AddGuardNpcHeadEffect()
    {
        const string GUARD_NPC_HEAD_EFFECT = "npctask.u3d";
        if (Data.aoi_type != (byte)EnumAoiType.GuardNpc) return;

        // The effect is removed first, so after each call it exists only if the GuardNpc base row
        // still has is_save_visible set to True.
        if (_attachment != null) _attachment.Remove(GUARD_NPC_HEAD_EFFECT);

        if (DB.GuardNpcBaseMap[Data.base_id].is_save_visible == (byte)EnumBool.True)
        {
            AddAttachment(GUARD_NPC_HEAD_EFFECT, "head", new Vector3(0, _ori_height, 0), 1.0f, false);
        }
    }

    private void Tick_HeadInfo()
    {
        // The scene behaviour is ticked for every object type before the monster-only expiry
        // check.
        _scene_behavior.Tick_HeadInfo(this); //场景自行决定是否需要继续刷新

        if (Data.aoi_type != (byte)EnumAoiType.Monster) return;
        // An expiry of 0 means no temporary nick display is pending.
        if (_monster_show_headinfo_expire <= 0) return;
        if (TimeUtils.GetGameTimeMs() <= _monster_show_headinfo_expire) return;

        //到期
        UpdateHeadInfo();
        _monster_show_headinfo_expire = 0;
    }

    /// <summary>
    /// 头顶信息临时显示
    /// </summary>
    private void CheckTmpShowHeadInfo()
    {
        if (Data.aoi_type == (byte)EnumAoiType.Monster)
        {
            // Shows the nick for 8000 ms; e.g. at game time 120000 the expiry becomes 128000.
            _monster_show_headinfo_expire = TimeUtils.GetGameTimeMs() + 8000;
            UpdateHeadInfo();
        }
    }

    private void UpdateHeadInfo()
    {
        UpdateHead_Nick();
        UpdateHead_HpBar();
        UpdateHead_State();
    }

    /// <summary>
    /// 设置名称
    /// </summary>
    /// <param name="nick"></param>
    private void SetNick(string nick)
    {
        _headinfo.SetNick(nick);
        // Marks that a nick was set since UpdateHead_Nick last cleared the flag.
        _show_head_nick  = true;
    }

    public void UpdateHead_Nick()
    {
        // Cleared first so it stays false when there is no head info, for Effect objects, or when
        // a monster nick is hidden.
        _show_head_nick = false;
        if (_headinfo == null) return;

        byte type = _data.aoi_type;
        switch (type)
        {
            case (byte)EnumAoiType.Npc: UpdateHead_Nick_NPC(); break;
            case (byte)EnumAoiType.MainPlayer: UpdateHead_Nick_Player(); break;
            case (byte)EnumAoiType.MainWife: UpdateHead_Nick_Player(); break;
            case (byte)EnumAoiType.Pet: UpdateHead_Nick_Pet(); break;
            case (byte)EnumAoiType.MainNvshen: UpdateHead_Nick_Nvshen(); break;
            case (byte)EnumAoiType.MainSpirit: UpdateHead_Nick_Spirit(); break;
            case (byte)EnumAoiType.Beast: UpdateHead_Nick_Beast(); break;
            case (byte)EnumAoiType.Monster: UpdateHead_Nick_Monster(); break;
            // Effect objects get no nick, but the owner and child updates below still run.
            case (byte)EnumAoiType.Effect: break;
            default:
                {
                    SetNick(ObjUtils.GetHeadInfoNick(_data));
                    _headinfo.SetNickColor(IsMainRoleOrOther ? ColorDefs.HeadColorOwn : Color.white);
                } break;
        }

        UpdateHead_OwnerInfo();
        UpdateHead_ChildInfo();
    }

    
    /// <summary>
    /// 更新所属信息
    /// </summary>
    private void UpdateHead_OwnerInfo()
    {
        bool allow = _headinfo != null;
        if (!allow) return;

        byte type = Data.aoi_type;
        // Only pets, beasts, the main nvshen and the main spirit show an owner line.
        allow = type == (byte)EnumAoiType.Pet || type == (byte)EnumAoiType.Beast ||
                type == (byte)EnumAoiType.MainNvshen || type == (byte)EnumAoiType.MainSpirit;
        if (!allow) return;

        if (_master == null || _master.Data.appear == null) return;

        bool show_master_nick = NeedShowMasterNick();
        if (!show_master_nick) return;

        FighterAppearData appear_data = _master.Data.appear as FighterAppearData;
        _headinfo.SetOwner(appear_data.nick);

        // Colour priority: the master being an enemy gives red, then this object being the main
        // role's own gives the own colour, then being a team member gives green, otherwise white.
        UnityEngine.Color color = Color.white;
        if (ObjUtils.IsMainRoleEnemy(_master)) color = Color.red;
        else if (IsMainRoleOrOther) color = ColorDefs.HeadColorOwn;
        else if (ObjUtils.IsMainRoleTeamMember(this)) color = Color.green;

        _headinfo.SetOwnerColor(color);
    }
    #endregion

    #region 子对象

    /// <summary>
    /// 更新信息
    /// </summary>
    private void UpdateHead_ChildInfo()
    {
        if (_childs_aoi_ids == null) return;
        foreach (uint aoi_id in _childs_aoi_ids)
        {
            ObjBehaviour obj = PluginMM.obj.GetObject((int)aoi_id);
            if (obj != null)
            {
                // Non-player children are always shown; player or robot children follow their own
                // IsAppearVisible.
                bool show = ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type) == false? true: obj.IsAppearVisible;
                obj.HeadInfoVisibleLogic = show;
                if (show)
                {
                    if (obj.Data.appear != null)
                    {
                        obj.UpdateHead_OwnerInfo();
                    }
                    else
                    {
                        // 没具体外观数据我们需要请求数据然后拥有者在直接显示
                        obj.HeadInfoVisibleLogic = false;
                    } 
                }
            }
        }
    }
    #endregion

    #region 类型头顶信息

    /// <summary>
    /// 怪物头顶信息
    /// </summary>
    private void UpdateHead_Nick_Monster()
    {
        // When the scene turns monster nicks off, this returns without hiding, leaving any nick
        // already set in place.
        if (PluginMM.scene.ShowMonsterNick == false) return;

        entity.MonsterBase MonsterBase = DB.MonsterBaseMap[Data.base_id];

        // A dead Linwei boss with a recorded killer shows the killer's name in red, anchored at
        // the fixed dead height.
        if (IsDead && Data.appear != null && ObjUtils.IsLinweiBoss(Data))
        {
            MonsterAppearData appear = Data.appear as MonsterAppearData; //怪物的的外观数据
            if (appear != null && string.IsNullOrEmpty(appear.killer_name) == false)
            {
                _headinfo.SetFollow(gameObject, HeadInfoHeight);
                _headinfo.SetNickColor(Color.red);
                SetNick(Lang.GetString("", appear.killer_name));
                return;
            }
        }

        // The nick is shown for titled or nvsheng monsters, guild homes and Moba towers or homes;
        // others show it only during the temporary window.
        bool show_nick = MonsterBase.show_title == (byte)EnumBool.True || MonsterBase.is_nvsheng == 1;
        if (!show_nick) show_nick = ObjUtils.IsGuildHome(_data) || ObjUtils.IsMobaTowerOrHome(Data);

        if (show_nick || TimeUtils.GetGameTimeMs() <= _monster_show_headinfo_expire) //隐藏名称外部可以通过判定来显示
        {
            SetNick(ObjUtils.GetHeadInfoNick(_data));
            bool enemy = ObjUtils.IsMainRoleEnemy(this);
            _headinfo.SetNickColor(enemy ? Color.red : Color.green);
        }
        else
        {
            _headinfo.HideNick();
        }
    }

    /// <summary>
    /// 填充头顶信息NPC数据
    /// </summary>
    private void UpdateHead_Nick_NPC()
    {
        SetNick(ObjUtils.GetHeadInfoNick(_data));
        // The task state and title text for NPCs come from the scene behaviour.
        _headinfo.SetTaskState(_scene_behavior.GetNpcHeadState(this));
        _scene_behavior.SetNpcTextTitle(this);
        _headinfo.SetNickColor(Color.white);  
    }
    #endregion
}
