/*
 * Drives the family battle scene registered as behaviour 55. EnterScene subscribes ShowFubenUI and
 * ShowResultUI to the jiazu model's subline data and finish events, and LeaveScene removes them,
 * so the two calls must stay paired. The first data update fixes the game type and opens the ghost
 * panel for type 1 or the mirror panel for any other type. A positive end time starts a single
 * countdown. For type 2, each side's door opens once and a marker effect tracks whether that side
 * is dead. ShowResultUI shows the result panel and, for type 2, swaps any remaining markers for a
 * second effect.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;
using scenario;

// 家族战
class JiazuBattleControl : SceneBehavior
{
    JiaZuModel _model;

    JiazuBattleMirrorPanel _mirror;
    JiazuBattleGhostPanel _ghost;
    JiazuBattleResultPanel _result;
    TimerPanel _counter_panel;
    /// <summary>
    /// Zero means no type has been chosen yet. The first subline data sets it, so the panel opens
    /// only once per visit, and EnterScene and LeaveScene reset it.
    /// </summary>
    int _game_type = 0;

    /// <summary>
    /// These record doors that are already open, so the animation sampling and the block removal
    /// run only once per visit.
    /// </summary>
    bool leftopen;
    bool rightopen;
    /// <summary>
    /// Blocks re-entry while ShowFubenUI is still running.
    /// </summary>
    bool isrunning;

    /// <summary>
    /// Found by scene path on first use and then cached; neither EnterScene nor LeaveScene clears
    /// them.
    /// </summary>
    GameObject _door01_1;
    GameObject _door01_2;
    GameObject _door02_1;
    GameObject _door02_2;

    /// <summary>
    /// Marker effects at each side's position; null means no marker is shown.
    /// </summary>
    SimpleEffect _effect1;
    SimpleEffect _effect2;

    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(55, this);
    }

    public override bool HasTmpTitle(ObjBehaviour obj, out int title_id)
    {
        title_id = 0;
        return false;
    }

    // 进入该玩法(界面开启的时候进行相关数据初始化)
    public override void EnterScene()
    {
        _model = PluginMM.jiazu.model;

        _effect1 = null;
        _effect2 = null;
        _result = null;

        _game_type = 0;
        leftopen = false;
        rightopen = false;
        isrunning = false;

        _model.OnReceiveFubenData += ShowFubenUI;
        _model.OnReceiveSublineFin += ShowResultUI;
        // Called directly once so that data already in the model before subscribing is shown.
        ShowFubenUI();

        PluginMM.chat_sys.isFirstEnterJiazuFuben = true;
    }

    // 离开该玩法(界面关闭的时候进行相关数据缓存)
    public override void LeaveScene()
    {
        _model.OnReceiveFubenData -= ShowFubenUI;
        _model.OnReceiveSublineFin -= ShowResultUI;
        // Dropping the reference lets ShowFubenUI create a new countdown on the next visit.
        _counter_panel = null;
        _game_type = 0;
    }

    // 是否允许打开主界面(比如某些玩法想隐藏主界面可全屏显示)
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }

    public override ReliveConf GetShowRelive()
    {
        ReliveConf conf;
        conf = new ReliveConf();
        conf.MoneyRelive = false;
        return conf;
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    //阵营类型
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType type;
        // Friend or enemy depends only on equal zhenyin values.
        bool is_same = self.zhenyin == target.zhenyin;
        if(is_same)
        {
            type = ObjCampType.Friend;
        }
        else
        {
            type = ObjCampType.Enemy;
        }
        return type;
    }

    // 功能按钮模式
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    // 点击左下角 离开ui
    public override void OnClickLeave()
    {
        PluginMM.scene.ShowLeaveBehaviour(null, null);
    }

    /** ui逻辑 **/

    public void ShowFubenUI()
    {
        //正在决斗的情况
        if(isrunning == true)
        {
            return;
        }
        isrunning = true;

        // With no data yet, the flag is cleared and the next data event retries.
        if(_model._subline_data == null)
        {
            isrunning = false;
            return;
        }

        if(_game_type == 0)
        {
            _game_type = _model._subline_data.game_type;

            if(_game_type == 1)
            {
                base.ShowPanel(ref _ghost, true);
            }
            else
            {
                base.ShowPanel(ref _mirror, true);
            }
        }

        if(_model._subline_data.end_time > 0)
        {
            //初次显示
            if(_counter_panel == null)
            {
                _counter_panel = new scenario.TimerPanel();
                // Converts the server end time to a game-clock deadline. For example, end_time
                // 1000 s with server time 970 s gives now + 30000 ms.
                _counter_panel.Init(TimeUtils.GetGameTimeMs() + (_model._subline_data.end_time - TimeUtils.GetServerTimeSec()) * 1000, 1, 30, 60);
                // The countdown hides itself when it reaches zero.
                _counter_panel.time_end_callback = _counter_panel.Hide;
                _counter_panel.Show();
            }
        }

        if(_game_type == 2)
        {
            if(_door01_1 == null)
            {
                _door01_1 = GameObject.Find("MenLeft/MenLeftR");
            }
            if(_door01_2 == null)
            {
                _door01_2 = GameObject.Find("MenLeft/MenLeftL");
            }
            if(_door02_1 == null)
            {
                _door02_1 = GameObject.Find("MenRight/MenRightR");
            }
            if(_door02_2 == null)
            {
                _door02_2 = GameObject.Find("MenRight/MenRightL");
            }

            PackFamily.subline_game2 data = _model._subline_data.game2;
            // Side sort_id 1 is treated as self and sort_id 2 as other.
            PackFamily.game2_side self = data.sides.Find(x => x.sort_id == 1);
            PackFamily.game2_side other = data.sides.Find(x => x.sort_id == 2);

            //左侧门动画
            if(leftopen == false && other.is_open)
            {
                leftopen = true;
                Animation door01_ani = _door01_1.GetComponentInFirstChild<Animation>();
                // Sampling at the clip's length jumps straight to the final open pose without
                // playing the animation.
                door01_ani.gameObject.SampleAnimation(door01_ani.clip, door01_ani.clip.length);
                Animation door01_ani2 = _door01_2.GetComponentInFirstChild<Animation>();
                door01_ani2.gameObject.SampleAnimation(door01_ani2.clip, door01_ani2.clip.length);
                // Removes the temporary block so that side can be passed.
                PluginMM.scene.RemoveTempBlock("lunse01");
            }

            //右侧门动画
            if(rightopen == false && self.is_open)
            {
                rightopen = true;
                Animation door02_ani = _door02_1.GetComponentInFirstChild<Animation>();
                door02_ani.gameObject.SampleAnimation(door02_ani.clip, door02_ani.clip.length);
                Animation door02_ani2 = _door02_2.GetComponentInFirstChild<Animation>();
                door02_ani2.gameObject.SampleAnimation(door02_ani2.clip, door02_ani2.clip.length);
                PluginMM.scene.RemoveTempBlock("temp_block_right");
            }

            //创建特效
            if(!(self.is_dead && other.is_dead))
            {
                Vector3 ep1 = PluginMM.scene.GetPos(self.x, self.y);
                // A dead side with no marker gets one. A living side with a marker has it cleared
                // through the effect's parent transform.
                if(self.is_dead && _effect1 == null)
                {
                    _effect1 = BaseApp.simpleEffect.AddEffect("effect/gameplay/zhenying/wh_jiazu_a_0006", ep1);
                }
                if(!self.is_dead && _effect1 != null)
                {
                    BaseApp.simpleEffect.ClearEffect(_effect1.transform.parent);
                    _effect1 = null;
                }

                Vector3 ep2 = PluginMM.scene.GetPos(other.x, other.y);
                if(other.is_dead && _effect2 == null)
                {
                    _effect2 = BaseApp.simpleEffect.AddEffect("effect/gameplay/zhenying/wh_jiazu_a_0006", ep2);
                }
                if(!other.is_dead && _effect2 != null)
                {
                    BaseApp.simpleEffect.ClearEffect(_effect2.transform.parent);
                    _effect2 = null;
                }
            }
        }

        // Shows the result from here only when finish data exists, _family is null and no result
        // panel has been shown yet.
        if(_model._subline_fin != null && _model._family == null && _result == null)
        {
            ShowResultUI();
        }

        isrunning = false;
    }

    public void ShowResultUI()
    {
        // Hides the UI for a 5000-length film view before the result appears.
        var panel = new scenario.FilmViewPanel(scenario.FilmViewType.HideUI, 5000);
        panel.Show();

        List<EquipItem> list = new List<EquipItem>();

        PackFamily.M2C_FAMILY_SUBLINE_FIN fin = _model._subline_fin;
        EquipUtils.EquipsHtArr2EquipItems(fin.rewards, list);

        int scene = 0;
        // The scene id comes from the current scene when _family is null, otherwise from the
        // family tree's fb entry.
        if(_model._family == null)
        {
            scene = PluginMM.scene.model.scene_id;
        }
        else
        {
            scene = _model._family.trees.fb.scene_id;
        }

        // Keeping the panel in _result stops ShowFubenUI from showing it again. Closing it stops
        // all scenarios and leaves the behaviour.
        _result = JiazuBattleResultPanel.Show(scene, fin.is_win, fin.time_long, list, () => 
        {
            PluginMM.scenario.StopAll();
            PluginMM.scene.LeaveCurrentBehaviour();
        });

        // Only game type 2 has markers to swap.
        if(_game_type != 2)
        {
            return;
        }

        PackFamily.subline_game2 data = _model._subline_data.game2;
        PackFamily.game2_side self = data.sides.Find(x => x.sort_id == 1);
        PackFamily.game2_side other = data.sides.Find(x => x.sort_id == 2);

        // A remaining marker is replaced by the 0007 effect at the same side's position and then
        // released.
        if(_effect1 != null)
        {
            Vector3 ep1 = PluginMM.scene.GetPos(self.x, self.y);
            BaseApp.simpleEffect.ClearEffect(_effect1.transform.parent);
            BaseApp.simpleEffect.AddEffect("effect/gameplay/zhenying/wh_jiazu_a_0007", ep1);
            _effect1 = null;
        }

        if(_effect2 != null)
        {
            Vector3 ep2 = PluginMM.scene.GetPos(other.x, other.y);
            BaseApp.simpleEffect.ClearEffect(_effect2.transform.parent);
            BaseApp.simpleEffect.AddEffect("effect/gameplay/zhenying/wh_jiazu_a_0007", ep2);
            _effect2 = null;
        }
    }

}//JiazuBattleControl
