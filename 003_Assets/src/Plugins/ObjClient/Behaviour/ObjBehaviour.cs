/*
 * Keeps a scene object's follower companions and attached effects in step with its appearance
 * data. The two follow methods act only in scene sort 1, for players or robots whose appear data
 * is RoleAppearData. There they spawn a local spirit or nvshen near the owner when an id appears,
 * remove it when the id becomes zero, and otherwise rebase and refresh the existing follower.
 * Named effects are added and removed through the shared _attachment holder, and once that holder
 * is cleared, add and remove calls do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ObjBehaviour : MonoBehaviour
{
    public void UpdateFollowSpirit()
    {
        if (PluginMM.scene.model.scene_base.scene_sort_id != 1)
        {
            return;
        }

        if (!ObjUtils.IsPlayerOrRobot(Data.aoi_type))
        {
            return;
        }

        if (Data.appear == null)
        {
            return;
        }

        var app = Data.appear as RoleAppearData;
        if (app == null)
        {
            return;
        }

        // With no follower yet, only a positive spirit_id creates one; zero or a negative id
        // leaves nothing to do.
        if (_follow_spirit == null)
        {
            // create
            if (app.spirit_id <= 0)
            {
                return;
            }

            // A random point around the owner's x/z position is widened to a Vector3 and used as
            // the spawn point, with this object passed as owner.
            Vector2 offset = PluginMM.scene.GetRandomPos(Data.pos.x, Data.pos.z, 3, 2);

            PluginMM.obj.model.AddLocalSpirit(app.spirit_id, VectorUtils.VECTOR3(offset), this);
        }
        else
        {
            // update
            if (app.spirit_id == 0)
            {
                // Only an id of exactly zero removes the follower; a negative id falls through and
                // rebases the follower to that id.
                RemoveSpirit();
                return;
            }

            SpititAppearData temp = _follow_spirit.Data.appear as SpititAppearData;
            // The new id is written to both the object data and its appear data, so both agree
            // before the appearance is rebuilt.
            if (app.spirit_id != _follow_spirit.Data.base_id)
            {
                _follow_spirit.Data.base_id = app.spirit_id;
                temp.SetBaseId(app.spirit_id);
            }

            // The refresh runs on every call, even when nothing changed.
            _follow_spirit.OnChangeAppearData();
        }
    }

    public void UpdateFollowNvShen()
    {
        if (PluginMM.scene.model.scene_base.scene_sort_id != 1)
        {
            return;
        }

        if (!ObjUtils.IsPlayerOrRobot(Data.aoi_type))
        {
            return;
        }

        if (Data.appear == null)
        {
            return;
        }

        var app = Data.appear as RoleAppearData;
        if (app == null)
        {
            return;
        }

        if (FollowNvShen == null)
        {
            if (app.nvshen_id <= 0)
            {
                return;
            }

            Vector2 offset = PluginMM.scene.GetRandomPos(Data.pos.x, Data.pos.z, 3, 2);

            PluginMM.obj.model.AddLocalNvshen(app.nvshen_id, app.nvshen_level, VectorUtils.VECTOR3(offset), this, app.nvshen_horse_id);
        }
        else
        {
            if (app.nvshen_id == 0)
            {
                RemoveNvshen();
                return;
            }

            NvshenAppearData temp = FollowNvShen.Data.appear as NvshenAppearData;
            // The horse id is copied on every update, while base id and level are written only
            // when they differ.
            temp.horse_id = app.nvshen_horse_id;

            if (app.nvshen_id != FollowNvShen.Data.base_id)
            {
                FollowNvShen.Data.base_id = app.nvshen_id;
                temp.SetBaseId(app.nvshen_id);
            }

            if (temp.nvshen_level != app.nvshen_level)
            {
                temp.nvshen_level = app.nvshen_level;
            }

            FollowNvShen.OnChangeAppearData();
        }
    }

    /// <summary>
    /// Gives true only when the body part, its GameObject and a legacy Animation component all
    /// exist and that clip is playing; any missing link gives false.
    /// </summary>
    public bool IsBodyPlayAnim(string name)
    {
        // 新的动画实现
        if (_appear != null)
        {
            ObjPart part = _appear.GetPart(ObjDefine.PART_BODY);
            if (part != null)
            {
                GameObject go = part.GetAppear();
                if (go != null)
                {
                    var anim = go.GetComponent<Animation>();
                    if (anim != null)
                    {
                        return anim.IsPlaying(name);
                    }
                }
            }
        }

        return false;
    }

    public void HidePartical(bool need_hide, string nick = null, string shenbing_title = null)
    {
        // Repeating the current state is a no-op, so the tip and the appearance notice fire only
        // on a real change; with no appear data the cached flag also stays unchanged.
        if (need_hide == _hiden_partical)
        {
            return;
        }

        if (Data.appear == null)
        {
            return;
        }

        Data.appear.hide_partical = need_hide;
        _hiden_partical = need_hide;

        // The tip appears only for the main role when hiding, and only if a nick is given.
        if (IsMainRole && need_hide && !string.IsNullOrEmpty(nick))
        {
            BaseMM.notice.ShowTip(Lang.GetString(LangConst.FULL_PAERTICAL, nick, shenbing_title));
        }

        Notice(ObjNotice.ChangeAppear);
    }

    public void AddMobaTowerProtectEffect(bool b)
    {
        if (!b)
        {
            RemoveAttachment(ObjConst.ATTACHMENT_PROTECT);
            return;
        }

        AddAttachment(ObjConst.ATTACHMENT_PROTECT, "prefab_effect_ui.sunzong_02", Vector3.zero, 1f);
    }

    private void AddAttachment(string name, string config, Vector3 pos, float scale, bool is_static = false)
    {
        // The config is resolved to a bundle resource name first, so the trace and the holder both
        // see the resolved name.
        config = resource.PrefabBundle.GetResName(config);
        Trace("AddAttachment:{0}:{1}", name, config);
        if (_attachment == null)
        {
            return;
        }
        _attachment.Add(name, config, pos, scale, 0, is_static);
    }

    private void RemoveAttachment(string name)
    {
        Trace("RemoveAttachment:{0}", name);
        if (_attachment == null)
        {
            return;
        }
        _attachment.Remove(name);
    }

    private void ClearAttachMent()
    {
        if (_attachment != null)
        {
            _attachment.Destroy();
            // Clearing the field makes later add and remove calls return early.
            _attachment = null;
        }
    }

    private void UpdateAttachment()
    {
        var app = _data.appear as FighterAppearData;
        if (app == null)
        {
            return;
        }

        // At or past protect_expire in game time, the effect is removed; otherwise it is added at
        // 60% of the original height, for example y = 1.2 when _ori_height is 2.
        if (TimeUtils.GetGameTimeMs() >= app.protect_expire)
        {
            if (_attachment != null)
            {
                _attachment.Remove(ObjConst.ATTACHMENT_PROTECT);
            }
        }
        else if (_attachment != null)
        {
            _attachment.Add(ObjConst.ATTACHMENT_PROTECT, string.Format(ObjRes.SkillProTEffect, RecoverResource.GetObjConfig(1)), new Vector3(0, _ori_height * 0.6f, 0), 1f, app.protect_expire);
        }
    }

    public void SetSysProtectExpire(long time)
    {
        if (_data.appear == null)
        {
            return;
        }

        var app = Data.appear as RoleAppearData;
        if (app == null)
        {
            return;
        }

        app.sys_protect_expire = time;
        // After storing the new time, the protect effect is re-evaluated at once.
        UpdateAttachment();
    }

    private void ReAddProtectEffect()
    {
        if (_attachment != null)
        {
            // The effect is removed before UpdateAttachment runs, so a still-active protection is
            // added again from scratch.
            _attachment.Remove(ObjConst.ATTACHMENT_PROTECT);
            UpdateAttachment();
        }
    }

    public void CancelProtectEffect()
    {
        var app = Data.appear as RoleAppearData;
        // Returns early when there is no role appear data, or when both expiry times are already
        // zero or below, which skips a needless re-evaluation.
        bool b = app == null || (app.sys_protect_expire <= 0 && app.relive_protect_expire <= 0);
        if (b)
        {
            return;
        }
        app.sys_protect_expire = 0;
        app.relive_protect_expire = 0;
        UpdateAttachment();
    }

    public void SetSelected(bool flag)
    {
        if (flag == _selected)
        {
            return;
        }
        else if (_selected)
        {
            // When deselecting, the old marker is removed before the flag changes.
            RemoveAttachment(ObjConst.ATTACHMENT_SELECT);
        }
        _selected = flag;
        if (flag)
        {
            AddAttachment(ObjConst.ATTACHMENT_SELECT, ObjRes.SkillSelectTagEffect, new Vector3(0, 0, 0), GetSelectScale());
        }
    }

    private float GetSelectScale()
    {
        // Sizes of 1 or less use a base of 1, so a body_size of 0.8 gives 1.2 and a body_size of 2
        // gives 2.2.
        float s = 1f;
        if (body_size > 1)
        {
            s = body_size;
        }
        s += 0.2f;
        return s;
    }


    private void SetBeastParticalVisable(bool b)
    {
        if (Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_BEAST)
        {
            return;
        }

        if (!b)
        {
            RemoveAttachment(ObjConst.ATTACHMENT_BEAST_PARTICAL);
            return;
        }

        // The beast's art config supplies the particle name; with no name, nothing is attached.
        entity.BeastBase l = DB.BeastBaseMap[Data.base_id];
        string s = DB.ArtConfigMap[l.res_id].partical_name;
        if (!string.IsNullOrEmpty(s))
        {
            // Placed at the beast's current position, and static unless is_follow is 1.
            AddAttachment(ObjConst.ATTACHMENT_BEAST_PARTICAL, s, Data.pos, 1f, !(l.is_follow == 1));
        }
    }
}
