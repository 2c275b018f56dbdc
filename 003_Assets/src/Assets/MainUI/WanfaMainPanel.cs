/*
 * Drives the play-mode main tab panel and maps an activity's label type to the key of the tab it
 * belongs under. The static GetTabNameByLabelType switches on the activity's label type, and
 * AddLeftFlags sets or clears a red dot keyed by a prefix plus a button id. The lifecycle
 * overrides handle the rest: OnInit starts the PK server connection, OnInitComp sets up one
 * component, and OnShow refreshes red dots, requests join info, adds double-reward marks and shows
 * one button. OnClick opens the activity-times panel from that same button, and ModifyFlags
 * mirrors the panel's flag list onto the bottom-menu button.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using UnityEngine;

internal class WanfaMainPanel : MPanelSelTab
{
    private MoneyBarLogic _moneybar;
    // label types of the test / rank copies: values not fixed by the code, distinct from CopySingleDB's
    private const int COMMON_TEST_BEGIN_TYPE = 1025;
    private const int ELITE_RANK_BEGIN_TYPE = 1026;
    private const int COMMON_RANK_BEGIN_TYPE = 1027;

    private DailyWanfaUILogic _dailyWanfaLogic;
    private BossHomeListUILogic _boss_home_logic;
    private YewaiEnterUILogic _yewai_enter_logic;
    public WanfaSublineLogic _subline_logic;
    private WanfaHuodongLogic _huodong_logic;
    private ShengyuanLogic _shengyuan_logic;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetTabNameByLabelType(object abase)
    {
        string key = null;

        // The argument is cast straight to ActiveBase, so passing any other type throws
        // InvalidCastException before any key is chosen.
        int label_type = ((ActiveBase) abase).label_type;

        switch (label_type)
        {
            case CopySingleDB.ELITE_SINGLE_COPY:
                key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(742220);
                break;
            case CopySingleDB.COMMON_SINGLE_COPY:
                key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(742220);
                break;

            case HUODONG.HUODONG_GIFT_SEND:
                key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(328764);
                break;
            case 1013:
                key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(735);
                break;
            case 1014:
                // Label type 1014 is split further by activity id: the three listed ids get their
                // own keys and any other id gets a fourth.
                if (AnnounceData.SHENSHOU_UPGRADE == ((ActiveBase) abase).id) {
                    key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(904664);
                }
                else if (AnnounceData.SHENSHOU_COMPOSE == ((ActiveBase) abase).id) {
                    key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(904649);
                }
                else if (AnnounceData.SHENSHOU_DANLIAN == ((ActiveBase) abase).id) {
                    key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(904676);
                }
                else {
                    key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(904725);
                }
                break;
            // No key is assigned here, so for label type 1016 the method returns null and callers
            // must handle that.
            case 1016:
                break;

            case CopySingleDB.STORY_COPY:
                key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(204561);
                break;
            // All these copy types share one key with the single-copy cases and the default
            // branch.
            case CopySingleDB.ELITE_BEGIN_MONEYFIGHT:
            case CopySingleDB.ELITE_BEGIN_LIFERACE:
            case CopySingleDB.ELITE_COPY:
            case CopySingleDB.COMMON_COPY:
            case CopySingleDB.DAILY_COPY:
            case CopySingleDB.RANK_LEVEL_COPY:
            case CopySingleDB.ELITE_BEGIN_NORMRACE:
            case COMMON_TEST_BEGIN_TYPE:
            case ELITE_RANK_BEGIN_TYPE:
            case COMMON_RANK_BEGIN_TYPE:
                key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(742220);
                break;
            case CopySingleDB.MID_AUTUMN_COPY:
            {
                key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520168);
            }
                break;
            case CopySingleDB.GONGLUE_COPY:
            {
                key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(735);
            }
                break;
            // An unknown label type is logged with its type, id and title, then falls back to the
            // shared copy key rather than returning null.
            default:
                Log.LogError("未知的默认标签类型,not impl,{0},{1},{2}", ((ActiveBase) abase).label_type, ((ActiveBase) abase).id,
                    ((ActiveBase) abase).game_title);
                key = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(742220);
                break;
        }
        return key;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnCollectDepends(ResPack pack)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInitComp(string id)
    {
        base.OnInitComp(id);
        // The base setup always runs first, but only the one matching component id gets the extra
        // setup below; every other id returns here.
        if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(705878))
        {
            return;
        }
        SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512748), false);

        // Ties this child to function 221, so its visibility follows whether that function is
        // open.
        SetFuncOpen(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512784), 221);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        PluginMM.globak_pk.TryConnectPkServer();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        YewaiEnterUILogic.CheckRedDot();
        PluginMM.wanfa.model.SendWanfaCanJoinInfo();

        GameObject go_bar;
        // Each reward id (1 and 107) gets its x2 mark only while its global double reward is open;
        // go_bar is reused for both lookups.
        if (DoubleRewardUtils.IsGlobalOpen(1))
        {
            go_bar = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(742251), false, true);
            DoubleRewardUtils.AddFlag_x2(1, go_bar,
                new Vector2(0, 1),
                new Vector2(0, -15));
        }
        if (DoubleRewardUtils.IsGlobalOpen(107))
        {
            go_bar = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(580648), false, true);
            DoubleRewardUtils.AddFlag_x2(107, go_bar,
                new Vector2(0, 1),
                new Vector2(0, -15));
        }

        bool isFuncOpenBaofeng = false;

        // The button shows only when all seven functions are open; the && chain stops at the first
        // closed one, leaving the flag false.
        if (PluginMM.func_open.IsFuncOpen(75)
            && PluginMM.func_open.IsFuncOpen(50)
            && PluginMM.func_open.IsFuncOpen(52)
            && PluginMM.func_open.IsFuncOpen(53)
            && PluginMM.func_open.IsFuncOpen(181)
            && PluginMM.func_open.IsFuncOpen(120)
            && PluginMM.func_open.IsFuncOpen(208)
            )
        {
            isFuncOpenBaofeng = true;
        }

        // This is the same child whose click OnClick handles, so hiding it here also blocks that
        // path.
        SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512808), isFuncOpenBaofeng);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnRepeat(string id)
    {
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ModifyFlags(List<FlagInfo> list)
    {
        var btn_id = MainUIUtils.GetMenuFlagId(BottomMenuType.WanFa);

        // Only whether the list has entries matters, not its contents: null or zero entries
        // removes the bottom-menu dot, and two entries shows it at offset (-17, -17).
        if (list == null || list.Count <= 0)
            UILogic.RemoveFlag(btn_id);
        else
            UILogic.AddFlag(btn_id, FlagType.RedDot, null, false, -17, -17);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddLeftFlags(object btn_id, bool add)
    {
        // btn_id is cast to string, so a non-string argument throws; removing a dot needs the same
        // btn_id that added it, because both build the same flag_id.
        string flag_id = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(704229) + (string) btn_id;

        if (add)
        {
            UILogic.AddFlag(flag_id, FlagType.RedDot, null, false, -14, -19);
        }
        else
        {
            UILogic.RemoveFlag(flag_id);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        // Each call creates a new ActivityTimesPanel instance and shows it.
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512808))
        {
            ActivityTimesPanel panel = new ActivityTimesPanel();
            panel.Show();
        }
    }
}
