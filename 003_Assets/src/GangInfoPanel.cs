/*
 * Shows one gang at a time from Ganglist, with curindex as a 1-based position. The Left and Right
 * buttons step curindex and redraw, and btn_Cancel sends a join request for the gang on screen.
 * The view redraws on show and whenever the gang model raises OnGetGangList; that handler is added
 * in OnInit and removed in OnTerm. Ganglist and curindex are public, and updateview reads
 * Ganglist[curindex - 1], so callers must set them with curindex between 1 and Ganglist.Count.
 */
using mygui2;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 军团信息面板
/// </summary>
public class GangInfoPanel : MyPanel2 {
    public List<entity.Gang> Ganglist;

    public int curindex = 0;

    protected override void OnInit() {
        PluginMM.gang.model.OnGetGangList += updateview;
    }

    protected override void OnTerm() {
        PluginMM.gang.model.OnGetGangList -= updateview;
    }

    protected override void OnShow() {
        updateview();
    }

    void updateview() {
        // The list event can fire while the panel is hidden, so the redraw is skipped then.
        if (!Visible) {
            return;
        }
        Log.LogInfo("curindex " + curindex + " count " + Ganglist.Count);

        // With curindex 1, this reads element 0.
        var gangInfo = Ganglist[curindex - 1];
        if (gangInfo.type == 1) {
            FindChild("sp_name").SetText(gangInfo.title);
        } else {
            FindChild("sp_name").SetText("军团名：" + gangInfo.title);
        }

        FindChild("txt_captain").SetTextByArgs(gangInfo.master_nick);
        FindChild("txt_lv").SetTextByArgs(gangInfo.level);
        FindChild("txt_power").SetTextByArgs(gangInfo.fight_capacity);

        FindChild("Text").SetText(gangInfo.notice);

        if (gangInfo.is_join == 1) {
            Log.LogInfo("已加入军团");
            FindChild("NotTeam").SetActive(true);
            FindChild("btn_Cancel").GetComponent<Button>().interactable = true;
        } else {
            Log.LogInfo("未加入军团");
            FindChild("NotTeam").SetActive(false);
            // A full gang, such as 30 of 30 members, disables the join button.
            if (gangInfo.member_count >= gangInfo.member_max) {
                FindChild("btn_Cancel").GetComponent<Button>().interactable = false;
                FindChild("NotTeam").SetActive(false);
            } else {
                FindChild("btn_Cancel").GetComponent<Button>().interactable = true;
            }
        }

        FindChild("Right").SetActive(true);
        FindChild("Left").SetActive(true);
        // The arrows are hidden at the ends: with 3 gangs, Right hides at curindex 3 and Left
        // hides at 1.
        if (curindex >= Ganglist.Count) {
            FindChild("Right").SetActive(false);
        }
        if (curindex <= 1) {
            FindChild("Left").SetActive(false);
        }
    }

    protected override void OnClick(string id) {
        if (id == "Left") {
            curindex--;
            updateview();
            return;
        }
        if (id == "Right") {
            curindex++;
            updateview();
            return;
        }
        if (id == "btn_Cancel") {
            var gangInfo = Ganglist[curindex - 1];

            PluginMM.gang.model.SendJoinTeam(gangInfo.id);
        }
    }
}
