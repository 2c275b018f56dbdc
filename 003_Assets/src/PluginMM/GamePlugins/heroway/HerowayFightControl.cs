/*
 * Scene rules for the heroway war scene, registered under its scene sort id when the app starts.
 * The scene system queries it for revive settings, attack rules, camp relations and UI modes.
 * EnterScene subscribes updateScore to the model's fight count event and LeaveScene removes it, so
 * the two must run in pairs. updateScore totals kills for the player's camp and for all other
 * camps and shows both on the small map.
 */
using UnityEngine;

public class HerowayFightControl : SceneBehavior
{
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior((int)entity.SceneDefs.SCENE_SORT_ID_HERO_WAY_WAR, this);
    }

    public override ReliveConf GetShowRelive()
    {
        ReliveConf conf = new ReliveConf();

        // When isShowRespanel is true, null is returned instead of a conf. Otherwise the conf has
        // money revive off and AutoRelivePlace 1.
        if (PluginMM.heroway.isShowRespanel())
        {
            Log.LogInfo("----------->>>>> 屏蔽复活界面");
            return null;
        }

        conf.MoneyRelive = false;

        conf.AutoRelivePlace = 1;

        return conf;
    }
    public override bool ShowFightCount()
    {
        return true;
    }

    public override bool IsCanAttack()
    {
        return true;
    }

    public override bool IsCanBeAttack(ObjBehaviour obj)
    {
        bool canbe = true;
        HerowayModel model = PluginMM.heroway.model;

        // Until match data, fight info and a target base id are all present, every object can be
        // attacked.
        if (model.fight_match_data == null || model.fight_info == null || model.target_jidi_aoiid == 0)
        {
            return canbe;
        }

        // Only the object whose aoi_id equals target_jidi_aoiid can be protected. It is
        // unattackable while any camp with its zhenyin has is_ta_killed false. For example, with
        // the target in zhenying 2 and camp 2 not killed, the result is false.
        bool isMyTarget = obj.Data.aoi_id == model.target_jidi_aoiid;

        if (isMyTarget)
        {
            int myzhenying = obj.Data.zhenyin;

            for (int i = 0;i < model.fight_info.camps.Count;i ++)
            {
                var camp = model.fight_info.camps[i];
                if(camp.zhenying == myzhenying && !camp.is_ta_killed)
                {
                    canbe = false;
                    break;
                }
            }
        }

        return canbe;
    }

    public override bool CanAction()
    { return true; }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.HerowayScene;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override void EnterScene()
    {
        PluginMM.heroway.model.OnFightCountUpdate += updateScore;
        // Runs once right away so the map text is set before the first event fires.
        updateScore();
        VFWatcher.OnHit(this, "导航");
        PluginMM.heroway.ShowStartPanel();

        HerowayModel model= PluginMM.heroway.model;
        model.SetCamer();
    }

    public override void LeaveScene()
    {
        PluginMM.heroway.hideTimepanel();
        // Undoes the subscription from EnterScene. Without it, the model keeps calling updateScore
        // after the scene is left.
        PluginMM.heroway.model.OnFightCountUpdate -= updateScore;
        base.LeaveScene();
    }

    public override void OnClickLeave()
    {
        PluginMM.scene.ShowLeaveBehaviour();
    }

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // Only zhenyin is compared: equal values give Friend, and any other value gives Enemy.
        if (self.zhenyin != target.zhenyin)
        {
            return ObjCampType.Enemy;
        }
        return ObjCampType.Friend;
    }

    void updateScore()
    {
        ObjBehaviour role = PluginMM.mainRole.GetMainRole();

        // For example, camps {1: 5 kills, 2: 3, 3: 4} with my_zhenying 1 give 5 and 7. If either
        // data object is null, both stay 0.
        int kill_num = 0;
        int jdkill_num = 0;

        HerowayModel model = PluginMM.heroway.model;
        if (model.fight_match_data != null && model.fight_info != null)
        {
            int my_zhenying = model.fight_match_data.my_zhenying;
            for (int j = 0; j < model.fight_info.camps.Count; ++j)
            {
                var camp = model.fight_info.camps[j];
                if (camp.zhenying == my_zhenying)
                {

                    kill_num += camp.kill_num;
                    continue;
                }
                else
                {
                    jdkill_num += camp.kill_num;
                }
            }
        }


        string text = "";

        text = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(661858), kill_num, jdkill_num);

        

        // For any lang_id other than "1", a second format string replaces the first, using the
        // same two counts.
        if (BuilderConfig.lang_id != "1")
        {
            text = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(661708), kill_num, jdkill_num);
        }

        PluginMM.mainui.small_map.SetExtraInfo(text);
    }
}
