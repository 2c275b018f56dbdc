/*
 * Shows the two camps of a matched fight, then closes itself after a delay. The panel listens for
 * fight updates on the shared heroway model while it exists and also redraws whenever it is shown;
 * a redraw does nothing while hidden or before match data exists. Each camp is drawn on the left
 * if its zhenying equals the player's own and on the right otherwise, and each side's fc values
 * are summed into a power label. The first redraw starts a "shutdown" task, and later redraws
 * reuse that running task instead of restarting it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;

public class HerowayStartPanel : MyPanel2
{
    protected override void OnInit()
    {
        // Subscribed here and removed in OnTerm, so the model never calls back into a terminated
        // panel.
        PluginMM.heroway.model.OnFightUpdate += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.heroway.model.OnFightUpdate -= updateview;
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateItem(GameObject item, PackHeroWay.member_vs info, bool my_camp)
    {
        // A missing head_id falls back to 0 before the head path is looked up together with prof
        // and gender.
        string head = PluginMM.role.model.GetHeadPath(info.head_id ?? 0, info.prof, info.gender);
        mygui_ext.SetText(mygui_ext.FindChild(item, "name"), info.nick);
        mygui_ext.SetText(mygui_ext.FindChild(item, "fc"), Lang.GetString("h5_fight_{0}", info.fc));
        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "headFrame/head/image"), head);
    }

    private void updateview()
    {
        // Updates that arrive while hidden are skipped; OnShow redraws from the model's current
        // data.
        if (!Visible)
        {
            return;
        }
        HerowayModel model = PluginMM.heroway.model;
        if (model.fight_match_data == null)
        {
            return;
        }
        int my_power = 0;
        int enemy_power = 0;
        int my_zhenying = model.fight_match_data.my_zhenying;
        for (int i = 0;i < model.fight_match_data.camps.Count;++i)
        {
            var camp = model.fight_match_data.camps[i];
            GameObject rank_frame = null;
            if (camp.zhenying == my_zhenying)
            {
                rank_frame = FindChild("left_camp", false);
            }
            else
            {
                rank_frame = FindChild("right_camp", false);
            }
            // Both marker images are hidden on each side before its members are filled in.
            mygui_ext.FindChild(rank_frame, "my_image").SetActive(false);
            mygui_ext.FindChild(rank_frame, "enemy_image").SetActive(false);
            // Member j goes into the child slot named j+1, so the first member fills
            // "BattleField/1".
            for (int j = 0; j < camp.members.Count; ++j)
            {
                var member = camp.members[j];
                if (camp.zhenying == my_zhenying)
                {
                    // Running totals per side, e.g. my members with fc 100 and 250 give my_power
                    // 350.
                    my_power += member.fc;
                }
                else
                {
                    enemy_power += member.fc;
                }
                GameObject item = mygui_ext.FindChild(rank_frame, "BattleField/" + (j + 1));
                item.SetActive(true);
                updateItem(item, member, camp.zhenying == my_zhenying);
            }
        }
        mygui_ext.SetText(FindChild("left_power/power", false), Lang.GetString("herotop_left_power", my_power));
        mygui_ext.SetText(FindChild("right_power/power", false), Lang.GetString("herotop_right_power", enemy_power));
        PlayEffect("VFX_UI_zhenqizhishi_hong1", FindChild("left_power", false), Vector2.zero, 0, -5);
        // Only one shutdown task runs at a time, so repeated updates don't shorten or stack the
        // auto-hide.
        if (IsTaskRuning("shutdown"))
            return;

        StartTask("shutdown", start_delay());
    }

    IEnumerator start_delay()
    {
        // Yields 3000 to the task runner before the panel hides itself.
        yield return 3000;
        Hide();
    }

    protected override void OnClick(string id)
    {

    }
}
