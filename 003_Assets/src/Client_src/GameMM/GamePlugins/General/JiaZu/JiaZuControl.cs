/*
 * Runs the family (JiaZu) feature's controller. At app start it subscribes to family-model, chat
 * and counter events. It opens the feature's panels on demand, maps numeric type codes to
 * localized names, and recomputes one red-dot flag on the friend panel's left tab. updateRedflag
 * handles the invited-list, counter, red-flag and my-family events, so any of them re-evaluates
 * every condition from scratch. Chat invite links become join requests, and join results are shown
 * as tips.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using mygui2;

public class JiaZuControl : Control
{
    public JiaZuModel model;
    public JiaZuCreatePanel _create_panel;
    public JiaZuApplyPanel _apply_panel;
    public JiaZuInviteFriendPanel _invite_friend_panel;
    public JiaZuInvitedPanel _invited_panel;
    public JiaZuAddIntroPanel _add_intro_panel;
    public JiaZuPlantPanel _plant_panel;

    public override void OnAppInit()
    {
        // Several events share updateRedflag as their handler, and this class never removes any of
        // these subscriptions.
        PluginMM.jiazu.model.OnReceiveInvitedList += new Action(updateRedflag);//收到列表
        PluginMM.jiazu.model.OnreceiveFamilyJoin += new Action<int, int>(ShowJoinTips);//申请加入家族成功
        PluginMM.chat_sys.model.OnClickLinkEvent += new Action<string>(OnClickChatLink);//邀请加入家族
        PluginMM.counter.model.CountersChangeEvent += new Action(updateRedflag);
        PluginMM.jiazu.model.OnChangeRedFlag += new Action(updateRedflag);
        PluginMM.jiazu.model.OnReceiveMyFamily += new Action(updateRedflag);
    }

    #region UI

    public void ShowCreatePanel()
    {
        // The field is passed by ref, which lets ShowPanel read and replace the cached panel
        // instance stored in it.
        ShowPanel<JiaZuCreatePanel>(ref _create_panel);
    }

    public void ShowApplyPanel()
    {
        ShowPanel<JiaZuApplyPanel>(ref _apply_panel);
    }

    public void ShowInviteFriendPanel()
    {
        ShowPanel<JiaZuInviteFriendPanel>(ref _invite_friend_panel);
    }

    public void ShowInvitedPanel()
    {
        ShowPanel<JiaZuInvitedPanel>(ref _invited_panel);
    }

    public void ShowAddIntroPanel()
    {
        ShowPanel<JiaZuAddIntroPanel>(ref _add_intro_panel);
    }

    public void ShowPlantPanel()
    {
        ShowPanel<JiaZuPlantPanel>(ref _plant_panel);
    }

    /// <summary>
    /// Codes 1 and 2 map to localized strings, while 3 and any other value return an empty string.
    /// </summary>
    public string GetJiaZuTypeName(int type)//1主干2旁支
    {
        string name = "";
        if (type == 1)
        {
            name = Lang.GetString("商人");
        }
        else if (type == 2)
        {
            name = Lang.GetString("成员");
        }
        else if (type == 3)
        {
            name = "";
        }
        return name;

    }

    /// <summary>
    /// Only codes 1 and 2 have names, and any other value yields an empty string.
    /// </summary>
    public string GetJiaZuPlantName(int type)
    {
        string name = "";
        if (type == 1)
        {
            name = Lang.GetString("中级家族树");
        }
        else if (type == 2)
        {
            name = Lang.GetString("高级家族树");
        }
        return name;
    }
    #endregion

    void OnClickChatLink(string id)
    {
        // Only links starting with INVITE@ are handled. The family id comes from the link's "f"
        // parameter, with 0 passed to GetInt as the fallback, and the join request is sent with
        // false as its second argument.
        if (id.StartsWith("INVITE@")){
            Dictionary<string, string> items = TextParser.ParseUrl(id, null);
            int familyid = StringDictUtils.GetInt(items, "f", 0);
            model.C2B_FAMILY_JOIN(familyid,false);
        }

    }
	/// <summary>
	/// 刷新红点
	/// </summary>
    public void updateRedflag()
    {
        // When function 255 is not open, the flag is cleared and no other condition is checked.
        if (!PluginMM.func_open.IsFuncOpen(255))
        {
            FriendPanel.AddLeftFlags("_个请求", false);
            return;
        }

        bool flag = false;
        JiaZuControl jiazu = PluginMM.jiazu;
        // A usertype of 2 or more takes the member branch, while lower values only look at pending
        // invitations.
        if (PluginMM.jiazu.model.usertype >= 2)
        {
            PackFamily.family jzmodel = PluginMM.jiazu.model._family;
            int num = 0;
            // The tree cap depends on the family type, with 3 for type 1 and 5 for type 2. Any
            // other type leaves num at 0, so trees.cnt >= 0 blocks this check. For example, type 2
            // with 4 trees and counter 176 at now_storeup_count 2 over count 1 sets the flag.
            if (jzmodel.type == 1)
            {
                num = 3;
            }
            else if (jzmodel.type == 2)
            {
                num = 5;
            }
            PackCounters.counter counter = PluginMM.counter.GetCounter(176);
            if (counter != null && counter.now_storeup_count > counter.count && !(jzmodel.trees.cnt >= num))
            {
                flag = true;
            }
            // Only usertype 3 treats pending applications as a reason for the dot.
            if (PluginMM.jiazu.model.usertype == 3 && jiazu.model._apply_list != null && jiazu.model._apply_list.applies.Count > 0)
            {
                flag = true;
            }
        }
        else if (jiazu.model._invited_list != null && jiazu.model._invited_list.invites.Count > 0)
        {
            flag = true;
        }

        // This block runs whatever the earlier result was, and it can only turn the flag on, never
        // off.
        FuncOpenState fucopen = PluginMM.func_open.GetFuncOpenState(283);
        if (fucopen != FuncOpenState.Disabled)
        {
            PackCounters.counter fb_counter = PluginMM.counter.GetCounter(117);
            if (fb_counter != null && fb_counter.now_storeup_count > fb_counter.count)
            {
                // Any usertype of 2 or more is flagged when the fb status is 2 or 3.
                if (PluginMM.func_open.IsFuncOpen(283) && jiazu.model.usertype >= 2 && jiazu.model._family.trees != null && jiazu.model._family.trees.fb != null)
                {
                    if (jiazu.model._family.trees.fb.status == 2 || jiazu.model._family.trees.fb.status == 3)
                    {
                        flag = true;
                    }
                }
                // Usertype 3 is also flagged when fb_exp has reached fb_need while status is 1,
                // e.g. fb_exp 100 with fb_need 100.
                if (PluginMM.func_open.IsFuncOpen(283) && jiazu.model.usertype == 3 && jiazu.model._family.trees != null && jiazu.model._family.trees.fb != null)
                {
                    if (jiazu.model._family.trees.fb.fb_exp >= jiazu.model._family.trees.fb.fb_need && jiazu.model._family.trees.fb.status == 1)
                    {
                        flag = true;
                    }
                }
            }
            else
            {
                // This logs whenever counter 117 is missing or is not above its count.
                Debug.Log("family counter is empty");
            }
        }

        // All sources collapse into one boolean that is passed under the same left-tab key.
        if (flag)
        {
            FriendPanel.AddLeftFlags("_个请求", true);
        }else{

            FriendPanel.AddLeftFlags("_个请求", false);
        
        }
    }
	/// <summary>
	/// 弹提示
	/// </summary>
	/// <param name="familyid">Familyid.</param>
	/// <param name="is_cancel">Is_cancel.</param>
    void ShowJoinTips(int familyid, int is_cancel)
    {
        // An is_cancel of 1 reports a withdrawn application, and any other value is reported as a
        // submitted one.
        if (is_cancel == 1)
        {
            BaseMM.notice.ShowTip(Lang.GetString("取消成功"));
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("申请请求已提交"));
        }
    }
    public void CheckRelive()
    {
        // The flag is set before the message is shown, so later calls return early while it stays
        // true.
        if (model.hasNoticeRelive) return;
        model.hasNoticeRelive = true;
        CommonMessagePanel.ShowOk("", Lang.GetString("图腾复活提示"), null, null, "", 0);
    }
}
