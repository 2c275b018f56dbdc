/*
 * Handles server requests and replies for temples, goddesses, belief and mounts. Each Send method
 * builds a request packet, saves a value that the matching reply will need (godinfo_opear,
 * m_changeFlag, belive_oldlevel, lastlevel), and sends it. Each Recv method casts its reply,
 * applies the changed temples or belief entries, refreshes goddesses and notification flags, and
 * raises an event so listeners can redraw. Because those values live in single fields, a reply is
 * always read against the most recent request of its kind.
 */
using System;
using System.Collections.Generic;

public partial class GoddessModel:Model
{
	/// <summary>
	/// Changed temples are applied first. Then every owned goddess is refreshed, a tip is shown,
	/// and the list is re-sorted with sortGod before listeners are told.
	/// </summary>
	public void RecvTempleProtect(object obj){
        PackGoddess.M2C_GODDESS_TEMPLE_PH data = obj as PackGoddess.M2C_GODDESS_TEMPLE_PH;

        for (int i = 0; i < data.update_temples.Count;i++)
        {
            updateTemp(data.update_temples[i]);
        }
        for(int i=0;i<roleGodessList.Count;i++)
        {
            updateGod(roleGodessList[i]);
        }
        updateUpdateNotify();//判断红点消失
        BaseMM.notice.ShowTip(Lang.GetString("植物圣女受到保护"), false, false);
        roleGodessList.Sort(sortGod);

        if (OnGoddessUpdate != null)
        {
            OnGoddessUpdate();
        }
    }

