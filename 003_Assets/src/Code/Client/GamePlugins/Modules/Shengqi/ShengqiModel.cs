/*
 * Client model for the shengqi feature. It sends requests to the server, and each server reply
 * carries the full believe_shenqi list, which updateAllShengqi turns into per-temple Shengqi_data
 * lists with red-dot, activation and skill data before it raises OnDataUpdata. OnAppInit registers
 * the reply handlers and re-runs the rebuild from the cached own list whenever the package or
 * unlocked-function state changes. Some Send methods store state that their matching Recv handler
 * reads (last_remain_rongtie, replace_flag), so each reply is read against the most recent request
 * of its kind. The three events subscribe and unsubscribe through a lock-free compare-and-swap
 * loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PackShenqi;
using entity;
using UnityEngine;

public class ShengqiModel : Model
{
    //最新的圣器属性及圣器数据
    private Action updataEvent;
    /// <summary>
    /// Raised only at the end of updateAllShengqi, and only when the rebuilt list belongs to the
    /// local player.
    /// </summary>
    public event Action OnDataUpdata
    {
        add
        {
            Action temp;
            Action t1;
            Action t2;
            temp = this.updataEvent;
            // Compare-and-swap retry: if another thread changed updataEvent between the read and
            // the exchange, CompareExchange returns that newer value and the combine is retried on
            // it, so no concurrent subscription is lost.
            do
            {
                t1 = temp;
                t2 = (Action)Delegate.Combine(t1, value);
                temp = System.Threading.Interlocked.CompareExchange(ref this.updataEvent, t2, t1);
            } while (temp != t1);
        }
        remove
        {
            Action temp;
            Action t1;
            Action t2;
            temp = this.updataEvent;
            do {
                t1 = temp;
                t2 = (Action)Delegate.Remove(t1, value);
                temp = System.Threading.Interlocked.CompareExchange(ref this.updataEvent, t2, t1);
            } while (temp != t1);
        }
    }

    private Action replaceSkillEvent;
    /// <summary>
    /// Raised by RecvSure before the list is rebuilt, and only when the last SendSure passed
    /// replace = true.
    /// </summary>
    public event Action OnReplaceSkill
    {
        add
        {
            Action temp;
            Action t1;
            Action t2;
            temp = this.replaceSkillEvent;
            do
            {
                t1 = temp;
                t2 = (Action) Delegate.Combine(t1, value);
                temp = System.Threading.Interlocked.CompareExchange(ref this.replaceSkillEvent, t2, t1);
            } while (temp != t1);
        }
        remove
        {
            Action temp;
            Action t1;
            Action t2;
            temp = this.replaceSkillEvent;
            do
            {
                t1 = temp;
                t2 = (Action) Delegate.Remove(t1, value);
                temp = System.Threading.Interlocked.CompareExchange(ref this.replaceSkillEvent, t2, t1);
            } while (temp != t1);
        }
    }

    /// <summary>
    /// Latest server list for the local player, kept so tempupdate can rebuild later; null until
    /// the first own reply and again after OnRestart.
    /// </summary>
    public List<believe_shenqi> last_shengqilist;

    private Action baodiEvent;

    /// <summary>
    /// Raised by RecvBaodi after baodi_info has been stored, so handlers can read the new value.
    /// </summary>
    public event Action OnBaoDIUpdate
    {
        add
        {
            Action temp;
            Action t1;
            Action t2;
            temp = this.baodiEvent;
            do
            {
                t1 = temp;
                t2 = (Action)Delegate.Combine(t1, value);
                temp = System.Threading.Interlocked.CompareExchange(ref this.baodiEvent, t2, t1);
            } while (temp != t1);
        }
        remove
        {
            Action temp;
            Action t1;
            Action t2;
            temp = this.baodiEvent;
            do {
                t1 = temp;
                t2 = (Action)Delegate.Remove(t1, value);
                temp = System.Threading.Interlocked.CompareExchange(ref this.baodiEvent, t2, t1);
            } while (temp != t1);
        }
    }

    //界面控制类
    public ShengqiControl control;
    //最近一次洗炼珠草数目
    public int last_zhucaonum = 1;
    /// <summary>
    /// Set by SendXilian and read by RecvXilian: zero or less makes the reply show a tip.
    /// </summary>
    public int last_remain_rongtie;

    //操作类型
    private bool replace_flag; //true 替代技能 false 添加技能

    /// <summary>
    /// Last baodi reply as received; null after OnRestart until the next reply.
    /// </summary>
    public M2C_SHENQI_XILIAN_BAODI_ACTIVE baodi_info;

    /// <summary>
    /// Both the package update and the function-open change trigger tempupdate, so red dots follow
    /// bag contents and feature unlocking without a new server reply.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.packageControl.model.OnPackageUpdate += tempupdate;
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENQI_OPEN_HOLE, RecvOpen, typeof (M2C_SHENQI_OPEN_HOLE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENQI_GET_INFO, RecvGetinfo, typeof (M2C_SHENQI_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENQI_XILIAN_CONFIRM, RecvSure, typeof (M2C_SHENQI_XILIAN_CONFIRM));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENQI_XILIAN, RecvXilian, typeof (M2C_SHENQI_XILIAN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENQI_DRESS, RecvDress, typeof(M2C_SHENQI_DRESS));
        PluginMM.func_open.model.OpenChangeEvent += tempupdate;
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENQI_XILIAN_BAODI_ACTIVE, RecvBaodi, typeof (M2C_SHENQI_XILIAN_BAODI_ACTIVE));
    }

    /// <summary>
    /// Clears the per-session caches; last_zhucaonum goes back to its initial value of 1.
    /// </summary>
    public override void OnRestart()
    {
        last_shengqilist = null;
        last_zhucaonum = 1;
        baodi_info = null;
    }

    /// <summary>
    /// Returns null when the temple info or its list is missing, or when no slot has this posid;
    /// otherwise the first slot whose pos_id matches.
    /// </summary>
    public Shengqi_data GetRoelShengqiInfo(ulong gcid,int temp_sortid,int posid)
    {
        ChTempInfo temp_info = PluginMM.goddess.model.GetRoleTempInfo(temp_sortid, gcid);
        if (temp_info == null || temp_info.shengqi_list == null)
            return null;
        Shengqi_data data = temp_info.shengqi_list.Find(x => x.pos_id == posid);
        return data;
    }

    /// <summary>
    /// Counts how many of equipids are worn in the other role's temple whose placeid equals
    /// temp_sort_id. The break counts each id at most once, however many slots hold it. Example:
    /// ids {101,102,103} against slots holding 101, 101, 103 gives 2.
    /// </summary>
    public int GetSuitNum(ulong gcid, int temp_sort_id, int[] equipids)
    {
        int suitNum = 0;
        // Reads the other-role model's temple list, not the goddess model used by the rest of this
        // class.
        List<ChTempInfo> temp_list = PluginMM.other_role.model.GetRoleTempList(gcid);
        if (temp_list == null)
            return suitNum;
        ChTempInfo temp_info = temp_list.Find(x => x.placeid == temp_sort_id);
        if (temp_info == null || temp_info.shengqi_list == null)
            return suitNum;
        for (int i = 0; i < equipids.Length; i++)
        {
            int eqId = equipids[i];
            for (int j = 0; j < temp_info.shengqi_list.Count; j++)
            {
                Shengqi_data data = temp_info.shengqi_list[j];
                if (data.equip_base != null && data.equip_base.id == eqId)
                {
                    suitNum++;
                    break;
                }
            }
        }
        return suitNum;
    }

    /// <summary>
    /// Builds one entry per key in baseinfo.shenji, in hashtable enumeration order. active_flag is
    /// always false here, because no wash values are consulted.
    /// </summary>
    public List<shengqi_shengji_info> getShengjiList(EquipBase baseinfo)
    {
        List<shengqi_shengji_info> shengjilist = new List<shengqi_shengji_info>();
        foreach (DictionaryEntry enty in baseinfo.shenji)
        {
            shengqi_shengji_info info = new shengqi_shengji_info();
            info.effectname = Convert.ToString(enty.Key);
            Hashtable effect_info = enty.Value as Hashtable;
            info.info = effect_info;
            info.active_flag = false;
            info.active_value = HashtableUtils.GetInt(effect_info, "active_value");
            info.name = HashtableUtils.GetString(effect_info, "name");
            shengjilist.Add(info);
        }
        return shengjilist;
    }

    //添加圣器时判断是否已满
    public bool is_shengqipos_full()
    {
        // Returns false as soon as any temple that is not NullPlace has fewer equipped slots than
        // its goddess_num. Returns true when every such temple is full, and also when there are no
        // temples.
        for (int i = 0; i < PluginMM.goddess.model.templeList.Count; i++)
        {
            ChTempInfo temp_info = PluginMM.goddess.model.templeList[i];
            if (temp_info.placeid == GoddessPlace.NullPlace)
                continue;
            List<Shengqi_data> shengqilist = temp_info.shengqi_list;
            int equip_num = 0;
            if (shengqilist != null)
            {
                for (int j = 0; j < shengqilist.Count; j++)
                {
                    if (shengqilist[j].equip_base != null)
                        equip_num++;
                }
            }
            if (equip_num < temp_info.baseinfo.goddess_num)
                return false;
        }
        return true;
    }

    //临时处理红点代码
    public void tempupdate()
    {
        // Does nothing before the first own reply, or after OnRestart, because there is no list to
        // rebuild from.
        if (last_shengqilist != null)
            updateAllShengqi(last_shengqilist);
    }

    //获取是否背包里有圣器
    public bool BagHaveShengqi()
    {
        List<ChItemPackage> itemlist;
        // Bag type 6 is searched for an item whose EquipBase has equip_sort_id 1080; if the bag
        // type is absent the result is false.
        bool flag=PluginMM.packageControl.model.packageTypeDic.TryGetValue(6, out itemlist);
        if (!flag)
            return false;
        for (int i = 0; i < itemlist.Count; i++)
        {
            ChItemPackage itembaase = itemlist[i];
            EquipBase baseinfo = DB.EquipBaseMap[itembaase.equip_id];
            if (baseinfo.equip_sort_id == 1080)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// For each effect in the equipped item's shenji table, the effect counts as activatable only
    /// if a ShenqiDetail matches both its effect name and this temple's sort id. It is active when
    /// the wash entry with that detail's id has a value of at least active_value. Example:
    /// active_value 50 and wash value 60 gives active_flag true. With no wash entry, active_value
    /// keeps its default.
    /// </summary>
    private void updateShengji(Shengqi_data oneinfo)
    {
        oneinfo.shengji_list = new List<shengqi_shengji_info>();
        foreach (DictionaryEntry enty in oneinfo.equip_base.shenji)
        {
            shengqi_shengji_info info = new shengqi_shengji_info();
            info.effectname = Convert.ToString(enty.Key);
            Hashtable effect_info = enty.Value as Hashtable;
            info.info = effect_info;
            ShenqiDetail detail = DB.ShenqiDetailList.Find(x => x.effect_name == info.effectname && x.shenqi_sort_id == oneinfo.temp_sort_id);
            info.can_active_flag = detail != null;
            info.active_flag = false;
            info.name = HashtableUtils.GetString(effect_info, "name");
            if (detail != null)
            {
                xilian xilianinfo = oneinfo.info.xilians.Find(x => x.id == detail.id);
                if (xilianinfo != null)
                {
                    info.active_value = HashtableUtils.GetInt(effect_info, "active_value");
                    info.active_flag = xilianinfo.value >= info.active_value;
                }
            }
            oneinfo.shengji_list.Add(info);
        }
    }

    /// <summary>
    /// Rebuilds skill_list and zhucao_add_effect from the slot's wash records. Each record maps its
    /// effect_name to its value, and each of its detail's extra_effects becomes one skill entry.
    /// Effect names must be unique across a slot's records, because Hashtable.Add throws on a
    /// duplicate key.
    /// </summary>
    private void updateNomralSkill(Shengqi_data oneinfo)
    {
        oneinfo.skill_list = new List<shengqi_skill_info>();
        oneinfo.zhucao_add_effect = new Hashtable();
        for (int i = 0; i < oneinfo.info.xilians.Count; i++)
        {
            xilian xilianinfo = oneinfo.info.xilians[i];
            ShenqiDetail detail =
                DB.ShenqiDetailList.Find(x => x.id == xilianinfo.id);
            // Records without a detail row are logged and skipped, so they add neither an effect
            // value nor any skills.
            if (detail == null)
            {
                Log.LogInfo("神器技能信息获取失败 id = {0}", xilianinfo.id);
                continue;
            }
            oneinfo.zhucao_add_effect.Add(detail.effect_name, xilianinfo.value);
            ArrayList effect = detail.extra_effects;
            for (int j = 0; j < effect.Count; j++)
            {
                shengqi_skill_info info = new shengqi_skill_info();
                info.info = (effect[j]) as Hashtable;
                info.name = HashtableUtils.GetString(info.info, "name");
                info.active_value = HashtableUtils.GetInt(info.info, "active_value");
                info.base_effect_name = detail.effect_name;
                info.detail_info = detail;
                info.active_flag = xilianinfo.value >= info.active_value;
                oneinfo.skill_list.Add(info);
            }
        }
    }

    /// <summary>
    /// Comparison for List.Sort that orders slots by ascending ns_pos.
    /// </summary>
    private int sortShengqiList(one_shenqi shengqia, one_shenqi shengqib)
    {
        return shengqia.ns_pos - shengqib.ns_pos;
    }

    /// <summary>
    /// rolegcid 0 means the local player. For another player the list is not cached, bag and
    /// red-dot checks are skipped, and no panel flag or event is updated, but that player's temple
    /// lists are still rebuilt.
    /// </summary>
    public void updateAllShengqi(List<believe_shenqi> shengqis,ulong rolegcid=0)
    {
        if(rolegcid==0)
            rolegcid = PluginMM.role.model.role.gcid;
        bool find_red_flag = false;
        bool other_player = rolegcid != PluginMM.role.model.role.gcid;
        if (!other_player)
        {
            // Cached before the unlock check, so a later OpenChangeEvent can run the rebuild
            // through tempupdate once the feature unlocks.
            last_shengqilist = shengqis;
        }

        // While function 174 is locked, temple lists keep their previous contents and no event
        // fires.
        bool ok = PluginMM.func_open.IsFuncOpen(174);
        if (!ok)
        {
            Log.LogInfo("神器功能未解锁");
            return;
        }
        bool bag_flag = false;
        if (!other_player)
        {
            bag_flag = BagHaveShengqi();
        }
        for (int i = 0; i < shengqis.Count; i++)
        {
            believe_shenqi info = shengqis[i];
            ShenqiBase baseinfo = DB.ShenqiBaseList.Find(x => x.shenqi_sort_id == info.believe_sort_id);
            if (baseinfo == null)
            {
                Log.LogInfo("无神器基础表 seq_sort = {0}", info.believe_sort_id);
                continue;
            }
            int equipid = baseinfo.equip_id;
            int need_num = baseinfo.equip_num;
            // Replies for temples the goddess model does not know are skipped without any log.
            ChTempInfo temp_info = PluginMM.goddess.model.GetRoleTempInfo(info.believe_sort_id, rolegcid);
            if (temp_info == null)
                continue;
            // Cleared first, because it is only set again below when an empty slot exists.
            temp_info.shengqi_redflag = false;
            List<Shengqi_data> shengqis_net = new List<Shengqi_data>();
            if (info.shenqis != null)
            {
                // Sorts the packet's own list in place, so the built slots come out in ns_pos
                // order.
                info.shenqis.Sort(this.sortShengqiList);
                for (int j = 0; j < info.shenqis.Count; j++)
                {
                    Shengqi_data data = new Shengqi_data();
                    data.info = info.shenqis[j];
                    data.pos_id = data.info.ns_pos;
                    data.red_flag = false;
                    data.temp_sort_id = temp_info.placeid;
                    data.zhucao_add_effect = null;
                    // equip_id is nullable; null and 0 both mean an empty slot.
                    if (data.info.equip_id != null && data.info.equip_id != 0)
                    {
                        int id = data.info.equip_id.Value;
                        data.equip_base = DB.EquipBaseMap[id];
                        if (!other_player)
                        {
                            // The slot is flagged when the bag holds at least equip_num of the
                            // base table's equip_id. Example: need_num 3 with 4 in the bag gives
                            // true. The same item id is checked for every slot of this temple.
                            data.red_flag = PluginMM.packageControl.model.GetEquipNumberByID(equipid) >= need_num;
                        }
                        updateShengji(data);
                        updateNomralSkill(data);
                    }
                    else
                    {
                        // An empty slot marks the temple when the bag holds any shengqi; for other
                        // players bag_flag stays false.
                        temp_info.shengqi_redflag = bag_flag;
                    }
                    shengqis_net.Add(data);

                    if (!other_player)
                    {

                        if (data.red_flag)
                        {
                            find_red_flag = true;
                        }
                    }
                }
            }
            // Replaces the temple's list as a whole, so earlier Shengqi_data objects are no longer
            // referenced from the temple.
            temp_info.shengqi_list = shengqis_net;
        }
        if (!other_player)
        {
            if (find_red_flag)
            {
                // The goddess panel's left-side shenqi flag is on when at least one slot of any
                // temple was flagged.
                GoddessPanel.AddLeftFlags("goddess_shenqi",true);
            }
            else
            {
                GoddessPanel.AddLeftFlags("goddess_shenqi", false);
            }
            // Temple red flags are recomputed before subscribers are notified, so OnDataUpdata
            // handlers see updated flags.
            PluginMM.goddess.model.updateTempredFlag();
            if (this.updataEvent != null)
            {
                this.updataEvent();
            }
        }
    }

    /// <summary>
    /// Empty request; the reply reaches RecvGetinfo, which rebuilds the local player's data.
    /// </summary>
    public void SendGetinfo()
    {
        C2M_SHENQI_GET_INFO pack = new C2M_SHENQI_GET_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENQI_GET_INFO, pack);
    }

    /// <summary>
    /// Every rebuild triggered by a reply uses the default gcid, so server replies are always
    /// treated as the local player's data.
    /// </summary>
    private void RecvGetinfo(object obj)
    {
        M2C_SHENQI_GET_INFO pack = obj as M2C_SHENQI_GET_INFO;
        updateAllShengqi(pack.shenqi);
    }

    /// <summary>
    /// last_zhucaonum and last_remain_rongtie are stored before sending, for the UI and for
    /// RecvXilian to read when the reply arrives.
    /// </summary>
    public void SendXilian(int tempid, int posid, int num,int remain_rongtie)
    {
        last_remain_rongtie = remain_rongtie;
        C2M_SHENQI_XILIAN pack = new C2M_SHENQI_XILIAN();
        pack.believe_sort_id = tempid;
        pack.ns_pos = posid;
        last_zhucaonum = num;
        pack.num = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENQI_XILIAN, pack);
    }

    private void RecvXilian(object obj)
    {
        M2C_SHENQI_XILIAN pack = obj as M2C_SHENQI_XILIAN;
        // The tip is decided by the value given to the latest SendXilian, not by anything in the
        // reply.
        if (last_remain_rongtie <= 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("shengqi_rzztts"), false, false);
        }
        updateAllShengqi(pack.shenqi);
    }

    /// <summary>
    /// Requests a hole at posid in the given temple; RecvOpen rebuilds from the returned full list.
    /// </summary>
    public void SendOpen(int tempid, int posid)
    {
        C2M_SHENQI_OPEN_HOLE pack = new C2M_SHENQI_OPEN_HOLE();
        pack.believe_sort_id = tempid;
        pack.ns_pos = posid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENQI_OPEN_HOLE, pack);
    }

    void RecvOpen(object obj)
    {
        M2C_SHENQI_OPEN_HOLE pack = obj as M2C_SHENQI_OPEN_HOLE;
        updateAllShengqi(pack.shenqi);
    }

    /// <summary>
    /// The from_ fields give the temple and slot the item is moved from.
    /// </summary>
    public void SendDress(int tempid, int posid, int equipid,int from_temp_id,int from_posid)
    {
        C2M_SHENQI_DRESS pack = new C2M_SHENQI_DRESS();
        pack.equip_id = equipid;
        pack.ns_pos = posid;
        pack.believe_sort_id = tempid;
        pack.from_believe_sort_id = from_temp_id;
        pack.from_ns_pos = from_posid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENQI_DRESS, pack);
    }

    private void RecvDress(object obj)
    {
        M2C_SHENQI_DRESS pack = obj as M2C_SHENQI_DRESS;
        updateAllShengqi(pack.shenqi);
    }

    /// <summary>
    /// replace_flag keeps this choice until RecvSure reads it, so a second confirm sent before the
    /// first reply overwrites it.
    /// </summary>
    public void SendSure(int tempid, int posid, bool replace)
    {
        C2M_SHENQI_XILIAN_CONFIRM pack=new C2M_SHENQI_XILIAN_CONFIRM();
        pack.believe_sort_id = tempid;
        pack.ns_pos = posid;
        pack.is_replace = replace;
        replace_flag = replace;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENQI_XILIAN_CONFIRM, pack);
    }

    private void RecvSure(object obj)
    {
        M2C_SHENQI_XILIAN_CONFIRM pack = obj as M2C_SHENQI_XILIAN_CONFIRM;
        // The replace event fires before updateAllShengqi, so its handlers still see the old
        // shengqi_list.
        if (replace_flag)
        {
            if (replaceSkillEvent != null)
            {
                replaceSkillEvent();
            }

        }
        updateAllShengqi(pack.shenqi);
    }

    /// <summary>
    /// Empty request; the answer is handled by RecvBaodi.
    /// </summary>
    public void SendGetBaodi()
    {
        C2M_SHENQI_XILIAN_BAODI_ACTIVE pack=new C2M_SHENQI_XILIAN_BAODI_ACTIVE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENQI_XILIAN_BAODI_ACTIVE,pack);
    }

    /// <summary>
    /// Stores the reply and notifies OnBaoDIUpdate subscribers without rebuilding any shengqi data.
    /// </summary>
    private void RecvBaodi(object obj)
    {
        M2C_SHENQI_XILIAN_BAODI_ACTIVE info = obj as M2C_SHENQI_XILIAN_BAODI_ACTIVE;
        baodi_info = info;
        if (baodiEvent != null)
            baodiEvent();
    }

}
