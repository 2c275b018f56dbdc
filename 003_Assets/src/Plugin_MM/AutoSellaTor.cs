/*
 * Runs an endless test auto-play script while App.is_test_169 is set, driving the game's own
 * controllers and panels instead of player input. StartOrStop toggles one shared Task that runs
 * _Start. Each round, _Start waits for the main city and scene load, clears the top panel, tops up
 * an item through GM commands, then runs one randomly chosen routine: a tollgate fight, a subline
 * fight, or a tour of UI panels. _ClickAndHidePanel is the common step that clicks listed controls
 * on the topmost panel and hides it.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal static partial class AutoSellaTor {
  /// <summary>
  /// Each flag enables one branch of GetRandomOperation; a disabled branch returns null and _Start
  /// simply draws again.
  /// </summary>
  public static bool auto_fight_tollgate = true;
  public static bool auto_fight_subline = true;
  public static bool auto_open_ui = true;

  /// <summary>
  /// Created on the first StartOrStop call and then reused, so IsRuning and StartOrStop always see
  /// the same task.
  /// </summary>
  private static Task _task;


  /// <summary>
  ///   //挂机中
  /// </summary>
  public static bool IsRuning {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      // The null check lets IsRuning be read before StartOrStop has ever created the task.
      return null != _task && _task.IsRunning;
    }
  }


  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void StartOrStop() {
    // Outside that test mode the call returns at once, so the script can neither start nor stop.
    if (!App.is_test_169) return;

    if (null == _task)
      _task = new Task(true);

    // Acts as a toggle: one call starts _Start, and the next call stops it.
    if (!_task.IsRunning)
      _task.Start(_Start());
    else
      _task.Stop();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private static IEnumerator _Start() {
    Log.LogInfo("开始自动玩");
    PluginMM.chat_sys.ProcessGMCommand("/at_level 500");
    PluginMM.task_guide.enabled = false;

    // The callback registered here re-enables task_guide, undoing the disabling just above when
    // the script ends.
    Task.SetLeave(() => {
      //结束脚本
      Log.LogInfo("结束自动玩");
      PluginMM.task_guide.enabled = true;
    });

    var mainCity = PluginMM.mainCity;
    // This loop has no exit of its own; it ends only when the task is stopped.
    for (;;) {
      Log.LogInfo("开始玩");
      while (!mainCity.IsActive) yield return 1000;
      while (PluginMM.scene.IsEntering) yield return 1000;
      // Clears whatever panel is on top before the round begins.
      yield return Task.Call(_ClickAndHidePanel());

      PluginMM.chat_sys.ProcessGMCommand("/at_vip 15");
      // Keeps that item in stock before every round.
      CheckEquipNum(21010120, 10);
      yield return 1000;

      IEnumerator operation;
      while (null == (operation = GetRandomOperation())) yield return 1000;
      yield return Task.Call(operation);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private static IEnumerator GetRandomOperation() {
    // The integer Range excludes its upper bound, so r is 0, 1 or 2 and the default case is never
    // reached.
    var r = UnityEngine.Random.Range(0, 3);
    switch (r) {
      case 0:
        return auto_fight_tollgate ? _FightTollgate() : null;
      case 1:
        return auto_fight_subline ? _FightSubline() : null;
      case 2:
        return auto_open_ui ? _OpenUI() : null;
      default:
        return null;
    }
  }

  /// <summary>
  ///   确保某个装备有足够数量
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void CheckEquipNum(int equip_id, int num) {
    // The refill is ten times the threshold: with num 10 and 3 held, it adds 100 and does not top
    // up to exactly num.
    if (PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false) < num) {
      var cmd = string.Format("/add_item {0} {1}", equip_id, num * 10);
      PluginMM.chat_sys.ProcessGMCommand(cmd);
    }
  }

  /// <summary>
  ///   开关UI界面
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static IEnumerator _OpenUI() {
    // Each panel is opened and then handed to _ClickAndHidePanel, so the panels are visited
    // strictly one after another in this fixed order.
    PluginMM.role.ShowHeadDetaillPanel();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.vip.ShowVipPanel();
    // Named ids are clicked in the order given on the panel just opened, before that panel is
    // hidden.
    yield return Task.Call(_ClickAndHidePanel("LeftButton", "RightButton"));

    PluginMM.target.ShowPanel();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.voucher.ShowFirstCharge();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.voucher.ShowCharge();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.activityMainCtrl.ShowMainPanel();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.goddess.ShowSignPanel();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.sign.show8dayPanel();
    yield return Task.Call(_ClickAndHidePanel());

    TiliRewardPanel.ShowReward();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.opeActivity.showActivityPanel(0);
    yield return Task.Call(_ClickAndHidePanel("panel-open_activity", "table_bag"));

    PluginMM.shop.ShowPanel("ShopRecharge", 0);
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.role.ShowMainRolePanel(UIInfo.ROLE_GENERORZE_STRENGTHEN, "");
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.packageControl.ShowPackagePanel(1);
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.pet.ShowMainPanel();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.petEquipControl.ShowMainPanel();
    yield return Task.Call(_ClickAndHidePanel("backBtn", "EquipBagPanel"));

    PluginMM.equip_strong_ctrl.ShowMainPanel();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.gang.EnterGangView("", 0);
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.trade.ShowMainPanel();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.goddess.ShowGoddessPanel(null, 0);
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.toplist.ShowMainPanel();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.zuoqi.ShowZuoqiPanel();
    yield return Task.Call(_ClickAndHidePanel("Button_LV", "Button_JieJie", "Button_XingTu"));

    PluginMM.friend.ShowPanel("Friend");
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.system.ShowSetgingPanel();
    yield return Task.Call(_ClickAndHidePanel("Btn_Allow_Other_AddFriend", "Btn_Close2"));

    PluginMM.tollgate_ui_main.CheckAndShowTollgate();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.wanfa.ShowMainPanel();
    yield return Task.Call(_ClickAndHidePanel("PanelServerList", "PanelWanFaMiJing", "toggle_button_huodong",
      "PanelWanFaHuoDong", "ForwardBtn"));

    PluginMM.dailytask.ShowDailyTask();
    yield return Task.Call(_ClickAndHidePanel());

    PluginMM.chat_sys.OpenChatDlg();
    yield return Task.Call(_ClickAndHidePanel("table_growth_btn", "table_chat_btn"));
  }

  /// <summary>
  ///   循环点击一组按钮组合
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static IEnumerator _ClickAndHidePanel(params string[] click_ids) {
    // The first wait gives the panel the caller just opened time to become the top active one.
    yield return 1000;

    MyPanel2 panel = UIManager.FindTopOnlyActive() as MyPanel2;
    // If there is no top MyPanel2, it is hidden, or its depth is below 3000, nothing is clicked
    // and nothing is hidden.
    if (null == panel || !panel.Visible || panel.depth < 3000) yield break;

    foreach (var p in click_ids) {
      // A null id stops the clicking early, but the panel is still hidden afterwards.
      if (null == p) break;
      panel.Debug_Click(p);
      yield return 1000;
    }

    panel.PlayHide();
    yield return 1000;
  }

  /// <summary>
  ///   打副本
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static IEnumerator _FightTollgate() {
    TollgateControl tollgate = PluginMM.tollgate;
    // Picks an id from 301001 to 301009, because the upper bound is excluded.
    int tollgateID = UnityEngine.Random.Range(301001, 301010);
    var entry = DB.SceneBaseMap[tollgateID];

    Log.LogInfo("开始打副本");
    PluginMM.tollgate_ui_main.CheckAndShowTollgate();
    yield return 1000;

    Log.LogInfo("副本 开始打");
    tollgate.ShowTollgateRaidPanel(tollgateID);
    yield return 1000;

    // Retries until the raid panel exists and its BtnStop click reports success; there is no limit
    // on the retries.
    for (;;) {
      yield return 1000;
      TollgateRaidPanel tollgateRaidPanel = UIManager.FindPanel<TollgateRaidPanel>();
      if (null != tollgateRaidPanel && tollgateRaidPanel.Debug_Click("BtnStop")) break;
      Log.LogInfo("2打开副本");
    }

    Log.LogInfo("1打开副本");
    yield return 1000;

    Log.LogInfo("副本 等待进入");
    while (!tollgate.IsActive) yield return 1000;
    while (PluginMM.scene.IsEntering) yield return 1000;
    // Waits longer after the scene has loaded so an opening NPC dialogue can appear before it is
    // checked.
    yield return 3000;

    NpcTalkPanel npcTalkPanel = UIManager.FindPanel<NpcTalkPanel>();
    if (npcTalkPanel != null) {
      Log.LogInfo("副本 对话");
      npcTalkPanel.Debug_OnClick("");
      yield return 1000;
    }

    // Each pass handles at most one end-of-fight panel, so reward, card flip and close steps run
    // over successive passes until the tollgate is no longer active.
    while (tollgate.IsActive) {
      yield return 1000;

      if (!tollgate.IsEnd) continue;

      // After a loss it does not click anything and keeps polling until the tollgate closes on its
      // own.
      if (tollgate.GetPkResult() == PkResult.Lost) {
        Log.LogError("副本 失败了我们等着时间");
        continue;
      }

      TollgatePassOKPanel panel_pass_ok = UIManager.FindPanel<TollgatePassOKPanel>();
      if (null != panel_pass_ok) {
        Log.LogInfo("副本 通关奖励");
        panel_pass_ok.Debug_OnClick("");
        continue;
      }

      //翻牌
      TollgateFanPaiPanel panel_fanpai = UIManager.FindPanel<TollgateFanPaiPanel>();
      // Card-flip steps run only while that panel is present.
      if (null == panel_fanpai) continue;

      if (panel_fanpai.Debug_Click("BtnReturn")) {
        Log.LogInfo("副本 翻牌");
        yield return 3000;
      }

      if (panel_fanpai.Debug_Click("BtnTakeReward")) {
        Log.LogInfo("副本 再翻牌");
        yield return 3000;
      }

      Log.LogInfo("副本 离开翻牌");
      // Closes the flip panel with Debug_OnClick rather than Debug_Click, whichever of the two
      // buttons succeeded.
      panel_fanpai.Debug_OnClick("BtnClose");
    }
  }


  /// <summary>
  ///   打支线副本
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static IEnumerator _FightSubline() {
    SublineControl subline = PluginMM.subline;

    PluginMM.wanfa.ShowMainPanel();
    yield return 1000;

    // Picks an id from 30101 to 30103; the same value is used for the team list and for the team
    // created next.
    int sublineID = UnityEngine.Random.Range(30101, 30104);
    PluginMM.team.ShowTeamList(0, sublineID);
    yield return 1000;

    //小队
    PluginMM.team.CreateTeam((uint)sublineID, false);
    yield return 1000;

    PluginMM.team.model.SendRefreshRobot();
    yield return 1000;

    PluginMM.team.ReqRobot();
    yield return 1000;

    PluginMM.team.EnterGame();
    Log.LogInfo("一键领取开始打支线副本");

    while (!subline.IsActive) yield return 1000;
    while (PluginMM.scene.IsEntering) yield return 1000;
    yield return 1000;

    // Hands the fight inside the scene over to autoPlay; this routine only watches for the end.
    PluginMM.autoPlay.StartScenePlay(0f);

    while (subline.IsActive) {
      yield return 1000;

      if (!subline.IsEnd) continue;

      if (subline.GetPkResult() == PkResult.Lost) {
        Log.LogError("支线副本 失败了我们等着时间");
        // Unlike the tollgate routine, a loss ends this routine at once and control returns to
        // _Start for the next round.
        yield break;
      }

      TollgatePassOKPanel panel_pass_ok = UIManager.FindPanel<TollgatePassOKPanel>();
      if (null != panel_pass_ok) {
        Log.LogInfo("副本 通关奖励");
        // There is no continue here, so the loop just polls again until the subline is no longer
        // active.
        panel_pass_ok.Debug_OnClick("");
      }
    }
  }
}
