/*
 * Handles the goddess network traffic for GoddessModel. Each send method fills a request message
 * and passes it to PluginApp.network.SendProbuf with its opcode, and changes no local state.
 * Receive methods cast the incoming object to the matching response, update shared fields such as
 * roleGodessList, templeList, partygoddess and skilllist, and then raise events so listeners can
 * refresh. A comparison helper orders temple entries by seat count minus goddess count.
 */
using System;
using PackGoddess;
using entity;
using PackGoddessHorse;
using UnityEngine;

public partial class GoddessModel:Model
{
    /// <summary>
    /// 神女马升级
    /// </summary>
    public void RecvHoseUpdate(System.Object obj)
    {
        M2C_GODDESS_GET_HORSE_LVUP data = obj as M2C_GODDESS_GET_HORSE_LVUP;

        ChGoddessInfo info=null;

        // Finds the goddess by id and writes the new horse level into the cached entry. The loop
        // stops at the first match.
        for (int i = 0; i < roleGodessList.Count; i++)
        {
            if (roleGodessList[i].id==data.goddesse.id)
            {
                roleGodessList[i].horse_level = data.goddesse.horse_lv;
                info = roleGodessList[i];
                break;
            }
        }

        updateHorseredFlag();

        // A nonzero lastlevel sends the new level to HorseUpLevel. Zero sends the whole goddess
        // entry to HorseActive instead.
        if (lastlevel != 0)
        {
            if (HorseUpLevel!=null)
            {
                HorseUpLevel(info.horse_level);
            }
        }
        else if (HorseActive != null)
        {
            HorseActive(info);
        }
    }

    #region Send Methods

    /// <summary>
    /// 打开或隐藏神殿
    /// </summary>
    public void SendOpenHide(int tempid)
	{
		var cs = new C2M_GODDESS_TEMPLE_OPEN_HIDE();
		cs.ch_temple_id=tempid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_TEMPLE_OPEN_HIDE, cs);
	}

	#endregion

	#region Receive Methods

	public void RecvOpenHide(object obj)
	{
        M2C_GODDESS_TEMPLE_OPEN_HIDE data = obj as M2C_GODDESS_TEMPLE_OPEN_HIDE;

	    // Removes every listed temple id first, skipping ids not found in templeList. The temple
	    // in update_temple is merged next, so the refresh and events that follow see the final
	    // list.
	    for (int i = 0; i < data.ch_temple_ids.Count; i++)
	    {
	        var id = data.ch_temple_ids[i];
            var index=templeList.FindIndex(x => x.id == id);
	        if (index >= 0)
	        {
                templeList.RemoveAt(index);
	        }
	    }

        updateTemp(data.update_temple);

        updateUpdateNotify();

        BaseMM.notice.ShowTip(Lang.GetString("TEMPLE_OPEN_HIDE_TIP"), false, false);

	    if (OnTempHideOpen != null)
	    {
	        OnTempHideOpen();
	    }

	    if (OnGoddessUpdate != null)
	    {
	        OnGoddessUpdate();
	    }
    }

	public void SendC2M_GODDESS_PARTY_GET()
	{
		C2M_GODDESS_PARTY_GET cs = new C2M_GODDESS_PARTY_GET();
	
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_PARTY_GET, cs);
	}

	private void RecvM2C_GODDESS_PARTY_GET(object obj)
	{
		M2C_GODDESS_PARTY_GET sc = (M2C_GODDESS_PARTY_GET)obj;

	    // Keeps the whole response as the party state, and OnGetPartyGoddess listeners read it
	    // from partygoddess.
	    partygoddess = sc;

	    if (OnGetPartyGoddess != null)
	    {
	        OnGetPartyGoddess();
	    }
	}

	private void RecvM2C_GODDESS_PARTY_YIFU_JIESUO(System.Object obj)
	{
		M2C_GODDESS_PARTY_YIFU_JIESUO sc = (M2C_GODDESS_PARTY_YIFU_JIESUO) obj;

	    if (OnGetPartyJiesuo != null)
	    {
	        OnGetPartyJiesuo(sc.goddess_id, sc.mark);
	    }
	}

	public void SendC2M_GODDESS_PARTY_YIFU_JIESUO(int goddess_id, int mark)
	{
		C2M_GODDESS_PARTY_YIFU_JIESUO cs = new C2M_GODDESS_PARTY_YIFU_JIESUO();
		cs.goddess_id = goddess_id;
		cs.mark = mark;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_PARTY_YIFU_JIESUO, cs);
    }


    public void SendC2M_GODDESS_MIHUI_CHOOSE_PARTY(int yifu_id)
    {
        C2M_GODDESS_MIHUI_CHOOSE_PARTY cs = new C2M_GODDESS_MIHUI_CHOOSE_PARTY();
        cs.goddess_yifu = yifu_id;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_MIHUI_CHOOSE_PARTY,cs);
    }


    #region 神女技能
    /// <summary>
    /// Backing delegate for OnSkillUpdate, invoked by RecvSkillUpdate after skilllist is replaced.
    /// </summary>
    private Action dak;
    public event Action OnSkillUpdate
    {
        add { dak += value; }
        remove { dak -= value; }
    }
    ///更新
    public void RecvSkillUpdate(System.Object obj)
    {
        M2C_GODDESS_SKILL_UPDATE data=obj as M2C_GODDESS_SKILL_UPDATE;

        // Replaces the skill list wholesale rather than merging it with the old one.
        skilllist = data.skills;
        if (dak != null)
            dak();
    }
    //选择出战
    public void ChooseGoddessSkill(int pos,int skillid)
    {
        C2M_GODDESS_SKILL_CHOOSE data = new C2M_GODDESS_SKILL_CHOOSE();
        data.pos = pos;
        data.skill_id = skillid;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_SKILL_CHOOSE,data);
    }

    public void RecvChooseOk(System.Object obj)
    {
        M2C_GODDESS_SKILL_CHOOSE data;
        data = obj as M2C_GODDESS_SKILL_CHOOSE;

        // The tip and the panel close run on the server's confirmation, not when
        // ChooseGoddessSkill sends.
        BaseMM.notice.ShowTip(Lang.GetString("963900"), false, false);

        PluginMM.skill.HideGodSkillSelectPanel();
    }
    #endregion

    #endregion

    #region GetData

    private static int SortByPlace(ChTempInfo a, ChTempInfo b)
    {
        // Sorts ascending by seat_num minus goddess_num. For example, a has 5 seats and 3
        // goddesses (2), and b has 4 seats and 1 goddess (3), so the result is -1 and a sorts
        // first.
        int an = a.seat_num - a.baseinfo.goddess_num;
        int bn = b.seat_num - b.baseinfo.goddess_num;
        return an - bn;
    }
    #endregion
}
