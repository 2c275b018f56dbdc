/*
 * Keeps the client's goddess and temple lists in step with server protobuf messages and sorts them
 * for display. Goddesses live in roleGodessList, temples in templeList, and BelieveList maps
 * temple ids to slots. A goddess's slot comes from the temple whose AllGod contains her, then that
 * temple's BelieveList entry, so temples and believe entries must be current for placement to
 * resolve. SendMakeup works out material counts for a makeup upgrade before sending the request.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Text;
using UnityEngine;
using PackGoddess;
using entity;
using ChGoddess = PackGoddess.ChGoddess;
using Temple = PackGoddess.Temple;

public partial class GoddessModel: Model
{
    /// <summary>
    /// Returns the sort_id of the first BelieveList entry with this temple id, or NullPlace if none
    /// holds it.
    /// </summary>
    private int GetTemplePlace(int tempid)
    {
        for (int indexx = 0; indexx < BelieveList.Count; indexx++)
        {
            if (BelieveList[indexx].id == tempid)
            {
                return BelieveList[indexx].sort_id;
            }
        }
        return GoddessPlace.NullPlace;
    }

	/// <summary>
	/// On a hit, writes the temple's id into tempid and returns its slot; on a miss tempid is left
	/// as passed in.
	/// </summary>
	private int GetGodPlace(int rolegodid, ref int tempid)
	{
        for (int j = 0; j < templeList.Count; j++)
        {
            if (templeList[j].AllGod.Contains(rolegodid))
            {
                tempid = templeList[j].id;
                return GetTemplePlace(templeList[j].id);
            }
        }
        return GoddessPlace.NullPlace;
	}

	private void AddOneGod(ChGoddess src_godinfo)
	{
		ChGoddessInfo godinfo = new ChGoddessInfo();
        // Protobuf fields are copied first so id and goddess_id are set before the lookups below.
        ConvertUtils.CopyProbufFields<ChGoddess, ChGoddessInfo>(src_godinfo, godinfo);
        roleGodessList.Add(godinfo);
        int tempid = 0;
        // With templeList still empty this yields NullPlace and tempid 0; updateGod can recompute
        // it later.
        int placeid = GetGodPlace(godinfo.id, ref tempid);
        godinfo.ch_tempid = tempid;
        godinfo.placeid = placeid;
        // horse_lv is optional in the message; absent means level 0.
        godinfo.horse_level = src_godinfo.horse_lv.HasValue ? src_godinfo.horse_lv.Value : 0;
        godinfo.baseinfo = DB.GoddessBaseMap[godinfo.goddess_id];
        // horsebase is only looked up for a positive horse_id, otherwise it stays unset.
        if (godinfo.baseinfo.horse_id > 0)
        {
            godinfo.horsebase = DB.GoddessHoseBaseMap[godinfo.baseinfo.horse_id];
        }
        godinfo.horse_id = godinfo.baseinfo.horse_id;
        godinfo.fightforce = GoddessUtils.getGoddessPower(godinfo.baseinfo, godinfo.level);
	}

    /// <summary>
    /// Recomputes only temple and slot, for use after temple membership changes.
    /// </summary>
    private void updateGod(ChGoddessInfo info)
    {
        int tempid = 0;
        int placeid = GetGodPlace(info.id, ref tempid);
        info.ch_tempid = tempid;
        info.placeid = placeid;
	}

	private void AddOneTemp(Temple src_tempinfo)
	{
        ChTempInfo info = new ChTempInfo();
        ConvertUtils.CopyProbufFields<Temple, ChTempInfo>(src_tempinfo, info);
        // AllGod is rebuilt so it mirrors the message's goddesses list exactly.
        info.AllGod.Clear();
        info.AllGod.AddRange(src_tempinfo.goddesses);
        // A temple id already in templeList stops the add, keeping ids unique; the new info is
        // dropped.
        ChTempInfo existing = templeList.Find(s => s.id == src_tempinfo.id);
        if (existing != null)
        {
            Log.LogError("no temp find when add src_tempinfo.id {0}", src_tempinfo.id);
            return;
        }
        templeList.Add(info);
        info.baseinfo = DB.GoddessTempleMap[info.temple_id];
        // The slot is read from BelieveList after the temple is stored.
        info.placeid = GetTemplePlace(info.id);
    }

	private string GetGodListString(List<int> godlist)
	{
		StringBuilder strTemp = new StringBuilder();
		for (int i = 0; i < godlist.Count; i++) 
		{
			// Each id is followed by a comma, so [3,7] gives "3,7,".
			strTemp.Append(godlist[i]);
			strTemp.Append(",");
		}

		return strTemp.ToString();
	}

	private void updateTemp(Temple info)
	{
        // The loop index is a list position, not a slot; unknown temple ids are ignored.
        for (int placeid = 0; placeid < templeList.Count; placeid++)
        {
            if (templeList[placeid].id == info.id)
            {
                ConvertUtils.CopyProbufFields<Temple, ChTempInfo>(info, templeList[placeid]);
                templeList[placeid].AllGod.Clear();
                templeList[placeid].AllGod.AddRange(info.goddesses);
                return;
            }
        }
	}

	/// <summary>
	/// Obtained items come first, then higher order_by, then lower id; e.g. both obtained with
	/// order_by 5 and 2 gives 2-5 = -3, so itema sorts first.
	/// </summary>
	public int sortMakeupGod(ChTaoHaoInfo itema, ChTaoHaoInfo itemb)
	{
        if (itema.haveGet && !itemb.haveGet)
        {
            return -1;
        }
        if (!itema.haveGet && itemb.haveGet)
        {
            return 1;
        }
        if (itema.baseinfo.order_by != itemb.baseinfo.order_by)
        {
            return itemb.baseinfo.order_by - itema.baseinfo.order_by;
        }
        return itema.id - itemb.id;
	}

	/// <summary>
	/// Orders by higher quality, then higher level, then lower goddess_id.
	/// </summary>
	public int SortByQuality(ChGoddessInfo itema, ChGoddessInfo itemb)
	{
        int deltavalue = 0;
        if (itema.baseinfo.quality != itemb.baseinfo.quality)
        {
            deltavalue = itemb.baseinfo.quality - itema.baseinfo.quality;
        }
        else if (itema.level != itemb.level)
        {
            deltavalue = itemb.level - itema.level;
        }
        else
        {
            deltavalue = itema.goddess_id - itemb.goddess_id;
        }
        return deltavalue;
	}

	/// <summary>
	/// Placed goddesses come before unplaced ones; placed ones go by ascending slot, and ties and
	/// the unplaced group fall back to SortByQuality.
	/// </summary>
	private int sortGod(ChGoddessInfo itema, ChGoddessInfo itemb)
	{
        if (itema.placeid == GoddessPlace.NullPlace && itemb.placeid != GoddessPlace.NullPlace)
        {
            return 1;
        }
        if (itema.placeid != GoddessPlace.NullPlace && itemb.placeid == GoddessPlace.NullPlace)
        {
            return -1;
        }
        if (itema.placeid == GoddessPlace.NullPlace && itemb.placeid == GoddessPlace.NullPlace)
        {
            return SortByQuality(itema, itemb);
        }
        if (itema.placeid != itemb.placeid)
        {
            return itema.placeid - itemb.placeid;
        }
        return SortByQuality(itema, itemb);
	}

    //刷新神祗信息
    private void updateGodinfo(ChGoddess newinfo)
    {
        for (int j = 0; j < roleGodessList.Count; ++j)
        {
            if (roleGodessList[j].id == newinfo.id)
            {
                ConvertUtils.CopyProbufFields<ChGoddess, ChGoddessInfo>(newinfo, roleGodessList[j]);
                // Power is recomputed since level may have changed; baseinfo is kept from
                // AddOneGod.
                roleGodessList[j].fightforce = GoddessUtils.getGoddessPower(roleGodessList[j].baseinfo, roleGodessList[j].level);
                return;
            }
        }
    }

    private void delGod(int godid)
    {
        for (int j = 0; j < roleGodessList.Count; j++)
        {
            if (roleGodessList[j].id == godid)
            {
                // Only the first match is removed.
                roleGodessList.RemoveAt(j);
                return;
            }
        }
    }

    //刷新神殿信息
    private void updateBelive(Believe info)
    {
        for (int i = 0; i < BelieveList.Count; i++)
        {
            // Matches on slot rather than id and only changes the id; placeids of goddesses and
            // temples are not refreshed here.
            if (BelieveList[i].sort_id == info.sort_id)
            {
                BelieveList[i].id = info.id;
                return;
            }
        }
    }

	// 请求"装备"升级
	public void SendMakeup(int godid)
	{
        GoddessBase basedata = DB.GoddessBaseMap[godid];
        ChTaoHaoInfo data = GetGoddessMakeupinfo(godid);
        // The next level's makeup row is indexed by the current level.
        GoddessMakeup nextLVinfo = DB.GoddessMakeupDict[godid][data.level];
        EquipBase eqbase = DB.EquipBaseMap[basedata.love_equip];
        int curequipnumber = PluginMM.packageControl.model.GetEquipNumberByID(basedata.love_equip, false);
        itemname = eqbase.title;
        // E.g. equip_num 10 with 4 already used needs 6; owning 3 sets canlevelup false and
        // itemnum 3.
        int needequipnumber = nextLVinfo.equip_num - data.num;
        if (curequipnumber < needequipnumber)
        {
            canlevelup = false;
            itemnum = curequipnumber;
        }
        else
        {
            canlevelup = true;
            itemnum = needequipnumber;
        }
        // The request is sent regardless of canlevelup; itemname, itemnum and canlevelup only
        // record the state.
        C2M_GODDESS_MAKE_UP packet = new C2M_GODDESS_MAKE_UP();
        packet.goddess_id = (uint)godid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_MAKE_UP, packet);
        SoundManager.PlayUISound(50023, true, false);
    }
}
