/*
 * Shows the 2v2 start screen. It fills three player slots and both sides' summed power from the
 * role model and the g2v2 robot list, and offers start, close, tip and "speed" actions. OnInit
 * subscribes updateview to OnRobotUpdate and OnTerm unsubscribes it, while OnShow also refreshes.
 * Both updateview and OnClick compare fields of counter 27 to choose a branch.
 */
using UnityEngine.UI;
using PackCounters;
using UnityEngine;
using mygui2;
using System;

public class G2v2StartPanel : MyPanel2
{
	GameObject m_speedGo;

	protected override void OnInit()
	{
		// The lowercase "speed" child is a different object from the capitalised "Speed" child,
		// which starts the fight in OnClick.
		m_speedGo = FindChild("speed", false, true);
		// This handler is removed in OnTerm, so it never runs on a terminated panel.
		PluginMM.g2v2.model.OnRobotUpdate += updateview;
    }
    protected override void OnTerm()
    {
		PluginMM.g2v2.model.OnRobotUpdate -= updateview;
    }
    protected override void OnShow()
    {
		updateview();
    }

	public override bool OnPressBack()
	{
        return false;
    }
			
    /// <summary>
    /// Fills one slot: the name, the power text formatted by Lang, and the head icon path built
    /// from head id, prof and gender.
    /// </summary>
    void updateItem(GameObject itemgo , string nick, int power, int prof, int gender,int headid)
    {
        itemgo.FindChild("hero_name", false, true).SetText(nick);
        itemgo.FindChild("power_label", false, true).SetText(Lang.GetString("#1001190", power));
        string icon = PluginMM.role.model.GetHeadPath(headid, prof, gender);
        itemgo.FindChild("icon", false, true).SetRawImage(icon);
    }

    void updateview()
    {
        // Robot updates can arrive while the panel is hidden; OnShow then redraws it on the next
        // display.
        if (!Visible)
        {
            return;
        }
        // This is hidden first, so it stays hidden when the robot list is too short to draw.
        m_speedGo.SetActive(false);
        var mo = PluginMM.g2v2.model;
        // Indexes 0 and 1 are the opposing pair and index 2 is the teammate, so fewer than three
        // robots would throw below.
        if (mo.robotList.Count < 3)
        {
            return;
        }

        var role = PluginMM.role.model.role;
        updateItem(FindChild("another_3", false, true), role.nick, role.fight_capacity, role.prof, role.gender, role.head_id);

        // A null head_id falls back to 0.
        int? headId = mo.robotList[2].head_id;
        updateItem(FindChild("info5", false, true), mo.robotList[2].nick, mo.robotList[2].fight_capacity, mo.robotList[2].prof, mo.robotList[2].gender, headId.HasValue ? headId.Value : 0);
        // For example, role 5000 plus teammate 3000 gives my_power 8000.
        var my_power = role.fight_capacity + mo.robotList[2].fight_capacity;

        var enemy_power = 0;
        for (var i = 0; i < 2; i++)
        {
            headId = mo.robotList[i].head_id;
            updateItem(FindChild("info" + (i + 1), false, true), mo.robotList[i].nick, mo.robotList[i].fight_capacity, mo.robotList[i].prof, mo.robotList[i].gender, headId.HasValue ? headId.Value : 0);
            enemy_power += mo.robotList[i].fight_capacity;
        }

        FindChild("m_left", false, true).SetText(my_power.ToString());
        FindChild("m_right", false, true).SetText(enemy_power.ToString());

        var counter2 = PluginMM.counter.GetCounter(27);
        // For example, now_storeup_count 5 and count 3 shows 2.
        FindChild("speed_label", false, true).SetText(Lang.GetString("#1001183", counter2.now_storeup_count - counter2.count));
        PlayEffect(EffectPath.money_add, FindChild("m_gold", false, true), new Vector2(0, 0), 0, -5);

        // If now_storeup_count is at or below count, "Speed" shows and "speed" is hidden.
        // Otherwise "speed" shows only with at least one item 21010517, and "Speed" only with
        // none.
        if (counter2.now_storeup_count <= counter2.count)
        {
            m_speedGo.SetActive(false);
            FindChild("Speed", false, true).SetActive(true);
        }
        else
        {
            var left_count = PluginMM.packageControl.model.GetEquipNumberByID(21010517, false);
            m_speedGo.SetActive(left_count > 0);
            m_speedGo.FindChild("speed_label", false, true).SetText(Lang.GetString("#1001192", left_count));
            FindChild("Speed", false, true).SetActive(left_count == 0);
        }

        DoubleRewardUtils.AddFlag_200p(104, gameObject, new Vector2(1, 0), new Vector2(-243f, 185f));
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "Speed":
                {
                    // This is the same guard as in updateview, so a click cannot run before the
                    // robot list is ready.
                    if (PluginMM.g2v2.model.robotList.Count < 3)
                    {
                        return;
                    }
                    var counter = PluginMM.counter.GetCounter(27);
                    // In this case the fight starts only after the yes/no dialog is confirmed, and
                    // okAction then hides the panel.
                    if (counter.now_storeup_count <= counter.count)
                    {
                        string desc = "";
                        string tip = Lang.GetString("#1001191");
                        Action okAction = () =>
                        {
                            PluginMM.g2v2.StartPK();
                            Hide();

                        };
                        CommonMessagePanel.ShowYesNo(desc, tip, okAction, null,
                        "", 0);
                    }
                    else
                    {
                        PluginMM.g2v2.StartPK();
                        Hide();
                    }
                    break;
                }
            case "wk_close_button":
                Hide();
                // Closing also leaves the current scene behaviour, not just the panel.
                PluginMM.scene.LeaveCurrentBehaviour();
                break;
            case "tximg_bg":
                PluginMM.g2v2.ShowTipPanel();
                break;
            case "speed":
                {
                    // The panel hides before either branch, so the result panel or the finish
                    // request runs without it.
                    Hide();
                    var counter2 = PluginMM.counter.GetCounter(27);
                    if (counter2.now_storeup_count <= counter2.count)
                    {
                        PluginMM.g2v2.model.rewardList = null;
                        PluginMM.g2v2.model.is_miaosha = true;
                        PluginMM.g2v2.ShowResultPanel(true);
                    }
                    else
                    {
                        PluginMM.g2v2.model.SendGameFinish(1, true);
                    }
                    break;
                }
        }
    }
}
