/*
 * Builds the gang member roster. OnInit caches the scrolling list and subscribes updateview to the
 * gang model's info-update event. updateview sorts the model's member list, fills one row per
 * member and sets the bottom-panel buttons from the viewer's job and the gang's flags. OnClick
 * then routes clicks to confirmation dialogs, popup menus and other gang panels. Several click
 * paths read m_roleMemberinfo, which is only set once updateview has run while visible.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;


public class GangMemberLogic : UILogic
{
	/// <summary>
	/// Scrolling list component, cached once in OnInit and refilled on every visible update.
	/// </summary>
	UnityEngine.UI.List m_itemlist;
	entity.Gang m_ganginfo;
	/// <summary>
	/// The viewer's own membership record, refreshed by updateview before rows are built;
	/// updateOperatebox and the leave checks compare against it.
	/// </summary>
	entity.GangMember m_roleMemberinfo;



    [MethodImplAttribute(MethodImplOptions.NoInlining)]
protected override void OnInit()
	{
		m_itemlist = FindChild("Panel_Menber/Panel_Scroll", false, true).GetComponent<UnityEngine.UI.List>();
		// Unsubscribed in OnTerm. While hidden, updateview returns early, so OnShow calls it to
		// catch up.
		PluginMM.gang.model.OnGangInfoUpdata += updateview;
	}

	protected override void OnTerm()
	{
		PluginMM.gang.model.OnGangInfoUpdata -= updateview;
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
protected override void OnShow()
	{
		updateview();
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
void updateOperatebox(entity.GangMember memberinfo, GameObject operatebox)
	{
		// Both buttons carry the row's member so OnClick can read it back through
		// _cur_sender.GetData().
		operatebox.FindChild("Button_Quit", false, true).SetData(memberinfo);
		operatebox.FindChild("Button_Chat", false, true).SetData(memberinfo);
		operatebox.FindChild("Button_Quit", false, true).SetActive(true);
		// Chat stays hidden on every row, and Quit shows on every row except the viewer's own.
		operatebox.FindChild("Button_Chat", false, true).SetActive(false);
		if (memberinfo.id == m_roleMemberinfo.id)
		{
			operatebox.FindChild("Button_Quit", false, true).SetActive(false);
			operatebox.FindChild("Button_Chat", false, true).SetActive(false);
		}
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
protected void updateItem(GameObject item, entity.GangMember memberinfo)
	{
		// Alternates row backgrounds by data index: even rows are transparent and odd rows opaque
		// black, e.g. index 3 gets alpha 1.
		int index = m_itemlist.GetDataIndex(memberinfo);
		bool b = index % 2 == 0;
		if (b)
		{
			item.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
		}
		else
		{
			item.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
		}


		item.SetData(memberinfo);

		//职业
		item.FindChild("Image_Profession", false, true).SetSprite("generaljobsmall_" + memberinfo.prof);
		//性别
		if (memberinfo.gender == 2)
		{
			// Gender 2 gets one sprite and every other value gets the other.
			item.FindChild("Image_Man",false ,true).SetSprite("generalsextwo" );
		}
		else
		{
			item.FindChild("Image_Man",false ,true).SetSprite("generalsexthree" );
		}


		item.FindChild("Text_Name" , false ,true).SetText(memberinfo.nick + " Lv." + memberinfo.level);
		// Self is detected from the role model's id here, not from m_roleMemberinfo.
		bool isself = memberinfo.id == PluginMM.role.model.role.id;

		//在线状态
		item.FindChild("Text_OnLineState", false, true).SetText(GangUtil.GetStateString(memberinfo.is_online, memberinfo.logout_time));

		//战力
		item.FindChild("Text_Power", false, true).SetText(memberinfo.top_fight_capacity.ToString());
		//职位
		item.FindChild("Image_Post", false, true).SetSprite("ganggangzhang_"+(memberinfo.gang_job));

		GameObject operatebox = item.FindChild("Panel_BotChose", false, true);
		updateOperatebox(memberinfo, operatebox);

		// The self colour returns early, so the online and offline colouring below is skipped for
		// the viewer.
		if (isself)
		{
			item.SetChildsColor(TextStyleUtils.GetColor(TextStyleId.HIGH_LIGHT1));
			item.FindChild("Text_Name", false, true).GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.HIGH_LIGHT1);
			return;
		}

		if (memberinfo.is_online == 1)
		{
			item.SetChildsColor(TextStyleUtils.GetColor(TextStyleId.NOT_ENOUGH));
			item.FindChild("Text_Name", false, true).GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.NOT_ENOUGH);
		}
		else
		{
			item.SetChildsColor(TextStyleUtils.GetColor(TextStyleId.NORMAL));
			item.FindChild("Text_Name", false, true).GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.NORMAL);
		}
	}

    /// <summary>
    /// Comparison for List.Sort that returns a negative value when membera should come first. Job 4
    /// ranks ahead of every other job, and other jobs order by descending value: a=2, b=3 gives 1,
    /// so b comes first. Within the same job, online members lead, then higher top_fight_capacity:
    /// a=500, b=800 gives 300, so b comes first.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
int membersort(entity.GangMember membera, entity.GangMember memberb)
	{
		int result = 0;

		if (membera.gang_job != memberb.gang_job)
		{
			if (memberb.gang_job == 4)
			{
				result = 1;
			}
			else
			{
				if (membera.gang_job == 4)
				{
					result = -1;
				}
				else
				{
					result = memberb.gang_job - membera.gang_job;
				}
			}
		}
		else
		{
			//让在线玩家排在前面
			if (membera.is_online == 1 && memberb.is_online != 1)
			{
				result = -1;
			}
			else
			{
				if (membera.is_online != 1 && memberb.is_online == 1)
				{
					result = 1;
				}
				else
				{
					result = memberb.top_fight_capacity - membera.top_fight_capacity;
				}
			}
		}



		return result;
	}
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	void updateview()
	{
		// Hidden panels ignore model events entirely; OnShow repopulates on display.
		if (this.Visible == false)
		{
			return;
		}

		m_itemlist.RemoveAllItems(false);

		m_ganginfo = PluginMM.gang.model.GangInfo;

		m_roleMemberinfo = PluginMM.gang.model.RoleGangInfo;
		List<entity.GangMember> members = PluginMM.gang.model.GangMembers;

		// Sorts the list object returned by the model in place rather than a copy made here.
		members.Sort(membersort);


		m_itemlist.UpdateItems(members, updateItem, 0);

		// Member count and gang capacity are passed as format arguments to the text.
		FindChild("Obj_MemberNum", false, true).SetTextByArgs(new object[]
		{
			members.Count,
			m_ganginfo.member_max
		});

		GameObject jiren_leader = FindChild("Panel_Bot/Btn_JiRen", false, true);
		if (m_ganginfo.enable_jiren == 1)
		{
			jiren_leader.SetActive(true);
			// Visible whenever enable_jiren is 1, but disabled once the model records
			// haveclickjiren.
			jiren_leader.GetComponent<Button>().interactable = !PluginMM.gang.model.haveclickjiren;
		}
		else
		{
			jiren_leader.SetActive(false);
		}


		// Job 1 never sees the apply button. Every other job sees it, with a red dot while the
		// apply list is non-empty.
		if (m_roleMemberinfo.gang_job == 1)
		{
			FindChild("Panel_Bot/Btn_CheckApply", false, true).SetActive(false);
		}
		else
		{
			FindChild("Panel_Bot/Btn_CheckApply", false, true).SetActive(true);

			if (PluginMM.gang.model.ApplyList.Count > 0)
			{
				AddFlag("CheckApply", FlagType.RedDot);
			}
			else
			{
				RemoveFlag("CheckApply");
			}
		}

		// Only jobs 3, 4 and 5 get the join button.
		if (m_roleMemberinfo.gang_job == 4 || m_roleMemberinfo.gang_job == 3 || m_roleMemberinfo.gang_job == 5)
		{
			FindChild("Panel_Bot/Btn_Join", false, true).SetActive(true);
		}
		else
		{
			FindChild("Panel_Bot/Btn_Join", false, true).SetActive(false);
		}
	}



    [MethodImplAttribute(MethodImplOptions.NoInlining)]
void exitGang()
	{
		// The leave request is sent only from the confirm callback.
		CommonMessagePanel.ShowYesNo("", Lang.GetString("82135"), delegate
		{
			PluginMM.gang.model.SendLeaveGang();
		});
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
void exitGangJuageJob()
	{
		// A job 4 member gets a message instead of leaving, since this path is reached only while
		// other members remain.
		bool b = !(m_roleMemberinfo.gang_job == 4);

		if (b)
		{
			exitGang();
		}
		else
		{
			CommonMessagePanel.ShowYesNo("", Lang.GetString("82137"));
		}

	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
void exitGangJuageNum()
	{

		// A sole remaining member may leave whatever their job; otherwise the job check decides.
		bool b = !(PluginMM.gang.model.GangMembers.Count == 1);

		if (b)
		{
			exitGangJuageJob();
		}
		else
		{
			exitGang();
		}
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
protected override void OnClick(string id)
	{
		entity.GangMember  money;

		if (id == "Button_Leave")
		{
			exitGangJuageNum();
			return;
		}

		if (id == "Btn_JiRenLeader")
		{
			CommonMessagePanel.ShowYesNo("", Lang.GetString("82134"), delegate
			{
				PluginMM.gang.model.SendJiRenLeader();
			});
			return;
		}

		if (id == "Btn_CheckApply")
		{
			PluginMM.gang.ShowCheckApply();
			return;
		}

		if (id == "Button_Chat")
		{
			// Depends on the member that updateOperatebox stored on the clicked button.
			money = (_cur_sender.GetData() as entity.GangMember);
			PluginMM.other_role.ShowRole(money.gcid);
			Log.LogInfo("show role {0}", money.gcid);
			return;
		}

		if (id == "Button_Quit")
		{
			money = (_cur_sender.GetData() as entity.GangMember);
			PluginMM.gang.ShowPopMenu(m_roleMemberinfo, money);
			return;
		}

		if (id == "Btn_Join")
		{
			PluginMM.gang.ShowChatPanel(true);
			return;
		}

		// Controls whose id starts with this prefix open the same member popup as Button_Quit.
		if (id.StartsWith("Position_"))
		{
			money = (_cur_sender.GetData() as entity.GangMember);
			PluginMM.gang.ShowPopMenu(m_roleMemberinfo, money);
			return;
		}

		if (id == "Btn_JiRen")
		{

			// Three entries, each opening the log panel with type 1, 2 or 3 and using its label
			// string as the panel title.
			List<CommoneMenuInfo> menulist = new List<CommoneMenuInfo>();
			CommoneMenuInfo menuinfo = new CommoneMenuInfo();

			menuinfo.itemstring = Lang.GetString("72227");
			menuinfo.item_callback = delegate
			{
				PluginMM.gang.ShowLogpanel(1, Lang.GetString("72227"));
			};
			menulist.Add(menuinfo);

			menuinfo = new CommoneMenuInfo();
			menuinfo.itemstring = Lang.GetString("72224");
			menuinfo.item_callback = delegate
			{
				PluginMM.gang.ShowLogpanel(2, Lang.GetString("72224"));

			};
			menulist.Add(menuinfo);

			menuinfo = new CommoneMenuInfo();
			menuinfo.itemstring = Lang.GetString("82333");
			menuinfo.item_callback = delegate
			{
				PluginMM.gang.ShowLogpanel(3, Lang.GetString("82333"));

			};
			menulist.Add(menuinfo);

			CommonMenuPanel.ShowPanel(menulist);
		}
	}
}
