/*
 * Runs the preparation phase of the Shengyu war scene. At app start the controller registers
 * itself with the scene system. On entering the scene it reads the war time info from the sheng_yu
 * model. If that info is missing, it offers an exit that leaves the current behaviour. Otherwise
 * it counts the seconds left until start and shows a countdown panel, keeping a reference so
 * LeaveScene can hide it. During this phase attacks are disabled and every object counts as a
 * friend.
 */
using mygui2;
using UnityEngine;

/// <summary>
/// 圣域争霸战准备阶段逻辑
/// </summary>
class ShengyuPreModel : Model
{
    // 将控制器的全局数据放到Model中
    public ShengyuPreControl control;
}

/// <summary>
/// 圣域争霸战准备阶段逻辑
/// </summary>
class ShengyuPreControl : SceneBehavior
{
    public ShengyuPreModel model;
    // 倒计时显示面板
    TimeCountDownPanel _count_panel;
    public override void OnAppInit()
    {
        // Registration must happen at app init so the scene system can route this scene sort to
        // this instance when the scene is entered.
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_SHENYUWAR_PRE, this);
    }

    /// <summary>
    /// 进入场景
    /// </summary>
    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "ShengyuPreControl");

        PackShenYuWar.B2C_SHENYUWAR_TIME time = PluginMM.sheng_yu.model.TimeInfo;
        string tip = "";

        // Without time info nothing can be counted down, so the only choice given is the exit
        // button, which leaves the current behaviour.
        if (time == null)
        {
            CommonMessagePanel.ShowCustom1("", "此幻境暂时关闭", Lang.GetString("退出"),
                () => PluginMM.scene.LeaveCurrentBehaviour(),
                  null, 5);
            return; 
        }
        
        // 活动开始时间
        int start = time.start_time;
        // 当前时间
        int cur = (int)(TimeUtils.GetServerTimeMs() / 1000);
        // 剩余时间
        int left = start - cur;

        // 活动还没开始，显示倒计时
        if (left > 0)
        {
            // Times are in whole seconds, with milliseconds truncated. For example, with
            // start_time 1000 and a server time of 994,500 ms, cur is 994 and left is 6, so this
            // branch shows a 6-second countdown. Only scene 90019 uses the second hint key.
            if (PluginMM.scene.model.scene_id != 90019)
            {
                //提示：右侧倒计时：还有{tm}秒，战斗开始！
                tip = Lang.GetString("shengyu_zhunbeizhong_hint");
            }
            else
            {
                tip = Lang.GetString("shengyu_zhunbeizhong");
            }

            // 显示提示
            _count_panel = TimeCountDownPanel.ShowMMSS(tip, left, delegate()
            { 
            }, true);
        }
        else
        {
            // Once the start time has passed, no countdown is shown, and any panel still held is
            // hidden.
            if (_count_panel != null)
            {
                _count_panel.Hide();
            }
        }
    }
  
    /// <summary>
    /// 离开场景
    /// </summary>
    public override void LeaveScene()
    {
        if (_count_panel != null)
        {
            _count_panel.Hide();
        }
        // Dropping the reference stops a later Leave or Enter from hiding a panel that belongs to
        // an earlier visit.
        _count_panel = null;
    }
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }
    public override bool IsCanAttack()
    {
        return false;
    }
    /// <summary>
    /// 获取对象间的阵营关系
    /// </summary>
    /// <param name="self"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // Every pair of objects is reported as friendly, which matches IsCanAttack returning
        // false.
        return ObjCampType.Friend;
    }
    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

}
