/*
 * Shows the end-of-match result. When shown, it reads the match and result data from the heroway
 * model and fills one row per member, own camp into the red list and the other camp into the blue
 * list. It then plays a win or lose effect and sound based on the own camp's outcome. The own
 * camp's decrease flag is stored in a field and read by updateItem for that camp's rows.
 */
using UnityEngine;
using System.Text;
using mygui2;
using entity;



public class HerowayResultPanel : MyPanel2
{
    /// <summary>
    /// Set only from the own camp's is_decrease, so it keeps its previous value between shows if no
    /// camp matches.
    /// </summary>
    bool decrease_flag = false;
    protected override void OnInit()
    {
        
    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateItem(GameObject item, PackHeroWay.member_result info, bool my_camp,int score)
    {
        mygui_ext.SetText(mygui_ext.FindChild(item, "lb_name"), info.nick);
        string lv = "";
        string sh_txt = "";
        bool visible;
        // Honour gets an explicit plus only when positive: 3 gives "+3", -2 gives "-2", 0 gives
        // "0"; the score below follows the same rule.
        if (info.honour > 0)
            lv = "+" + info.honour;
        else
            lv = "" + info.honour;
        if (my_camp)
        {
            visible = !decrease_flag;
        }
        else
            visible = true;
        // Only own-camp rows with the decrease flag set get the extra suffix after the score.
        if (!visible)
        {
            sh_txt = Lang.GetString("#L(误伤)");
        }

        // Rows that are not full show score/honour, and full rows show the score alone. The score
        // is the camp's get_score, so every row of one camp shows the same number.
        if (!info.is_full)
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "lb_ds"), Lang.GetString("#L(%s/%s)", (score > 0 ? "+" + score : score.ToString()) + sh_txt, lv));
        }
        else
            mygui_ext.SetText(mygui_ext.FindChild(item, "lb_ds"), Lang.GetString("#L(%s)", (score > 0 ? "+" + score : score.ToString()) + sh_txt));

        string path = PluginMM.role.model.GetHeadPath(info.head_id ?? 0, info.prof, info.gender);
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "ic_head"), path);
    }

    void updateview()
    {
        if (!Visible)
            return;

        HerowayModel model = PluginMM.heroway.model;

        bool is_stage = false;

        if (model.fight_match_data != null && model.fight_result_data != null)
        {
            is_stage = true;
        }

        // Without both match and result data the panel is left untouched.
        if (!is_stage)
            return;

        bool is_win = false;

        int my_zhenying = model.fight_match_data.my_zhenying;

        for (int k = 0; k < model.fight_result_data.camps.Count; k++)
        {
            PackHeroWay.camp_result info = model.fight_result_data.camps[k];
            GameObject camp_list = null;
            if (info.zhenying == my_zhenying)
            {
                camp_list = FindChild("Panel/gk_list/pnl_red", false, true);
                is_win = info.is_win;
                decrease_flag = info.is_decrease;
            }
            else
            {
                camp_list = FindChild("Panel/gk_list/pnl_blue", false, true);
            }

            mygui_ext.FindChild(camp_list, "ic_win", false, true).SetActive(false);
            mygui_ext.FindChild(camp_list, "ic_lose", false, true).SetActive(false);

            for (int i = 0; i < info.members.Count; i++)
            {
                PackHeroWay.member_result member = info.members[i];
                // Rows are named item_1, item_2, and so on by one-based member index, so each camp
                // list needs at least as many rows as the camp has members.
                GameObject item = mygui_ext.FindChild(camp_list, "item_" + (i + 1), false, true);
                item.SetActive(true);
                updateItem(item, member, info.zhenying == my_zhenying, info.get_score);
            }
        }

        Vector2 gp = GUIScale.Scale(0, 0);

        if (is_win)
        {
            PlayEffect("ui_win_effect", FindChild("Panel/effect_pos", false, true), gp, 0f, -5);
            SoundManager.PlayUISound(50014, false, false);
        }
        else
        {
            PlayEffect("ui_lose_effect", FindChild("Panel/effect_pos", false, true), gp, 0f, -5);
            SoundManager.PlayUISound(50015, false, false);
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_close")
        {
            PluginMM.scene.LeaveCurrentBehaviour();
        }
        else if (id == "btn_ok_2")
        {
			// Requeueing is allowed outside a team or for its leader; other team members get a tip
			// instead.
			if (!PluginMM.team.IsTeam || PluginMM.team.IsMaster)
			{
				Hide();
				PluginMM.heroway.model.SendPipei();
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("#L离开"));
			}
        }
    }
}
