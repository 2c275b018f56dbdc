/*
 * Shows the current role's ring resonance effects, one entry per block separated by blank lines.
 * ShowAttribPanel builds and shows a new instance on each call.
 */
using System.Text;
using UnityEngine;
using mygui2;
using entity;

public class MojieAttribPanel : MyPanel2
{
    public static void ShowAttribPanel()
    {
        MojieAttribPanel mojieAttribPanel = new MojieAttribPanel();
        mojieAttribPanel.Show();
    }

    protected override void OnInit()
    {

    }

    protected override void OnShow()
    {
        Effects comboEffect;

        SetText("_Desc", Lang.GetString("魔戒共鸣属性(等))+最高玩家们魔戒属性的平均值)*系数"));

        // The effects are looked up by the role's gcid every time the panel is shown.
        comboEffect = PluginMM.mojie.GetRingAddEffect(PluginMM.role.model.role.gcid);
        FindChild("_Attribs", false, true).SetText(qishiUtils.GetEffectString<Effects>(comboEffect, "\n\n"));
    }
}
