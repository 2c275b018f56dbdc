/*
 * Shows the player's gang overview (bulletin, dragon progress, badge, members, level and
 * notification flags) and routes its buttons to gang actions. OnInit finds the child controls and
 * subscribes to the gang model's info and level-up events, and OnTerm removes the same handlers.
 * OnShow and the info event both call updateview, which redraws only while the panel is visible
 * and caches the gang snapshot in m_ganginfo. OnClick then reads that cached snapshot and
 * dispatches on the control id, mostly opening other gang views or sending requests through the
 * gang model.
 */
using System;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class GangZhudianLogic : UILogic
{
    /// <summary>
    /// Bulletin input; its text is what CheckBtn submits, and updateview makes it editable only for
    /// jobs 3, 4 and 5.
    /// </summary>
    private InputField m_notice;
    /// <summary>
    /// Snapshot taken by the last visible refresh; OnClick uses its type and donation fields, so
    /// clicks see the values from that refresh.
    /// </summary>
    private entity.Gang m_ganginfo;
    private ClipSlider m_dragonExp;
    private GameObject m_dragonExpGo;
    private GameObject m_dragonExpBoxGo;
    private GameObject m_iconBtnGo;
    /// <summary>
    /// Effect running on the badge icon for type 1 gangs; kept so it can be stopped before a new
    /// one starts or when the gang type changes.
    /// </summary>
    private SimpleEffect m_vipbageeffect;

    protected override void OnInit()
    {
        this.m_notice = base.FindChild("GangBulletinDetail", false, true).GetComponent<InputField>();
        this.m_dragonExpBoxGo = base.FindChild("DragonExpBox", false, true);
        this.m_dragonExpGo = mygui_ext.FindChild(this.m_dragonExpBoxGo, "ProgressBackgroundRed", false, true);
        this.m_dragonExp = mygui_ext.FindChild(this.m_dragonExpGo, "ProgressBar", false, true).GetComponent<ClipSlider>();
        this.m_iconBtnGo = base.FindChild("HeadIconImage", false, true);
        // Paired with the removals in OnTerm so the model stops calling this panel once it is
        // terminated.
        PluginMM.gang.model.OnGetRoleGangInfo += this.updateview;
        PluginMM.gang.model.OnLevelUp += this.levelUp;
    }

    protected override void OnTerm()
    {
        PluginMM.gang.model.OnGetRoleGangInfo -= this.updateview;
        PluginMM.gang.model.OnLevelUp -= this.levelUp;
    }


    protected override void OnShow()
    {
        this.updateview();
    }


    /// <summary>
    /// Plays the level-up effect only while the panel is visible; a hidden panel ignores the event.
    /// </summary>
    private void levelUp()
    {
        bool visible = base.Visible;
        if (!visible)
        {
            return;
        }
        base.PlayEffect("Common/DemoLevelup", base.gameObject, Vector2.zero, 5f, -5);
    }

    private void updateview()
    {
        // Hidden panels skip the refresh; OnShow calls this again, so data is redrawn when the
        // panel appears.
        bool visible = base.Visible;
        if (!visible)
        {
            return;
        }
        this.m_ganginfo = PluginMM.gang.model.GangInfo;
        // An id of 0 is treated as having no gang: the icon is hidden and nothing else on the
        // panel is updated.
        bool flag = this.m_ganginfo.id == 0;
        if (flag)
        {
            this.m_iconBtnGo.SetActive(false);
            return;
        }
        this.m_iconBtnGo.SetActive(true);
        if (this.m_ganginfo.dragon_level != 0)
        {
            mygui_ext.SetTextByArgs(mygui_ext.FindChild(this.m_dragonExpBoxGo, "DragonLevel", false, true), new object[]
            {
                this.m_ganginfo.dragon_level
            });
            Log.LogInfo("发送编辑公告权限：{0}", new object[]
            {
                this.m_ganginfo.dragon_level
            });
            // dragon_level counts from 1, so the threshold comes from index level - 1; at level 3,
            // 500 left harm against a threshold of 2000 fills the bar to 0.25.
            long harm = DB.GangDragonList[this.m_ganginfo.dragon_level - 1].upgrade_harm;
            this.m_dragonExp.Value = (float)this.m_ganginfo.dragon_left_harm / (float)harm;
            long num = GangUtil.getExp(this.m_ganginfo.dragon_left_harm);
            long exp = GangUtil.getExp(harm);
            // If the bar is not full but getExp gives both values the same number, the total is
            // raised by one, so the text reads for example "10/11" rather than a full-looking
            // "10/10".
            bool flag2 = this.m_dragonExp.Value < 1f && num == exp;
            if (flag2)
            {
                exp++;
            }
            mygui_ext.SetText(mygui_ext.FindChild(this.m_dragonExpGo, "ProgressText", false, true), num + "/" + exp);
        }
        entity.GangMember roleGangInfo = PluginMM.gang.model.RoleGangInfo;
        // Badge presence decides the final icon visibility, overriding the SetActive(true) above.
        bool flag3 = this.m_ganginfo.badge_id != 0;
        if (flag3)
        {
            this.m_iconBtnGo.SetActive(true);
            mygui_ext.SetSprite(this.m_iconBtnGo, GangUtil.GetBadgeSpriteId_HeadInfo(this.m_ganginfo.badge_id));
        }
        else
        {
            this.m_iconBtnGo.SetActive(false);
        }
        mygui_ext.SetText(base.FindChild("GangTitle", false, true), this.m_ganginfo.title);
        mygui_ext.SetTextByArgs(base.FindChild("MasterName", false, true), new object[]
        {
            this.m_ganginfo.master_nick
        });
        mygui_ext.SetTextByArgs(base.FindChild("MemberNumber", false, true), new object[]
        {
            this.m_ganginfo.member_count,
            this.m_ganginfo.member_max
        });
        mygui_ext.SetTextByArgs(base.FindChild("GangContribution", false, true), new object[]
        {
            this.m_ganginfo.rank
        });
        // Job 4 is the one OnClick allows to change the badge; the master marker follows the same
        // value.
        base.FindChild("MasterIcon", false, true).SetActive(roleGangInfo.gang_job == 4);

        // Jobs 4, 3 and 5 may edit; this one value gates the edit button, the confirm button and
        // the input itself.
        bool canEdit = roleGangInfo.gang_job == 4 || roleGangInfo.gang_job == 3 || roleGangInfo.gang_job == 5;
        base.FindChild("BulletinEditBtn", false, true).SetActive(canEdit);
        base.FindChild("CheckBtn", false, true).SetActive(canEdit);
        this.m_notice.interactable = canEdit;

        // An empty bulletin shows the localized default text instead.
        if (this.m_ganginfo.notice == "")
        {
            this.m_notice.text = Lang.GetString("STR_GangBulletinDefault");
        }
        else
        {
            this.m_notice.text = this.m_ganginfo.notice;
        }

        // Type 1 gangs get their own frame sprite, the icon flag and a looping icon effect, and
        // the button that opens the VIP panel is hidden; other types reverse all of this.
        bool flag4 = this.m_ganginfo.type == 1;
        if (flag4)
        {
            mygui_ext.SetSprite(base.FindChild("ZhudianImage", false, true), "neuf_9");
            base.FindChild("OpenVipBage", false, true).SetActive(false);
            mygui_ext.FindChild(this.m_iconBtnGo, "HeadIconFlag", false, true).SetActive(true);
            // The previous effect is stopped first so repeated refreshes do not stack several
            // effects on the icon.
            if (this.m_vipbageeffect != null)
            {
                this.m_vipbageeffect.StopNow();
            }
            this.m_vipbageeffect = base.PlayEffect("UI/Effect/UIEffect/diguanghuangguang_FB", this.m_iconBtnGo, Vector2.zero, 0f, -5);
        }
        else
        {
            //普通帮派
            mygui_ext.SetSprite(base.FindChild("ZhudianImage", false, true), "neuf_10");
            base.FindChild("OpenVipBage", false, true).SetActive(true);
            mygui_ext.FindChild(this.m_iconBtnGo, "HeadIconFlag", false, true).SetActive(false);
            if (this.m_vipbageeffect != null)
            {
                this.m_vipbageeffect.StopNow();
            }
            // Cleared so a later type 1 refresh does not stop an effect that was already stopped
            // here.
            this.m_vipbageeffect = null;
        }

        mygui_ext.SetTextByArgs(base.FindChild("GangLevel", false, true), new object[]
        {
            this.m_ganginfo.level
        });
        // Float division, so an upgrade_exp of 0 does not throw; with 1200 of 1000 exp the ratio
        // is 1.2 and the level-up button shows.
        float num4 = (float)this.m_ganginfo.exp / (float)this.m_ganginfo.upgrade_exp;
        base.FindChild("LevelUpBtn", false, true).SetActive(num4 >= 1f);

        // 判断是否有通知祝点
        bool zhudianNotifyFlag = PluginMM.gang.model.ZhudianNotifyFlag;
        if (zhudianNotifyFlag)
        {
            UILogic.AddFlag("ZhudianNotify", FlagType.None, null, false, -10f, -10f);
        }
        else
        {
            UILogic.RemoveFlag("ZhudianNotify");
        }

        // Skill notifications raise or clear their flag the same way as the notification above.
        if (PluginMM.gangskill.model.skill_notify)
        {
            UILogic.AddFlag("neuf_13", FlagType.None, null, false, -10f, -10f);
        }
        else
        {
            UILogic.RemoveFlag("neuf_13");
        }
        // The gang money button appears only from gang level 10.
        base.FindChild("GangMoneyBtn", false, true).SetActive(PluginMM.gang.model.GangInfo.level >= 10);
    }

    /// <summary>
    /// Dispatches on the clicked control id; ids that match no branch are ignored.
    /// </summary>
    protected override void OnClick(string id)
    {
        bool flag = id == "ReBadgeBtn";
        if (flag)
        {
            entity.GangMember roleGangInfo = PluginMM.gang.model.RoleGangInfo;
            // Only job 4 may change the badge; others get a tip and no dialog opens.
            if (roleGangInfo.gang_job != 4)
            {
                BaseMM.notice.ShowTip(Lang.GetString("STR_OnlyGangMasterCanChangeBadge"), false, false);
                return;
            }
            // The chooser receives the current badge and gang type; a selected id of 0 is treated
            // as no choice and does nothing.
            PluginMM.gang.Showchangeicon(PluginMM.gang.model.GangInfo.badge_id, delegate (int selectid)
            {
                if (selectid != 0)
                {
                    // With none of item 21011402 in the package, the confirmation shows its price
                    // as the cost; otherwise it asks to use the item. Both paths send the same
                    // change request on Yes.
                    if (PluginMM.packageControl.model.GetEquipNumberByID(21011402, false) <= 0)
                    {
                        int num = PluginMM.equipControl.model.GetEquipPrice("21011402", 99999);

                        CommonMessagePanel.ShowYesNo("", Lang.GetString("FMT_GangBageGoEquip", new object[]
                        {
                        TipsUtils.GetConsumeTips(num, true)
                        }), delegate
                        {
                            PluginMM.gang.model.SendChangeBage(selectid);
                        }, null, "", 0);
                    }
                    else
                    {
                        CommonMessagePanel.ShowYesNo("", Lang.GetString("STR_GangBageUseEquip"), delegate
                        {
                            PluginMM.gang.model.SendChangeBage(selectid);
                        }, null, "", 0);
                    }
                }
            }, this.m_ganginfo.type);
            return;
        }

        if (id == "EquipBtn")
        {
            // Donations are counted per server day: if the last donation fell on another date,
            // today's count is taken as 0, so 5 donations yesterday leave 0 used today.
            DateTime serverTime = TimeUtils.GetServerTimeAsDateTime();
            DateTime day2 = serverTime.Date;
            DateTime timeFromStamp = TimeUtils.GetTimeFromStamp((long)this.m_ganginfo.last_donate_equip_time);
            DateTime day = timeFromStamp.Date;
            bool flag4 = day != day2;
            int num3;
            if (flag4)
            {
                num3 = 0;
            }
            else
            {
                num3 = this.m_ganginfo.today_donate_equip_num;
            }

            int num4 = num3;
            // Below the limit of 9000 the donate panel opens; at or above it a tip says the times
            // are used up.
            bool flag5 = 9000 > num4;
            if (flag5)
            {
                PluginMM.gang.ShowDonateMoney();
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("STR_GangDonateTimesUsedUp"), false, false);
            }
        }
        else
        {
            if (id == "PositionBtn")
            {
                PluginMM.gang.EnterGangView("GangRank", 0);
            }
            else
            {
                if (id == "MemberBtn")
                {
                    PluginMM.gang.EnterGangView("GangMemberList", 0);
                }
                else
                {
                    if (id == "ChangeName")
                    {
                        PluginMM.gang.showChangenamePanel();
                    }
                    else
                    {
                        if (id == "OpenVipBage")
                        {
                            PluginMM.gang.ShowVipPanel();
                        }
                        else
                        {
                            if (id == "CheckBtn")
                            {
                                // The bulletin is sent as typed; an empty text shows a tip and
                                // sends nothing.
                                string text = this.m_notice.text;
                                if (text == "")
                                {
                                    BaseMM.notice.ShowTip(Lang.GetString("STR_GangBulletinEmpty"), false, false);
                                }
                                else
                                {
                                    PluginMM.gang.model.SendChangeNotice(text);
                                }
                            }
                            else
                            {
                                if (id == "LevelUpBtn")
                                {
                                    // The button is shown only when exp reaches upgrade_exp (see
                                    // updateview), so this sends the upgrade request from that
                                    // state.
                                    PluginMM.gang.model.SendShengji();
                                }
                                else
                                {
                                    if (id == "ZhudianBtn")
                                    {
                                        PluginMM.dailytask.GotoFunction(76, 0, 0);
                                    }
                                    else
                                    {
                                        if (id == "GangMoneyBtn")
                                        {
                                            PluginMM.gang.EnterGangView("GangMemberMoney", 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }


    protected override void OnChange(string id)
    {
    }


}
