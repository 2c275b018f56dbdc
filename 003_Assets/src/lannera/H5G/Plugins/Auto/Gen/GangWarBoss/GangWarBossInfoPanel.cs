/*
 * Draws a gang-war boss panel from the shared model and keeps it current while the panel is
 * visible. Showing the panel subscribes UpdateUI to the model's boss-update event, and hiding it
 * unsubscribes. UpdateUI picks one of three layouts: boss not created, created with no boss_id, or
 * an active boss. The active layout shows a type label, an HP bar and an attack button, and
 * restarts a named task. That task polls the model and shows the remaining time.
 */
using System.Collections;
using System.Collections.Generic;
using mygui2;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;
public class GangWarBossInfoPanel : MyPanel2
{
    private GangWarBossModel _model;

    protected override void OnInit()
    {
        this._model = PluginMM.gang_war_boss.model;
    }

    protected override void OnShow()
    {
        // The immediate UpdateUI call draws the current state without waiting for the first event.
        this._model.EventBossUpdate += this.UpdateUI;
        this.UpdateUI();
    }

    protected override void OnHide()
    {
        this._model.EventBossUpdate -= this.UpdateUI;
    }

    private void UpdateUI()
    {
        // This returns before the task is stopped, so an earlier countdown keeps running when boss
        // info is missing.
        if (this._model.BossInfo == null || this._model.BossInfo.gang_war_boss == null)
        {
            return;
        }
        // The task is stopped on every valid update and restarted only at the end of the
        // active-boss branch, so at most one countdown runs.
        base.StopTask("job_boss_cd");
        PackGangWarBoss.gang_boss_info gang_boss_info = this._model.BossInfo.gang_war_boss;
        if (!gang_boss_info.is_created)
        {
            base.SetActive("BG_BossCD", false);
            base.SetActive("BG_Item", false);
            base.SetActive("Btn_Attack", false);
            base.SetText("BG_Residue/Text", Lang.GetString("3023760"));
            return;
        }
        uint? boss_id = gang_boss_info.boss_id;
        // A created entry without a boss_id gets one of two layouts, depending on whether
        // killer_nick is set.
        if (boss_id == null)
        {
            if (string.IsNullOrEmpty(gang_boss_info.killer_nick))
            {
                base.SetActive("BG_BossCD", false);
                base.SetActive("BG_Item", false);
                base.SetActive("Btn_Attack", false);
                base.SetText("BG_Residue/Text", Lang.GetString("3003776"));
            }
            else
            {
                base.SetActive("BG_BossCD", true);
                base.SetActive("BG_Item", false);
                base.SetActive("Btn_Attack", false);
                base.SetText("BG_Residue/Text", Lang.GetString("3003750"));
                base.SetText("BG_Killer/Text", Lang.GetString("3003778", new object[]
                {
                    gang_boss_info.killer_nick
                }));
                base.SetText("NameText", Lang.GetString("3009102", new object[]
                {
                    gang_boss_info.toper_nick
                }));
            }
            return;
        }
        base.SetActive("BG_BossCD", false);
        base.SetActive("BG_Item", true);
        base.SetActive("Btn_Attack", true);
        string value;
        int? boss_type = gang_boss_info.boss_type;
        // Only boss_type values 1 to 3 pick a label. Any other value, including null, passes null
        // into the format string.
        switch (boss_type)
        {
            case 1:
                value = Lang.GetString("3009186");
                break;
            case 2:
                value = Lang.GetString("3009184");
                break;
            case 3:
                value = Lang.GetString("3003760");
                break;
            default:
                value = null;
                break;
        }
        base.SetText("BG_Item", Lang.GetString("3009112", new object[]
        {
            value
        }));
        UnityEngine.UI.ClipSlider clipSlider = base.FindChild<UnityEngine.UI.ClipSlider>("ProgressBar", false, true);
        clipSlider.SetValues(0f, this._model.BossHpInfo.hp_perc);
        // hp_perc is a fraction, and the int cast truncates it: 0.457 shows 45.
        base.SetText("CurHP/Text", Lang.GetString("3023796", new object[]
        {
            (int)(this._model.BossHpInfo.hp_perc * 100f)
        }));
        base.StartTask("job_boss_cd", this._SetTaobaoInfo());
    }

    private IEnumerator _SetTaobaoInfo()
    {
        // Without an end time there is no countdown and no polling.
        if (this._model.BossInfo.gang_war_boss.end_time == null)
        {
            yield break;
        }
        int num2 = (int)this._model.BossInfo.gang_war_boss.end_time.Value;
        while (true)
        {
            int num = TimeUtils.GetServerTimeSec();
            // With end_time 1000 and server time 940, the text shows 60 seconds and HP info is
            // requested. Once time runs out, boss info is requested on every pass and the
            // remaining time is clamped to 0.
            int num3 = num2 - num;
            if (num3 > 0)
            {
                this._model.GetBossHpInfo();
            }
            else
            {
                this._model.GetBossInfo();
                num3 = 0;
            }
            base.SetText("BG_Residue/Text", Lang.GetString("3004304", new object[]
            {
                TimeUtils.Format_Time_By_Seconds(num3, true)
            }));
            yield return 500;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "Btn_Attack")
        {
            // Entering is allowed only outside a team. Inside a team, the confirm dialog's yes
            // action only leaves the team, so the player must press attack again.
            if (!PluginMM.team.IsTeam)
            {
                this._model.Enter();
                base.Hide();
            }
            else
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("108770"), () => PluginMM.team.LeaveTeam(false), null, "", 0);
            }
        }
        else
        {
            // Any other click id is ignored.
            if (id == "Btn_Rank")
            {
                this._model.control.ShowRewardPanel();
            }
        }
    }
}
