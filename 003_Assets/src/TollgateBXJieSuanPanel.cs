/*
 * Shows the result of an attack on a boss. When the panel appears it reads the stored
 * attack-finish info from the controller's model. It shows the damage text and, only if the boss
 * survived, its remaining-HP bar. It then fills the reward list. Either button hands closing to
 * the plugin.
 */
using System.Collections.Generic;
using System.Text;
using mygui2;
using UnityEngine;
using UnityEngine.UI;


public class TollgateBXJieSuanPanel : MyPanel2
{
    private TollgateBXControl _ctrl = null;

	//初始化
	protected override void OnInit()
	{
	}

	//已经显示
	protected override void OnShow()
	{
		UpdateUI();
	}

	//已经隐藏
	protected override void OnHide()
	{
	}


    /// <summary>
    /// 按钮被点击
    /// </summary>
	protected override void OnClick(string id)
    {
        if (id == "$reYiDownButton")
        {
            PluginMM.tollgate_bx.HideTollgateBXPanel();
        }
        else if (id == "$close")
        {
            // Unlike the other button, close calls PlayHide before the plugin hides the panel.
            PlayHide();
            PluginMM.tollgate_bx.HideTollgateBXPanel();
        }
    }



    /// <summary>
    /// 更新UI
    /// </summary>
    private void UpdateUI()
    {
        // OnShow calls this, and the early return skips the refresh while the panel is hidden.
        if (!Visible)
            return;

        PackTollgateBX.B2C_TOLLGATE_BX_ATTACK af = _ctrl.model.attack_finish_info;

        List<entity.EquipItem> equip_items = EquipUtils.EquipsHtArr2EquipItems(af.reward_equips, null);

        GameObject go_harm = FindChild("$harmmoneyNumber", false, true);
        GameObject go_bx_leave_hp = FindChild("$bossLifePanel", false, true);

        //未击杀时显示Boss剩余生命
        if (!af.is_kill)
        {
            go_harm.SetText(Lang.GetString("plugintollgatebx_harm_value", af.harm));
            go_bx_leave_hp.SetActiveIfNeed(true);
            UpdateProcess(go_bx_leave_hp);
        }
        else
        {
            go_harm.SetText(Lang.GetString("plugintollgatebx_kill_harm_value", af.harm));
            go_bx_leave_hp.SetActiveIfNeed(false);
        }

        // UpdateItems calls SetRewardItemData once for each converted equip item.
        FindChild<UnityEngine.UI.List>("$theRewardprops", false, true).UpdateItems(equip_items, SetRewardItemData, 0);

    }

    private void SetRewardItemData(GameObject go_item, entity.EquipItem equip_item)
    {
        equip_ext.SetEquipItemUI(go_item, equip_item.equip_id, equip_item.stack_num, true);
    }

    private void UpdateProcess(GameObject go_bx_leave_hp)
    {
        PackTollgateBX.B2C_TOLLGATE_BX_ATTACK af = _ctrl.model.attack_finish_info;
        // The chapter's base entry supplies max_hp, which is the divisor for the percentage below.
        entity.TollgateBXBase tb_base = DB.TollgateBXBaseMap[af.chapter_id];
        GameObject go_monster_hp = go_bx_leave_hp.FindChild("$LifeProgressBar", false, true);

        //总体进度
        GameObject go_process = go_monster_hp.FindChild("$LifeSlider", false, true);
        GameObject go_slider = go_process.FindChild("$slider", false, true);
        GameObject go_text = go_process.FindChild("$TxtBossLife", false, true);

        // The 100L makes the multiply happen in long arithmetic. Integer division then truncates,
        // so bx_ins_hp 4567 of max_hp 10000 gives 456700/10000 = 45. The slider is set to 0.45 and
        // the text reads "45%".
        int v = (int)(af.bx_ins_hp * 100L / tb_base.max_hp);
        go_slider.GetComponent<ClipSlider>().Value = v / 100f;

        //这是文字
        go_text.SetText(v + "%");
    }

}
