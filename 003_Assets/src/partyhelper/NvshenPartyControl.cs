/*
 * Drives the main goddess-party scene, registered for its scene id at app start. Entering clears
 * the model, opens the tanmu and logic panels, swaps the backdrop material and requests party
 * data; rank results are handled only between EnterScene and LeaveScene. A nonzero rank shows the
 * result panel, which leaves through its callback, while a zero rank leaves at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

class NvshenPartyControl : SceneBehavior
{
    public NvshenPartyModel model;
    NvshenPartyLogic _logic_panel;
    TanmuPanel _tanmu;
    /// <summary>
    /// Static, so one delegate is built lazily and then reused by every instance and every later
    /// rank result.
    /// </summary>
    static Action _leaveAction;

    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior((int)entity.SceneDefs.SCENE_SORT_ID_GODDESS_PARTY, this);
    }

    /// <summary>
    /// True for both the pre-party and main party scene ids, so callers can treat the two as one
    /// party.
    /// </summary>
    public bool IsCurrentPartyScene()
    {
        return PluginMM.scene.model.scene_base.scene_sort_id == (int)entity.SceneDefs.SCENE_SORT_ID_GODDESS_PARTY_PRE
            || PluginMM.scene.model.scene_base.scene_sort_id == (int)entity.SceneDefs.SCENE_SORT_ID_GODDESS_PARTY;
    }

    public override bool HasTmpTitle(ObjBehaviour obj, out int title_id)
    {
        bool ret = false;
        if(obj != null)
        {
            title_id = 10014;
            ret = true;
        } else
        {
            title_id = 0;
        }
        return ret;
    }

    public override void EnterScene()
    {
        model.ClearData();
        _tanmu = TanmuPanel.ShowTanmu();
        ShowPanel(ref _logic_panel);

        SceneTask.Run(PluginMM.scene.ChangeMat(UnityEngine.GameObject.Find("back/Cube"), "DigFairyland/geomancer_sd03"));

        model.SendC2PKB_GODDESS_PARTY_GET();

        // Must be removed again in LeaveScene; otherwise each re-entry adds another handler and a
        // rank gets handled more than once.
        PluginMM.party.model.OnRecvRank += ReceiveRank;
    }

    public override void LeaveScene()
    {
        PluginMM.party.model.OnRecvRank -= ReceiveRank;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.nvshenparty;
    }

    public override ReliveConf GetShowRelive()
    {
        var ret = new ReliveConf
        {
            MoneyRelive = false,
        };
        
        return ret;
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType camp = ObjCampType.Neutral;
        // Only two outcomes: equal zhenyin gives Friend, anything else Enemy, so the Neutral start
        // value is always overwritten.
        if (self.zhenyin == target.zhenyin)
        {
            camp = ObjCampType.Friend;
        } else
        {
            camp = ObjCampType.Enemy;
        }
        
        return camp;
    }

    public override void OnClickLeave()
    {
        PluginMM.scene.ShowLeaveBehaviour(null, null);
    }

    void ReceiveRank()
    {
        if (model.rank != 0)
        {
            if (_leaveAction == null)
            {
                _leaveAction = LeaveAfterResult;
            }
            NvshenResultPanel.ShowPanel(_leaveAction);
        } else
        {
            PluginMM.scene.LeaveCurrentBehaviour();
        }
    }

    static void LeaveAfterResult()
    {
        PluginMM.scene.LeaveCurrentBehaviour();
    }

    /// <summary>
    /// Uses the tanmu panel stored by EnterScene, so it must only be called after the scene has
    /// been entered.
    /// </summary>
    public void SetTanmuWordOnce()
    {
        _tanmu._input.placeholder.GetComponent<Text>().SetActive(true);
        _tanmu._input.placeholder.SetText(Lang.GetString("NvshenPartyHelper.TanmuPlaceHolder"));
    }
}
