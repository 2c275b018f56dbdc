/*
 * Keeps the client's copy of the Yalong data sent by the server and keeps it in step with later
 * server messages. OnAppInit registers one handler per message type with OpcodeMap. The full-sync
 * handler replaces YalongInfo, while the add, delete, possess, upgrade and add-pos handlers change
 * its yalongs, possess or pos_size in place, so they need a full sync to have arrived first. After
 * each change the handlers raise the matching events so listeners can refresh. Fushen, Uplevel and
 * AddPackSize only send requests, and local state changes only when the reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using UnityEngine;

using entity;

class YalongModel : Model
{
    public YalongControl control = null;

    /// <summary>
    /// Raised whenever yalongs changes: on full sync, add, delete and upgrade replies.
    /// </summary>
    public event Action EventYalongListUpdate;
    /// <summary>
    /// Raised on full sync and after pos_size is set by an add-pos reply.
    /// </summary>
    public event Action EventPosSizeUpdate;
    /// <summary>
    /// Raised whenever the possess list is replaced: on full sync, possess replies and upgrade
    /// replies.
    /// </summary>
    public event Action EventProssessUpdate;

    /// <summary>
    /// Raised only by the upgrade reply, after the eaten entries are removed and possess is
    /// replaced.
    /// </summary>
    public event Action EventEat;
    /// <summary>
    /// Raised only by the possess reply, right after EventProssessUpdate.
    /// </summary>
    public event Action EventFushen;

    //雅龙数据
    public PackYalong.M2C_YALONG_GET_INFO YalongInfo = null;

    public override void OnAppInit()
    {
        //全量同步雅龙
        OpcodeMap.AddCallback(typeof(PackYalong.M2C_YALONG_GET_INFO), ON_M2C_YALONG_GET_INFO);
        //新增雅龙
        OpcodeMap.AddCallback(typeof(PackYalong.M2C_YALONG_ADD), ON_M2C_YALONG_ADD);
        //删除雅龙
        OpcodeMap.AddCallback(typeof(PackYalong.M2C_YALONG_DEL), ON_M2C_YALONG_DEL);

        //幅申雅龙
        OpcodeMap.AddCallback(typeof(PackYalong.M2C_YALONG_POSSESS), ON_M2C_YALONG_POSSESS);
        //升级雅龙
        OpcodeMap.AddCallback(typeof(PackYalong.M2C_YALONG_UPGRADE), ON_M2C_YALONG_UPGRADE);


        //扩充雅龙
        OpcodeMap.AddCallback(typeof(PackYalong.M2C_YALONG_ADD_POS), ON_M2C_YALONG_ADD_POS);
    }

    public override void OnRestart()
    {
        // Until the next full sync arrives, the lookups and incremental handlers dereference this
        // null value.
        YalongInfo = null;
    }


    //根据Id获取已，幅申的信息
    public PackYalong.Possess GetFushen(int id)
    {
        PackYalong.Possess fushen = null;

        // Linear search that returns the first entry whose id matches, or null if none does; it
        // matches on id, not on the slot sort_id.
        foreach (var item in YalongInfo.possess)
        {
            if ((item as PackYalong.Possess).id == id)
            {
                fushen = item as PackYalong.Possess;
                break;
            }
        }

        return fushen;
    }

    //根据id获取已有雅龙信息
    public PackYalong.ChYalong GetYalong(int id)
    {
        PackYalong.ChYalong yalong = null;
        // Same first-match search over the owned list; it returns null when no id matches.
        foreach (var item in YalongInfo.yalongs)
        {
            if ((item as PackYalong.ChYalong).id == id)
            {
                yalong = item as PackYalong.ChYalong;
                break;
            }
        }

        return yalong;
    }

    /***********************以下为消息处理函数*************************************/

    private void ON_M2C_YALONG_GET_INFO(object obj)
    {
        PackYalong.M2C_YALONG_GET_INFO pack = (PackYalong.M2C_YALONG_GET_INFO)obj;

        // The packet itself becomes the stored state, and all three events fire because every part
        // may have changed.
        YalongInfo = pack;

        if (EventYalongListUpdate != null)
            EventYalongListUpdate();

        if (EventPosSizeUpdate != null)
            EventPosSizeUpdate();

        if (EventProssessUpdate != null)
            EventProssessUpdate();
    }


    private void ON_M2C_YALONG_ADD(object obj)
    {
        PackYalong.M2C_YALONG_ADD pack = (PackYalong.M2C_YALONG_ADD)obj;

        // Entries are appended as sent, with no check for ids already in the list.
        foreach (var item in pack.add_yalongs)
        {
            YalongInfo.yalongs.Add(item as PackYalong.ChYalong);
        }

        if (EventYalongListUpdate != null)
            EventYalongListUpdate();
    }

    private void ON_M2C_YALONG_DEL(object obj)
    {
        PackYalong.M2C_YALONG_DEL pack = (PackYalong.M2C_YALONG_DEL)obj;

        List<PackYalong.ChYalong> list = new List<PackYalong.ChYalong>();

        // A new list of the entries whose id is not in del_ch_yalong_ids is built and then swapped
        // in, so the collection is not changed while the foreach walks it.
        foreach (var item in YalongInfo.yalongs)
        {
            if (pack.del_ch_yalong_ids.Contains((item as PackYalong.ChYalong).id) == false)
                list.Add(item as PackYalong.ChYalong);
        }

        YalongInfo.yalongs = list;

        if (EventYalongListUpdate != null)
            EventYalongListUpdate();
    }

    public void Fushen(int pos, int yalong_id)
    {
        // pos is sent as the slot sort_id, and yalong_id as the id of the owned entry.
        PackYalong.C2M_YALONG_POSSESS pack = new PackYalong.C2M_YALONG_POSSESS();
        pack.sort_id = pos;
        pack.ch_yalong_id = yalong_id;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_YALONG_POSSESS, pack);
    }

    private void ON_M2C_YALONG_POSSESS(object obj)
    {
        PackYalong.M2C_YALONG_POSSESS pack = (PackYalong.M2C_YALONG_POSSESS)obj;

        int pos = pack.sort_id;
        int id = pack.ch_yalong_id;

        // The reply's possess list replaces the local one wholesale.
        YalongInfo.possess = pack.possess;

        if (EventProssessUpdate != null)
            EventProssessUpdate();

        if (EventFushen != null)
            EventFushen();
    }


    //升级
    public void Uplevel(int pos, List<int> eatids)
    {
        PackYalong.C2M_YALONG_UPGRADE pack = new PackYalong.C2M_YALONG_UPGRADE();
        pack.sort_id = pos;
        pack.eat_ids = eatids;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_YALONG_UPGRADE, pack);
    }

    //升级反馈
    private void ON_M2C_YALONG_UPGRADE(object obj)
    {
        PackYalong.M2C_YALONG_UPGRADE pack = (PackYalong.M2C_YALONG_UPGRADE)obj;

        int pos = pack.sort_id;
        List<int> eatids = pack.eat_ids;

        //删除消化掉的雅龙
        List<PackYalong.ChYalong> yalongs = new List<PackYalong.ChYalong>();
        // Eaten entries are dropped in the same way as in the delete handler.
        foreach (var item in YalongInfo.yalongs)
        {
            if (pack.eat_ids.Contains((item as PackYalong.ChYalong).id) == false)
                yalongs.Add(item as PackYalong.ChYalong);
        }
        YalongInfo.yalongs = yalongs;

        // This fires before possess is replaced, so its listeners still see the old possess list.
        if (EventYalongListUpdate != null)
            EventYalongListUpdate();

        YalongInfo.possess = pack.possess;

        if (EventEat != null)
            EventEat();

        if (EventProssessUpdate != null)
            EventProssessUpdate();

        //升级成功才提示
        if (pack.is_upgrade == false)
            return;

        string str = "";
        string str_tianfu = "";
        //获取属性加成
        foreach (var item in pack.possess)
        {
            // Only the possess entry in the upgraded slot is used, and its level selects the lines
            // below.
            if ((item as PackYalong.Possess).sort_id == pack.sort_id)
            {
                str = "";
                str_tianfu = "";
                int level = (item as PackYalong.Possess).level;     //等级

                // The possessed entry's owned data supplies the keys for both DB tables.
                PackYalong.ChYalong ch_yalong = this.GetYalong((item as PackYalong.Possess).id);
                YalongTianfu tianfu = DB.YalongTianfuMap[ch_yalong.tianfu];
                YalongBase yalong = DB.YalongBaseMap[ch_yalong.yalong_id];

                //遍历天赋
                foreach (var t in tianfu.effect_values)
                {
                    // Each entry is a list whose first item is a level and whose second is a
                    // value; for example, with [3, 0.5] and level 3, "0.5" is formatted into the
                    // effect line.
                    ArrayList arr = (ArrayList)t;

                    if (ConvertUtils.ToInt(arr[0].ToString()) == level)
                    {
                        float val = ConvertUtils.ToFloat(arr[1].ToString());
                        str = EquipUtils.FormatEffectStr_Line(tianfu.effect, val.ToString(), null, "", false, true, true, true);
                        str = Lang.GetString("0x00280022", new object[] { str });
                        break;
                    }                    
                }

                //遍历技能
                foreach (var t in yalong.skills)
                {
                    ArrayList arr = (ArrayList)t;

                    // For skills only a matching level counts; the second item is never read.
                    if (ConvertUtils.ToInt(arr[0].ToString()) == level)
                    {
                        str_tianfu = Lang.GetString("0x00280023");
                        break;
                    }
                }

                // Both strings are joined with "\r", and if neither level matched, no tip is
                // shown.
                if (string.IsNullOrEmpty(str) == false || string.IsNullOrEmpty(str_tianfu) == false)
                {
                    BaseMM.notice.ShowTip(str + "\r" + str_tianfu, false, false);
                }
                break;
            }
        }
 
    }

    public void AddPackSize(int add_num)
    {
        PackYalong.C2M_YALONG_ADD_POS pack = new PackYalong.C2M_YALONG_ADD_POS();
        // The reply carries the new total pos_size, which is stored directly instead of adding
        // extend_num to the local value.
        pack.extend_num = add_num;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_YALONG_ADD_POS, pack);
    }

    //扩充雅龙
    private void ON_M2C_YALONG_ADD_POS(object obj)
    {
        PackYalong.M2C_YALONG_ADD_POS pack = (PackYalong.M2C_YALONG_ADD_POS)obj;

        int add_num = pack.extend_num;
        YalongInfo.pos_size = pack.pos_size;

        if (EventPosSizeUpdate != null)
            EventPosSizeUpdate();
    }

}
