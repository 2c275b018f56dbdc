/*
 * Shows the end-of-match screen for a two-versus-two fight: four rows, each with a face, a name
 * and a kill/death score, plus reward text, a win or lose effect and a sound. When the panel is
 * shown, updateview fills the rows with updateItem and builds the reward lines with GetRewardText.
 * Rows come from the map manager's robots, or from model.robotList when is_miaosha is set. winFlag
 * decides which pair of rows gets the win rewards, so it must be set before the panel is shown.
 * Back and the close touch leave the current behaviour, while play again hides the panel and
 * enters a scene.
 */
using System.Collections.Generic;
using entity;
using UnityEngine;
using mygui2;
using System;

public class G2v2ResultPanel : MyPanel2
{
    /// <summary>
    /// Read only by updateview. When true, rows 1 and 2 get the win text and rows 3 and 4 the other
    /// text; when false, the pairs are swapped.
    /// </summary>
    public bool winFlag = false;


    protected override void OnInit()
    {
    }
    protected override void OnShow()
    {
        updateview();

    }
    /// <summary>
    /// Fills one row with its face, name and score. When is_miaosha is set, behaviour is never
    /// read, which is why that branch of updateview passes null.
    /// </summary>
    void updateItem(GameObject itemgo, ObjBehaviour behaviour, int prof, int gender, string nick, int headid)
    {
        var target_icon_path = PluginMM.role.model.GetHeadPath(headid, prof, gender);

        mygui_ext.SetRawImage(itemgo.FindChild("face"), target_icon_path);
        mygui_ext.SetText(itemgo.FindChild("name"), nick);


        var kill_die_text = itemgo.FindChild("score");


        // Kill and death counts are looked up by the behaviour's aoi_id; otherwise the score shows
        // 0 and 0.
        if (!PluginMM.g2v2.model.is_miaosha)
        {
            var result = PluginMM.fightcount.GetCountInfo(behaviour.Data.aoi_id);
            mygui_ext.SetTextByArgs(kill_die_text, result.kill_num, result.die_num);
        }
        else
        {
            mygui_ext.SetTextByArgs(kill_die_text, 0, 0);

        }


    }
    /// <summary>
    /// Uses only the first reward entry, so an empty list throws. num is scaled by income_rate and
    /// cut to an int: num 10 at rate 1.5 gives 15, and at rate 0.25 gives 2. multi adds the x2
    /// suffix and its label.
    /// </summary>
    string GetRewardText(List<PackG2v2.g2v2_equip> rewardlist, bool multi)
    {
        var income_rate = PluginMM.timer.model.income_rate;
        if (multi)
            return string.Format("{0} + {1}x2{2}", DB.EquipBaseMap[rewardlist[0].equip_id].title, (int)(rewardlist[0].num * income_rate), "积分奖励");
        else
            return string.Format("{0} + {1}", DB.EquipBaseMap[rewardlist[0].equip_id].title, (int)(rewardlist[0].num * income_rate));

    }
    /// <summary>
    /// Leaves the current behaviour just as the TouchClose click does, then returns true.
    /// </summary>
    public override bool OnPressBack()
    {
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
    void updateview()
    {
        // Does nothing while hidden or when robotList is empty, leaving the rows as they were.
        if (!Visible)
            return;

        var model = PluginMM.g2v2.model;

        var g2v2MapMgr = PluginMM.g2v2.g2v2MapMgr;

        if (model.robotList.Count == 0)
            return;

        var mainRole = PluginMM.mainRole.GetMainRole();


        var me = PluginMM.role.model.role;


        // Reused for each robot row; a null head_id becomes 0.
        int me_head_id;


        // Row 1 is the main role and row 2 is the first robot from GetMyRobot. my1 and other are
        // entries 0 and 1 of GetTargetRobot and fill the enemy rows.
        if (!model.is_miaosha)
        {
            var myteam = g2v2MapMgr.GetMyRobot();
            var playerteam = g2v2MapMgr.GetTargetRobot();
            var my1 = playerteam[0];
            var other = playerteam[1];

            updateItem(FindChild("line1"), mainRole, me.prof, me.gender, me.nick, me.head_id);

            if (myteam[0].RobotInfo.head_id == null)
            {
                me_head_id = 0;
            }
            else
            {
                me_head_id = (int)myteam[0].RobotInfo.head_id;
            }
            updateItem(FindChild("line2"), myteam[0].RobotObj, myteam[0].RobotInfo.prof, myteam[0].RobotInfo.gender, myteam[0].RobotInfo.nick, me_head_id);

            if (my1.RobotInfo.head_id == null)
            {
                me_head_id = 0;
            }
            else
            {
                me_head_id = (int)my1.RobotInfo.head_id;
            }
            updateItem(FindChild("line3_enemy"), my1.RobotObj, my1.RobotInfo.prof, my1.RobotInfo.gender, my1.RobotInfo.nick, me_head_id);
            if (other.RobotInfo.head_id == null)
            {
                me_head_id = 0;
            }
            else
            {
                me_head_id = (int)other.RobotInfo.head_id;
            }

            updateItem(FindChild("line4_enemy"), other.RobotObj, other.RobotInfo.prof, other.RobotInfo.gender, other.RobotInfo.nick, me_head_id);
        }
        else
        {
            // robotList needs at least three entries here. Entry 2 fills the teammate row, while
            // entries 0 and 1 fill the enemy rows.
            updateItem(FindChild("line1"), mainRole, me.prof, me.gender, me.nick, me.head_id);

            if (model.robotList[2].head_id == null)
            {
                me_head_id = 0;
            }
            else
            {
                me_head_id = (int)model.robotList[2].head_id;
            }
            updateItem(FindChild("line2"), null, model.robotList[2].prof, model.robotList[2].gender, model.robotList[2].nick, me_head_id);

            if (model.robotList[0].head_id == null)
            {
                me_head_id = 0;
            }
            else
            {
                me_head_id = (int)model.robotList[0].head_id;
            }
            updateItem(FindChild("line3_enemy"), null, model.robotList[0].prof, model.robotList[0].gender, model.robotList[0].nick, me_head_id);

            if (model.robotList[1].head_id == null)
            {
                me_head_id = 0;
            }
            else
            {
                me_head_id = (int)model.robotList[1].head_id;
            }
            updateItem(FindChild("line4_enemy"), null, model.robotList[1].prof, model.robotList[1].gender, model.robotList[1].nick, me_head_id);
        }

        // Both texts stay as the localized no-reward string when rewardList is null.
        String winText = Lang.GetString("暂时没有奖励");
        String text = Lang.GetString("暂时没有奖励");
        var multi = false;

        if (model.rewardList != null)
        {
            Log.LogInfo("g2v2 result reward list");
            // A null is_multi counts as false.
            if (model.rewardList.is_multi != null)
            {
                multi = (bool)model.rewardList.is_multi;
            }
            winText = GetRewardText(model.rewardList.win_rewards, multi);
            text = GetRewardText(model.rewardList.fail_rewards, multi);
        }

        // Rows 1 and 2 hold the player's side, so on a win they get winText.
        if (winFlag)
        {
            mygui_ext.SetText(FindChild("line1_reward"), winText);
            mygui_ext.SetText(FindChild("line2_reward"), winText);
            mygui_ext.SetText(FindChild("line3_reward"), text);
            mygui_ext.SetText(FindChild("line4_reward"), text);
        }
        else
        {
            mygui_ext.SetText(FindChild("line1_reward"), text);
            mygui_ext.SetText(FindChild("line2_reward"), text);
            mygui_ext.SetText(FindChild("line3_reward"), winText);
            mygui_ext.SetText(FindChild("line4_reward"), winText);
        }

        // The effect is placed at the scaled origin under the effectPos child. Only the prefab and
        // the sound id differ between win and lose.
        var effectPos = GUIScale.Scale(0, 0);
        if (winFlag)
        {
            PlayEffect("ui_effects/ui_jineng_attack_move_win/prefab", base.FindChild("effectPos"), effectPos, 0f, -5);
            SoundManager.PlayUISound(50014, false, false);
        }
        else
        {
            PlayEffect("ui_effects/ui_jineng_attack_move_lose/prefab", base.FindChild("effectPos"), effectPos, 0f, -5);
            SoundManager.PlayUISound(50015, false, false);
        }

    }

    /// <summary>
    /// Clicks with any other id are ignored.
    /// </summary>
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "TouchClose":
                PluginMM.scene.LeaveCurrentBehaviour();
                break;
            case "btn_playagain":
                // Hides this panel before entering the new scene.
                Hide();
                PluginMM.scene.EnterScene(99999);
                break;
            default:
                break;
        }
    }

}
