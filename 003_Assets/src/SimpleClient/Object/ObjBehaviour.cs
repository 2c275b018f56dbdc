/*
 * Applies a scene object's appearance data once it arrives and whenever it changes.
 * OnLoadAppearData is the main entry: it sets dragon-train temporary skills for the main role,
 * starts a drop for some item types, replays fighter buffers and refreshes the dragon flag,
 * visibility, head info and attachments. UpdateBodySize derives model height from the base height,
 * the appearance scale and the buff multiplier, then pushes that scale to the model, head info and
 * shadow. Three visibility flags each re-run CheckAppearVisible when they change, and the final
 * result is read back from the model.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using obj;
using entity;

public partial class ObjBehaviour : MonoBehaviour {
    /// <summary>
    /// Acts only for the main role with role appearance data in scenes whose sort id is 47 or 48; a
    /// zero dragon_train_id logs an error and leaves the temporary skills unchanged.
    /// </summary>
    public void CheckDragonTrainSkill() {
        ObjAppearData appear_data = _data.appear;
        if (!IsMainRole || appear_data == null)
            return;
        int scene_sort_id = PluginMM.scene.model.scene_base.scene_sort_id;
        if (scene_sort_id != 48 && scene_sort_id != 47)
            return;
        RoleAppearData role_appe_data = appear_data as RoleAppearData;
        if (role_appe_data == null)
            return;
        byte id_m = role_appe_data.dragon_train_id;
        if (id_m == 0) {
            Log.LogError("CheckDragonTrainSkill dragon_train_id is 0");
            return;
        }
        List<int> tempskilllist = new List<int>();
        foreach (var item in DB.DragonTrainMap[id_m].skill_ids) {
            // Each stored id goes through ToString and ConvertUtils.ToInt, so SetTmpSkill always
            // receives a list of ints.
            tempskilllist.Add(ConvertUtils.ToInt(item.ToString()));
        }
        SetTmpSkill(tempskilllist);
    }

    public void OnLoadAppearData() {
        ObjAppearData appear_data = _data.appear;

        if(_data.appear == null) {
            Log.LogError("OnLoadAppearData appear is null " + _data.aoi_id);
            return;
        }

        // Runs before the type checks, so it is attempted for every object type, including items.
        CheckDragonTrainSkill();

        ItemAppearData item_appear_data = appear_data as ItemAppearData;
        // Items of type 1 or 3 start their drop and return here, skipping buffers, the dragon
        // flag, visibility, head info and attachment updates.
        if (item_appear_data != null && (item_appear_data.item_type == 1 || item_appear_data.item_type == 3)) {
            StartDropItem();
            return;
        }

        FighterAppearData fighter_appear_data = appear_data as FighterAppearData;
        if (fighter_appear_data != null && fighter_appear_data.buffers != null) {
            foreach(var pair in fighter_appear_data.buffers) {
                // Each buffer's server time is converted to game milliseconds before it is added.
                RecvAddBuffer(pair.Key, TimeUtils.ServerTime2GameTimeMs(pair.Value), 0, true);
            }
        }

        CheckIsDragon();
        appear_data.SetTmpAppear(null);
        CheckAppearVisible();
        CheckHeadInfoVisible();
        UpdateAttachment();
    }

    public bool IsBodyLoaded() {
        return _appear != null && _appear.IsPartLoaded(ObjDefine.PART_BODY);
    }

    public void OnChangeAppearData() {
		Notice(ObjNotice.ChangeAppear);
        CheckIsDragon();
        UpdateBodySize();
        UpdateAttachment();
        UpdateHead_Nick();
        UpdateHead_HpBar();
    }

    void CheckIsDragon() {
        // Reset first so that non-role data, or a role whose dragon_star_id drops to zero or
        // below, clears the flag.
        _is_dragon_appear = false;
        ObjAppearData appear_data = _data.appear;
        RoleAppearData role_appear_data = appear_data as RoleAppearData;
        if (role_appear_data == null || role_appear_data.dragon_star_id <= 0) {
            return;
        }
        _is_dragon_appear = true;
    }

    public void On3DAppearLoaded() {
        UpdateBodySize();

        if(IsMainRole)
         _appear.SetAnimCullingType(AnimationCullingType.AlwaysAnimate);
    }

    public void OnLoadWanfaData() {
        UpdateHead_Nick();
        UpdateHead_HpBar();
        entity.WanfaAoiObjData wanfa = Data.wanfa_data;
        if (wanfa == null)
            return;
        int now = TimeUtils.GetServerTimeSec();
        // Gathering takes priority over digging; the remaining seconds are passed on, e.g. end
        // 1005 and now 1000 play for 5.
        if (wanfa.caiji_end_time > now) {
            PlayCaijiAnim(wanfa.caiji_end_time - now);
        } else if (wanfa.wabao_end_time > now) {
            PlayCaijiAnim(wanfa.wabao_end_time - now);
        }
    }
    //更新_appear中的普通缩放
    //不知道为什么应用animator的scale来缩放会出现不同步的现象
    void UpdateBodySize() {
        ObjAppearData appear_data = _data.appear;
        if(appear_data == null)
            return;

        float scale = 1.0f;
        // While shapeshifted the appearance scale stays 1, so only the buff multiplier affects
        // size.
        if(!BufferAttrib.InBianshen) {
            scale = ObjUtils.GetAppearModelTimes(_data);
        }

        float old_height = _height;
        _ori_height = ObjUtils.GetModelBaseHeight(_data, _appear);
        // For example, base height 2, scale 1.5 and buff multiplier 1.2 give 3.6; attachments and
        // effects are re-added only when this value changes.
        _height = _ori_height * scale * _buff_model_times;
        if(_height != old_height) {
            ReAddBufferAttachment();
            ReAddProtectEffect();
            AddGuardNpcHeadEffect();
        }

        if (_headinfo != null)
            _headinfo.SetHeight(HeadInfoHeight);

        if(_appear != null) {
            // Fixed and dynamic scale are set separately, so the model receives both the
            // appearance scale and the buff multiplier.
            _appear.FixedModelTimes = scale;
            _appear.DynamicModelTimes = _buff_model_times;
        }

        if(_attachment != null) {
            obj.Attachment at = _attachment.GetAttachment("shadow");
            if(at != null) {
                at.Scale = GetShadowScale();
            }
        }
    }

    public float body_size {
        get {
            // Unlike _height, this does not check the shapeshift state, e.g. base 0.3, buff 1 and
            // appearance times 2 give 0.6.
            return ori_body_size * _buff_model_times * ObjUtils.GetAppearModelTimes(_data);
        }
    }

    float ori_body_size {
        get {
            // Zero marks "not yet looked up", so a table body_size of 0, or a lookup that throws
            // and only logs, is retried on every read and returns 0.
            if(_ori_body_size == 0) {
                try {
                    if(((int)Data.aoi_type) == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER) {
                        entity.MonsterBase mb = DB.MonsterBaseMap[Data.base_id];
                        _ori_body_size = mb.body_size;
                    } else if(((int)Data.aoi_type) == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_BEAST) {
                        entity.BeastBase bb = DB.BeastBaseMap[Data.base_id];
                        _ori_body_size = bb.body_size;
                    } else {
                        // Objects that are neither monsters nor beasts default to 0.3.
                        _ori_body_size = 0.3f;
                    }
                } catch(Exception ex) {
                    Log.LogError(ex.Message);
                }
            }
            return _ori_body_size;
        }
    }

    // 资源加载完成后，拿到自定义动作信息，返回播放时间
    float GetCustomAnimLength(string post_fix) {
        AnimTimeInfo anim_info = ObjAnimUtils.GetRoleCustomAnimInfo(_data.appear as RoleAppearData, post_fix);
        if(anim_info == null) return 0.0f;
        return anim_info.length;
    }

    bool RequestAppearData() {
        // A non-positive aoi_id never sends a request.
        if(_data.aoi_id <= 0) {
            return false;
        }

        return PluginMM.obj.RequestAppearData(this);
    }

    // 对应外部设置，如不显示其他玩家
    public bool AppearVisibleSetting {
        get { return _appear_visible_setting; }
        set {
            // Same-value assignments return early, so visibility is only recomputed on a real
            // change.
            if(_appear_visible_setting == value) {
                return;
            }
            _appear_visible_setting = value;
            CheckAppearVisible();
            UpdateHead_Nick();
        }
    }

    // 是否是超过距离限制
    public bool AppearVisibleDistance {
        get { return _appear_visible_distance; }
        set {
            if(_appear_visible_distance == value) { return; }
            _appear_visible_distance = value;
            CheckAppearVisible();
            UpdateHead_Nick();
        }
    }

    // 业务逻辑要求显示
    public bool AppearVisibleLogic {
        get { return _appear_visible_logic; }
        set {
            if(_appear_visible_logic == value) {
                return;
            }
            // Unlike the other two flags, this one does not refresh the nickname.
            _appear_visible_logic = value;
            CheckAppearVisible();
        }
    }

    // 最终显示结果
    public bool IsAppearVisible {
        // Reads false until a model exists.
        get { return _appear != null && _appear.Visible; }
    }

    void _ShowTempAppear(bool bShow) {
        // A show request is turned into a hide when the data has no temporary appearance; showing
        // creates the object only if none exists yet.
        if(bShow && !ObjUtils.HasTempAppear(_data)) {
            bShow = false;
        }
        if(bShow == false) {
            if(_tmp_go) {
                obj.ObjAppear.ClearTempAppear(_tmp_go);
                _tmp_go = null;
            }
        } else {
            if(_tmp_go == null) {
                _tmp_go = obj.ObjAppear.AddTempAppear(this.gameObject, 1.0f);
            }
        }
    }
}