    /// <summary>
    /// The goddess is saved because RecvTempleUnProtect clears the placement on this saved object
    /// rather than on anything read from the reply.
    /// </summary>
    public void SendTempleUnProtect(int tempid,int pos,ChGoddessInfo godinfo) {
        PackGoddess.C2M_GODDESS_TEMPLE_UNPH item = new PackGoddess.C2M_GODDESS_TEMPLE_UNPH();
        item.ch_temple_id = tempid;
        item.pos = pos;
        godinfo_opear = godinfo;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_TEMPLE_UNPH, item);
    }

    public void RecvTempleUnProtect(object obj) {
        PackGoddess.M2C_GODDESS_TEMPLE_UNPH data = obj as PackGoddess.M2C_GODDESS_TEMPLE_UNPH;

        for (int i = 0; i < data.update_temples.Count; i++)
        {
            updateTemp(data.update_temples[i]);
        }
        for (int i = 0; i < roleGodessList.Count; i++)
        {
            updateGod(roleGodessList[i]);
        }
        // Temple id 0 and NullPlace mark the saved goddess as no longer placed. This step depends
        // on an earlier SendTempleUnProtect having set godinfo_opear.
        godinfo_opear.ch_tempid = 0;
        godinfo_opear.placeid = GoddessPlace.NullPlace;
        updateUpdateNotify();//判断红点消失
        roleGodessList.Sort(sortGod);

        if (OnGoddessUpdate != null)
        {
            OnGoddessUpdate();
        }
    }

    /// <summary>
    /// changeFlag is kept until the reply arrives, so the breakthrough tip is shown only for
    /// requests that asked for it.
    /// </summary>
    public void SendTempleBelive(int tempid,int sortid,bool changeFlag) {
        PackGoddess.C2M_GODDESS_BELIEVE item = new PackGoddess.C2M_GODDESS_BELIEVE();
        item.ch_temple_id = tempid;
        item.sort_id = sortid;
        m_changeFlag = changeFlag;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_BELIEVE, item);
    }


    public void RecvTempleBelive(object obj) {
        PackGoddess.M2C_GODDESS_BELIEVE data = obj as PackGoddess.M2C_GODDESS_BELIEVE;
        for (int i = 0; i < data.believe.Count; i++)
        {
            updateBelive(data.believe[i]);
        }
        //更新的东西，更新神殿／神像
        if (data.update_temples != null)
        {
            for(int i=0;i<data.update_temples.Count;i++)
            {
                updateTemp(data.update_temples[i]);
            }
        }
        Log.LogInfo("信仰成功");
        // Each temple's placeid is recomputed from GetTemplePlace after the belief and temple
        // changes, then logged with its goddess list.
        for (int i = 0; i < templeList.Count; i++)
        {
            templeList[i].placeid = GetTemplePlace(templeList[i].id);
            Log.LogInfo("圣殿id", templeList[i].id, templeList[i].baseinfo.title, templeList[i].placeid, GetGodListString(templeList[i].AllGod));
        }
        Log.LogInfo("神殿更新完成");
        for (int i = 0; i < roleGodessList.Count; i++)
        {
            updateGod(roleGodessList[i]);
        }
        if (m_changeFlag)
        {
            BaseMM.notice.ShowTip(Lang.GetString("信仰突破成功！"), false, false);
        }
        updateUpdateNotify();//判断红点消失
        // The shengqi plugin's model also runs tempupdate, as it does in RecvTemple.
        PluginMM.shengqi.model.tempupdate();
        roleGodessList.Sort(sortGod);
        if(OnGoddessUpdate != null)
        {
            OnGoddessUpdate();
        }
    }

    public void RecvTemple(object obj) {
        PackGoddess.M2C_GODDESS_TEMPLE_ADD data = obj as PackGoddess.M2C_GODDESS_TEMPLE_ADD;

        // Adding one temple does not refresh goddesses or re-sort roleGodessList, unlike the other
        // temple replies above.
        AddOneTemp(data.temple);
        updateUpdateNotify();//判断红点消失
        PluginMM.shengqi.model.tempupdate();
        if (OnGoddessUpdate != null)
        {
            OnGoddessUpdate();
        }
    }
    public event Action<bool> OnTempleUpdate;
    public void SendTempUpdate(List<int>tempids,int sortid) {
        PackGoddess.C2M_GODDESS_TEMPLE_UPGRAD item = new PackGoddess.C2M_GODDESS_TEMPLE_UPGRAD();
        item.ch_temple_ids = tempids;
        //增加信仰，神殿不升级的情况下带上sort_id，当升级的时候，sort_id无效
        item.sort_id = sortid;
        //保存升级前的信仰等级，升级后自动刷新，同步
        var info = BelieveList.Find((Belive) => Belive.sort_id == sortid);
        // A missing level counts as 0, matching how RecvTempUpdate reads the new level.
        belive_oldlevel =info.level.HasValue? info.level.Value:0;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_TEMPLE_UPGRAD, item);
    }

    public void RecvTempUpdate(object obj)
    {
        PackGoddess.M2C_GODDESS_TEMPLE_UPGRAD data = obj  as PackGoddess.M2C_GODDESS_TEMPLE_UPGRAD;
        // The whole belief list is replaced by the server's copy. Each consumed temple id is then
        // removed from templeList, and ids that are not found are skipped.
        BelieveList = data.believe;
        for (int i = 0; i < data.ch_temple_ids.Count;i++)
        {
            int index = templeList.FindIndex((t) => t.id == data.ch_temple_ids[i]);
            if(index>=0)
            {
                templeList.RemoveAt(index);
            }
        }
        var info = BelieveList.Find((Belive) => Belive.sort_id == data.sort_id);
        // If the old level was 3 and the reply gives 4, OnTempleUpdate receives true; if the reply
        // gives 3 again, it receives false.
        int level = info.level.HasValue ?info.level.Value:0;
        // Only the temple red flag is recomputed here; updateUpdateNotify is not called.
        updateTempredFlag();
        if(OnTempleUpdate!=null)
            OnTempleUpdate((level > belive_oldlevel));
    }
    
	public event Action HorseUpdate;
    /// <summary>
    /// The request carries no fields, and the reply handler ignores its payload and only raises
    /// HorseUpdate.
    /// </summary>
    public void SendGetHoseInfo() {
        PackGoddessHorse.C2M_GODDESS_GET_HORSE_INFO item = new PackGoddessHorse.C2M_GODDESS_GET_HORSE_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_GET_HORSE_INFO, item);
    }

    public void RecvGetHoseInfo(object obj) {
        if(HorseUpdate!=null)
            HorseUpdate();
    }
    public event Action<int> HorseUpLevel;
    public event Action<ChGoddessInfo> HorseActive;
    /// <summary>
    /// Only the goddess id is sent; the caller's level is kept in lastlevel instead.
    /// </summary>
    public void SendHoseUpdate(int godid,int level) {
        PackGoddessHorse.C2M_GODDESS_GET_HORSE_LVUP item = new PackGoddessHorse.C2M_GODDESS_GET_HORSE_LVUP();
        item.id = godid;
        lastlevel = level;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GODDESS_GET_HORSE_LVUP, item);
    }


}
