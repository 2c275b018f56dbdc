/*
 * Shows a small portrait card for a nearby target: its head image, name, an optional flag sprite
 * and a ring coloured by style. SetTarget stores the target and redraws, and OnShow also redraws.
 * The card hides itself once the target is gone, dead or lacks role appearance data. Clicking the
 * card makes the main role target and move toward an enemy target.
 */
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;


public class NearTargetPanel : MyPanel2
{
    ObjectControl _obj_ctrl;
    SceneControl _scene_control;
    GameObject _head;
    GameObject _flag_obj;
    GameObject _quan;
    ObjBehaviour _target;
    BGStyle _style;
    string _flag;
     [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnInit()
    {
        _obj_ctrl = PluginMM.obj;
        _scene_control = PluginMM.scene;
        _head = FindChild("img_head");
        _quan = FindChild("quan");
        _flag_obj = FindChild("img_flag");
        base.OnInit();
    }
     [MethodImpl(MethodImplOptions.NoInlining)]public void SetTarget(ObjBehaviour target, BGStyle style, string flag = null)
    {
        _target = target;
        _style = style;
        _flag = flag;
        UpdateUI();
    }
     [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnShow()
    {
        UpdateUI();
    }

     [MethodImpl(MethodImplOptions.NoInlining)]void UpdateUI()
    {
        RoleAppearData app;
        string url;
        bool open;
        // Redraws only while visible, so a target set while hidden is drawn later by OnShow.
        open = Visible;
        if (!open)
        {
            return;
        }
        open = _target != null && _target.Data.appear != null && !_target.IsDead;
        if (!open)
        {
            Hide();
            return;
        }
        // Appearance data that is not RoleAppearData also hides the card, since the head path
        // needs its head picture, profession and gender.
        app = _target.Data.appear as RoleAppearData;
        if (app == null)
        {
            Hide();
            return;
        }
        url = PluginMM.role.model.GetHeadPath(app.head_pic_id, app.prof, app.gender);
        _head.SetRawImage(url);
        // Yellow uses ring sprite yds_03_1, and any other style uses yds_03_0.
        open = _style == BGStyle.yellow;
        if (open)
        {
            _quan.SetSprite("yds_03_1");
        }
        else
        {
            _quan.SetSprite("yds_03_0");
        }
        if (!string.IsNullOrEmpty(_flag))
        {
            _flag_obj.SetActive(true);
            _flag_obj.SetSprite(_flag);
        }
        else
        {
            _flag_obj.SetActive(false);
        }
        SetText("txt_name", app.nick);
    }
     [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnHide()
    {
        // Clearing the target on hide means a later click finds no target and hides the card.
        _target = null;
    }

     [MethodImpl(MethodImplOptions.NoInlining)]protected override void OnClick(string id)
    {
        switch (id)
        {
            case "big_bg":
                // Once the model holds a result, clicks on the card do nothing.
                bool over = PluginMM.mori.model.Result != null;
                if (over)
                {
                    break;
                }
                bool dead = _target == null || _target.IsDead;
                if (dead)
                {
                    base.Hide();
                    break;
                }
                ObjData rd = PluginMM.mainRole.GetMainRoleData();
                if (rd == null)
                {
                    return;
                }
                // Only an enemy, as judged by the current scene behaviour, is targeted and
                // approached, with 2f passed to the move. Any other camp clears the stored target
                // but leaves the card shown.
                if(_scene_control.CurrentBehavior.GetCamp(rd,_target.Data)==ObjCampType.Enemy){
                    PluginMM.mainRole.SetTarget(_target, false, true);
                    PluginMM.mainRole.GetMainRole().StartMoveTo(_target, 2f, true);
                }else{
                    _target = null;
                }
                break;
        }
    }

    /// <summary>
    /// Selects the ring sprite in UpdateUI.
    /// </summary>
    public enum BGStyle
    {
        yellow,
        purple
    }
}
