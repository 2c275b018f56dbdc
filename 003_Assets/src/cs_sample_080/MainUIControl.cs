/*
 * Drives the main game screen. OnAppInit builds the main panel and standalone panels, then copies
 * references to the bars held by the main panel; members using those fields depend on it.
 * ShowMainUI asks the current scene behavior for a UI mode and a button mode and passes both to
 * every registered MainUIPanelBase, while OnRestart passes None. Button requests are routed by
 * flag group to one bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using mainui;

/// <summary>
/// UI控制类
/// </summary>
class MainUIControl : Control
{
    #region 字段

    /// <summary>
    /// main_panel holds the menus, button bars, skill bar and small map copied into the fields
    /// below.
    /// </summary>
    public MainUIPanel main_panel;                  //主界面背景
    public LeftSideBar left_side_bar;               //左侧信息栏
    public RightMenu right_menu;                    //右侧菜单栏
    public MoveBar move_bar;                        //操作栏（摇杆等）
    public RightTipBar right_tipbar;                //右侧任务提示栏
    public BackgroundPanel background_panel;        //背景面板（战斗中，人物显示时背景变灰）
    public LowBloodPanel low_blood_panel;           //死亡状态黑边特效面板
    public WarnPanel warning_panel;                 //警报特效面板
    public PropChangePanel prop_change_panel;       //属性变化特效面板

    public MenuBar_Top top_menu;                    //顶部菜单栏
    public MenuBar_Top2 top_menu2;                  //修真顶部菜单栏
    public MenuBar_Bottom bottom_menu;              //底部菜单栏

    public ButtonBar_TopLeft top_left_bar;          //左上按钮栏
    public ButtonBar_TopLeft2 top_left_bar2;        //修真左上按钮栏
    public ButtonBar_TopRight top_right_bar;        //右上按钮栏
    public ButtonBar_RightSide right_bar;           //右侧按钮栏

    public SkillBarLogic skill_bar;                 //技能栏
    public SmallMapLogic small_map;                 //小地图栏

    public readonly string UIRidea = "UIRidea";     //情缘礼物红点的标记ID; name-as-value
    public readonly string UIRidea1 = "UIRidea1";   //离婚状态红点的标记ID; name-as-value

    #endregion

    #region 对外

    /// <summary>
    /// 初始化
    /// </summary>
    public override void OnAppInit()
    {
        // Created first because the bar fields below are read from it.
        main_panel = new MainUIPanel();

        left_side_bar   = new LeftSideBar();
        right_menu      = new RightMenu();
        move_bar        = new MoveBar();
        right_tipbar    = new RightTipBar();
        background_panel= new BackgroundPanel();

        low_blood_panel = new LowBloodPanel();
        prop_change_panel = new PropChangePanel();

        top_menu        = main_panel.top_menu;
        top_menu2       = main_panel.top_menu2;
        bottom_menu     = main_panel.bottom_menu;
        top_left_bar    = main_panel.top_left_bar;
        top_left_bar2   = main_panel.top_left_bar2;
        top_right_bar   = main_panel.top_right_bar;
        right_bar       = main_panel.right_bar;
        skill_bar       = main_panel.skill_bar;
        small_map       = main_panel.small_map;
    }

    public override void OnRestart()
    {
        // None overlaps no panel's mode, so every registered panel is hidden before the tip bar's
        // data is cleared.
        ShowByMode(MainUIMode.None, MainButtonMode.None);
        right_tipbar.clearTipData();
    }

    /// <summary>
    /// 显示所有 ui
    /// </summary>
    public IEnumerator ShowInitPanels()
    {
        // Each field is passed by ref, so the helper may assign the reference it holds.
        ShowPanelIfHide(ref PluginApp.head_info_panel);			//显示头顶头像面板
        ShowPanelIfHide(ref PluginApp.fight_text_panel);		//战斗伤害文本飘字
        ShowPanelIfHide(ref background_panel);	//显示紧贴主界面背景
        ShowPanelIfHide(ref prop_change_panel);					//加载属性变化特效

        //等待各面板显示完成
        while (!PluginApp.head_info_panel.Visible)
            yield return null;
        // The head info panel must also report its cache done; each loop yields one frame per
        // check.
        while (!HeadInfoPanel.IsCacheDone)
            yield return null;
        while (!PluginApp.fight_text_panel.Visible)
            yield return null;
        while (!background_panel.Visible)
            yield return null;
        while (!prop_change_panel.Visible)
            yield return null;
    }

    /// <summary>
    /// 主界面显示
    /// </summary>
    public void ShowMainUI()
    {
        ISceneBehavior behavior = PluginMM.scene.CurrentBehavior;
        // Each behavior query is bracketed by its own labelled VFWatcher.Start and Check, so the
        // two calls are watched separately.
        VFWatcher.Start(behavior, "ShowMainUI 检查死锁");
        MainUIMode ui_mode = behavior.GetMainUIMode();
        VFWatcher.Check();
        VFWatcher.Start(behavior, "CurrentBehavior 检查死锁");
        MainButtonMode btn_mode = behavior.GetMainButtonMode();
        VFWatcher.Check();

        Log.LogGameState("ShowMainUI:{0} {1}", ui_mode,btn_mode);
        ShowByMode(ui_mode, btn_mode);
    }

    /// <summary>
    /// 隐藏聊天信息窗
    /// </summary>
    public void HideChatList()
    {
        //聊天窗
        main_panel.ShowLogic(main_panel.chat_bar, false);
        //聊天按钮
        main_panel.ShowLogic(main_panel.pigeon_logic, false);
        // bottom_bar2 is also the bar GetButtonBar returns for voice buttons.
        main_panel.ShowLogic(main_panel.bottom_bar2, false);
    }

    #endregion

    //根据模式显示
    void ShowByMode(MainUIMode ui_mode, MainButtonMode btn_mode)
    {
        // The list holds every MainUIPanelBase constructed so far, in construction order, since
        // each adds itself in its constructor.
        foreach (MainUIPanelBase panel in MainUIPanelBase._main_ui_list)
        {
            panel.ShowByMode(ui_mode, btn_mode);
        }

        // The fly-icon panel gets only the UI mode, after all panels are updated.
        MenuIconFlyPanel.OnMainUIModeChange(ui_mode);
    }

    #region 特效

    /// <summary>
    /// 显示UI特效（属性变化）
    /// </summary>
    /// <param name="res_id"></param>
    /// <returns></returns>
    public SimpleEffect PlayEffect(string res_id, float wait = 0f)
    {
        // Only res_id and wait vary; the other arguments are fixed.
        return prop_change_panel.PlayEffect(res_id, null, Vector2.zero, 5f, -5, wait);
    }

    public void showWarningPanel(bool showflag)
    {
        //绘画警报提示
        if (showflag == true)
        {
            //黑边提示未显示时才显示警报
            bool isOn = !low_blood_panel.IsShow;

            // While the low blood panel shows, the warning is skipped and only an info line is
            // logged.
            if (isOn)
            {
                ShowPanel<WarnPanel>(ref warning_panel);
            }
            else
            {
                Log.LogInfo("testlow_showWarningPanel");
            }
        }
        else if (showflag == false)
        {
            ShowPanel<WarnPanel>(ref warning_panel, false);
        }
    }

    #endregion

    #region 主界面按钮

    /// <summary>
    /// 打开某功能按钮
    /// </summary>
    /// <param name="type"></param>
    /// <param name="bShow"></param>
    public void OpenButton(MainButtonMode type, bool bShow)
    {
        // The result of GetButtonBar is used without a null check, so type must fall in one of its
        // groups.
        this.GetButtonBar(type).SetIconLogicOpen(type, bShow);
    }

    /// <summary>
    /// 功能按钮播放特效
    /// </summary>
    /// <param name="type"></param>
    /// <param name="bPlay"></param>
    public void PlayEffect(MainButtonMode type, bool bPlay)
    {
        this.GetButtonBar(type).PlayEffect(type, bPlay);
    }

    /// <summary>
    /// 主按钮版
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public ButtonBar_Base GetButtonBar(MainButtonMode type)
    {
        ButtonBar_Base bar;
        // Groups are tested in order and the first overlap wins, so a type touching several groups
        // goes to the earliest.
        if ((type & MainButtonMode._Combine_TopLeft) != 0)
        {
            //左上角按钮
            bar = this.top_left_bar;
        }
		else if ((type & MainButtonMode._Combine_TopLeft2) != 0)
		{
			bar = this.top_left_bar2;
		}
        else if ((type & MainButtonMode._Combine_TopRight) != 0)
        {
            //右上角按钮
            bar = this.top_right_bar;
        }
        else if ((type & MainButtonMode._Combine_RightSide) != 0)
        {
            //右侧按钮
            bar = this.right_bar;
        }
        else if ((type & MainButtonMode._Combine_Voice) != 0)
        {
            //聊天按钮
            bar = this.main_panel.bottom_bar2;
        }
        else
        {
            bar = null;
        }
        return bar;
    }

    #endregion
}


static class MainUIUtils
{
    /// <summary>
    /// 得到VIP SpriteID
    /// </summary>
    /// <param name="vip"></param>
    /// <returns></returns>
    public static string GetVipSpriteId(int vip)
    {
        // For vip 3 this returns file_num_vip_3; the number is appended as is.
        return "file_num_vip_" + vip;
    }

    public static void SetSprite_Vip(this object img, int vip)
    {
        string id = GetVipSpriteId(vip);
        // img is typed object but cast to Image, so any other type throws InvalidCastException.
        mygui_ext.SetSprite((UnityEngine.UI.Image)img, id);
    }
    public static void SetSprite_Vip(this object go, object id, int vip)
    {
        // Finds the Image child named id under go, then sets its VIP sprite.
        SetSprite_Vip(mygui_ext.FindChild<UnityEngine.UI.Image>((GameObject)go, (string)id, false, true), vip);
    }
    /// <summary>
    /// 得到标记ID
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetMenuFlagId(TopMenuType type)
    {
        // The enum name is lower-cased, so a member named Shop gives icon_menu_shop; the overloads
        // share this prefix.
        return "icon_menu_" + type.ToString().ToLower();
    }

    /// <summary>
    /// 得到标记ID
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetMenu2FlagId(TopMenuType2 type)
    {
        return "icon_menu_" + type.ToString().ToLower();
    }

    /// <summary>
    /// 得到标记ID
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetMenuFlagId(BottomMenuType type)
    {
        return "icon_menu_" + type.ToString().ToLower();
    }
}
