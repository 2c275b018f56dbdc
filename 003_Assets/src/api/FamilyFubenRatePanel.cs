/*
 * Shows the family dungeon's progress as a bar and as "exp/need" text, reading it from the family
 * model each time the panel is shown. ShowPanel creates a new panel instance and shows it, and
 * OnShow does all the work.
 */
using System;
using UnityEngine;
using entity;
using mygui2;
using GamePlugins;

using Object = UnityEngine.Object;
#pragma warning disable 169, 414, 219


/// <summary>
/// 家族副本进度
/// </summary>
[InitializeClass(PluginType.FAMILY)]
public class JiaZuFubenRate : MyPanel2
{
    #region 系统函数
    protected override void OnInit()
    {

    }


    protected override void OnShow()
    {
        JiaZuModel model = PluginMM.jiazu.model;
        PackFamily.family_fb _fb = null;
        
        if (model._family != null && model._family.trees.fb != null)
        {
            //如果有副本
            _fb = model._family.trees.fb;
        }
        // With no family or no dungeon data the method returns early, so the bar and text keep
        // whatever they showed before.
        if (_fb == null)
            return;
        GameObject exp_bar = FindChild("exp_bar1", false, true);
        // Multiplying by 1.0f makes this a float division: fb_exp 30 and fb_need 120 give 0.25,
        // where integer division would give 0.
        exp_bar.GetComponent<UnityEngine.UI.ClipSlider>().SetValues(0, 1.0f * _fb.fb_exp / _fb.fb_need);

        GameObject progress_text = FindChild("txt_exp1", false, true);
        mygui_ext.SetText(progress_text, _fb.fb_exp + "/" + _fb.fb_need);
    }


    protected override void OnHide()
    {

    }


    protected override void OnClick(string id)
    {
    }
    #endregion


    #region 静态函数
    public static JiaZuFubenRate ShowPanel()
    {
        JiaZuFubenRate ret = new JiaZuFubenRate();
        ret.Show();
        return ret;
    }
    #endregion

}
