/*
 * Keeps the client's goddess state in step with the server. Send methods build a protobuf request
 * and pass it to PluginApp.network.SendProbuf. Recv methods take the decoded reply as an object,
 * cast it, and update the shared collections roleGodessList, templeList and makeupGoddessList,
 * along with scalar limits. Each Recv handler that changes the owned goddesses first adds or
 * updates entries, then sorts roleGodessList with sortGod, then calls updateUpdateNotify, and only
 * then raises OnGoddessUpdate. The makeup list is built once from DB.GoddessBaseList by
 * initAllMakeupList and is later overwritten in place from server data.
 */
using System;
using System.Runtime.CompilerServices;
using PackGoddess;

public partial class GoddessModel : Model
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvMakeup(object obj)
    {
        // obj must be an M2C_GODDESS_MAKE_UP; with any other type the as cast yields null and
        // reading goddess_info below throws NullReferenceException.
        M2C_GODDESS_MAKE_UP makeUp = obj as M2C_GODDESS_MAKE_UP;
        int oldNum = 0;
        int newNum = 0;
        int oldEquipNum = 0;
        int newEquipNum = 0;
        int index = 0;

        NoticeControl notice = BaseMM.notice;
        object[] tipArgs = new object[] {itemname, itemnum};

        if (canlevelup)
        {
            notice.ShowTip(Lang.GetString(LangKey.GoddessAddMakeup, tipArgs), false, false);
        }
        else
        {
            notice.ShowTip(Lang.GetString(LangKey.GoddessAddMakeup, tipArgs), false, false);
        }

        // The loop has no break, so every entry whose id matches is overwritten, and if several
        // match, the reported numbers come from the last one.
        while (index < makeupGoddessList.Count)
        {
            if (makeupGoddessList[index].id == (long)makeUp.goddess_info.id)
            {
                // Old num and level are read before CopyProbufFields below overwrites this entry;
                // reversing that order would report the new values as both old and new.
                oldNum = makeupGoddessList[index].num;
                newNum = makeUp.goddess_info.num;
                int oldLevel = makeupGoddessList[index].level;
                int newLevel = makeUp.goddess_info.level;
                int godId = (int)makeUp.goddess_info.id;

                oldEquipNum = DB.GoddessMakeupDict[godId][oldLevel].equip_num;
                // Defaults to the old count, so the callback gets equal old and new values when
                // the level does not change.
                newEquipNum = oldEquipNum;

                // The new level's row is looked up only when the level changed and is below 80;
                // otherwise the old level's equip_num is reported for both.
                if (newLevel < 80 && newLevel != oldLevel)
                {
                    newEquipNum = DB.GoddessMakeupDict[godId][newLevel].equip_num;
                }

                ConvertUtils.CopyProbufFields<Goddess, ChTaoHaoInfo>(makeUp.goddess_info, makeupGoddessList[index]);
            }

            index++;
        }

        // Sorting after the copy lets sortMakeupGod see the updated fields. OnMakeUpResp then gets
        // (oldNum, newNum, oldEquipNum, newEquipNum); for example, a move from level 2 to 3
        // reports the equip_num of the level 2 and level 3 rows.
        updateTaoHaoNotify();
        makeupGoddessList.Sort(sortMakeupGod);

        if (OnMakeUpResp != null)
        {
            OnMakeUpResp(oldNum, newNum, oldEquipNum, newEquipNum);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void initAllMakeupList()
    {
        int index = 0;
        ChTaoHaoInfo info = null;

        // Runs only once per model, so later calls keep the existing entries and the server data
        // already copied into them.
        if (m_haveinit)
        {
            return;
        }

        makeupGoddessList.Clear();

        while (index < DB.GoddessBaseList.Count)
        {
            if (CanTaoHao(DB.GoddessBaseList[index]))
            {
                info = new ChTaoHaoInfo();
                info.baseinfo = DB.GoddessBaseList[index];
                info.id = DB.GoddessBaseList[index].id;

                makeupGoddessList.Add(info);
                // Every catalogue entry starts as not obtained; RecvGetMackUpGodInfo sets haveGet
                // for the goddesses the server lists.
                info.haveGet = false;
            }

            index++;
        }

        m_haveinit = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvGetMackUpGodInfo(object obj)
    {
        M2C_GODDESS_GET_MAKE_UP_INFO makeUpInfo = obj as M2C_GODDESS_GET_MAKE_UP_INFO;
        int index = 0;
        ChTaoHaoInfo found = null;

        // The catalogue must exist before server entries can be matched into it.
        initAllMakeupList();

        // Clearing haveGet first means a goddess absent from this reply ends up not obtained,
        // though fields copied from earlier replies stay on its entry.
        while (index < makeupGoddessList.Count)
        {
            makeupGoddessList[index].haveGet = false;
            index++;
        }

        index = 0;

        while (index < makeUpInfo.goddess_list.Count)
        {
            Goddess goddess = makeUpInfo.goddess_list[index];
            found = makeupGoddessList.Find(delegate(ChTaoHaoInfo data) { return data.id == (long)goddess.id; });

            // Server goddesses with no catalogue entry (not in DB.GoddessBaseList or failing
            // CanTaoHao) are skipped.
            if (found != null)
            {
                ConvertUtils.CopyProbufFields<Goddess, ChTaoHaoInfo>(goddess, found);
                found.haveGet = true;
            }

            index++;
        }

        updateTaoHaoNotify();
        makeupGoddessList.Sort(sortMakeupGod);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetNewGoddessInfo()
    {
        C2M_GODDESS_GET_GODDESS_INFO request = new C2M_GODDESS_GET_GODDESS_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_GET_GODDESS_INFO, request);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvGetNewGoddessInfo(object obj)
    {
        M2C_GODDESS_GET_GODDESS_INFO goddessInfo = null;
        int index = 0;

        goddessInfo = obj as M2C_GODDESS_GET_GODDESS_INFO;
        // Treated as a full snapshot: both lists are emptied and rebuilt, so any goddess or temple
        // not in this reply is dropped.
        roleGodessList.Clear();
        templeList.Clear();
        BelieveList = goddessInfo.believe;
        max_godnum = goddessInfo.max_ns_num;
        max_tempnum = goddessInfo.max_sd_num;
        skilllist = goddessInfo.skills;
        // follow_ns is nullable; 0 is stored when the reply leaves it out.
        follow_god_id = goddessInfo.follow_ns ?? 0;
        tempup_conf = goddessInfo.conf;
        index = 0;

        while (index < goddessInfo.temples.Count)
        {
            AddOneTemp(goddessInfo.temples[index]);
            ++index;
        }

        index = 0;

        while (index < goddessInfo.goddesses.Count)
        {
            AddOneGod(goddessInfo.goddesses[index]);
            ++index;
        }

        // Sorted once after all AddOneGod calls rather than after each insert.
        roleGodessList.Sort(sortGod);
        updateUpdateNotify();
        updateHorseredFlag();
        // The shengqi model is refreshed after temples and limits are replaced and before
        // OnGoddessUpdate fires.
        PluginMM.shengqi.model.tempupdate();

        if (OnGoddessUpdate != null)
        {
            OnGoddessUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendExtendGod(int extnum)
    {
        C2M_GODDESS_PACKAGE_EXTEND _ce = new C2M_GODDESS_PACKAGE_EXTEND();
        _ce.extend_num = extnum;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_PACKAGE_EXTEND, _ce);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvExtendGod(object obj)
    {
        M2C_GODDESS_PACKAGE_EXTEND _me = null;

        _me = obj as M2C_GODDESS_PACKAGE_EXTEND;
        // Only the capacity changes here; the goddess list is not touched, and OnGodMaxNumUpdate
        // is raised instead of OnGoddessUpdate.
        max_godnum = _me.max_ns_num;

        BaseMM.notice.ShowTip(Lang.GetString(LangKey.GoddessExtendResult), false, false);

        if (OnGodMaxNumUpdate != null)
        {
            OnGodMaxNumUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendFollowGod(int godid)
    {
        C2M_GODDESS_FOLLOW cf = new C2M_GODDESS_FOLLOW();
        cf.id = godid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_FOLLOW, cf);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvFollowGod(object obj)
    {
        M2C_GODDESS_FOLLOW follow = null;

        follow = obj as M2C_GODDESS_FOLLOW;
        follow_god_id = follow.id;

        if (OnGoddessUpdate == null)
        {
            return;
        }

        OnGoddessUpdate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvGetNewGoddess(object obj)
    {
        M2C_GODDESS_ADD_GODDESS addGoddess = null;

        addGoddess = obj as M2C_GODDESS_ADD_GODDESS;
        AddOneGod(addGoddess.new_goddess);
        roleGodessList.Sort(sortGod);
        updateUpdateNotify();
        updateHorseredFlag();

        if (OnGoddessUpdate != null)
        {
            OnGoddessUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendSplitGoddess(int godid)
    {
        C2M_GODDESS_SPLIT cs = new C2M_GODDESS_SPLIT();
        cs.id = godid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_SPLIT, cs);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvSplitGoddess(object obj)
    {
        M2C_GODDESS_SPLIT split = null;
        int index = 0;

        split = obj as M2C_GODDESS_SPLIT;

        // The source goddess is updated in place, then each goddess produced by the split is
        // appended before the list is sorted.
        updateGodinfo(split.split_goddess);

        index = 0;

        while (index < split.new_goddesses.Count)
        {
            AddOneGod(split.new_goddesses[index]);
            ++index;
        }

        roleGodessList.Sort(sortGod);
        updateUpdateNotify();
        updateHorseredFlag();

        if (OnGoddessUpdate != null)
        {
            OnGoddessUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendUpdateGoddess(int godid)
    {
        C2M_GODDESS_UPGRADE request = new C2M_GODDESS_UPGRADE();
        request.id = godid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_UPGRADE, request);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvUpdateGoddess(object obj)
    {
        M2C_GODDESS_UPGRADE upgrade = null;
        int index = 0;

        upgrade = obj as M2C_GODDESS_UPGRADE;
        updateGodinfo(upgrade.upgrade_goddess);
        index = 0;

        // Each id in eated_ids is removed with delGod after the upgraded goddess is refreshed, so
        // the sort below sees the final set.
        while (index < upgrade.eated_ids.Count)
        {
            delGod(upgrade.eated_ids[index]);
            ++index;
        }

        roleGodessList.Sort(sortGod);
        updateUpdateNotify();

        if (OnGoddessUpdate != null)
        {
            OnGoddessUpdate();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendTempleProtect(int tempid, int godid, int pos, ChGoddessInfo godinfo)
    {
        C2M_GODDESS_TEMPLE_PH request = new C2M_GODDESS_TEMPLE_PH();
        request.ch_temple_id = tempid;
        request.ch_goddess_id = godid;
        request.pos = pos;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_TEMPLE_PH, request);
    }
}
