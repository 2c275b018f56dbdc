/*
 * Wraps the equip bar model for the UI. It opens item-selection and equipment-replacement panels,
 * puts a dress request through a chain of checks before asking the model to send it, and compares
 * a candidate item with what already sits in a bar slot. It also totals values across
 * model.chItemBarDic and model.chItemStrongDic. Each panel is created once, kept in a field and
 * refilled before every ShowPanel call. The DressEquip overloads all lead to the four-argument
 * version, except the source-bar case for slots 23 to 28, which goes to DressEquipForTStar.
 * GetEquipFight depends on GetJewelFight, and IsBetterZhBei is shared by DressEquip and
 * compareBetterZhBei.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using entity;

class EquipBarControl :Control
{
    /// <summary>
    /// Every query and dress method below reads this model, so it must be set before any of them
    /// runs.
    /// </summary>
    public EquipBarModel model;

    /// <summary>
    /// Created on the first ShowUpSelPanel call and reused afterwards; each call overwrites its
    /// list, type and callback.
    /// </summary>
    public EquipBarUpSelPanel m_upselpanel;

    /// <summary>
    /// Created on the first ShowChangePanel call that passes its checks, then reused with new
    /// old/new inputs each time.
    /// </summary>
    public EquipBarChangePanel m_changepanel;


    /** 应用启动加载方法 */
    public override void OnAppInit()
    {

    }

    public void ShowUpAutoSelSetPanelByType(PetUpAutoSelSetPanel.ConfigType configtype)
    {
        // Hands the request to PluginMM.pet_strong_ctrl unchanged.
        PluginMM.pet_strong_ctrl.ShowUpAutoSelSetPanelByType(configtype);
    }


    /// <summary>
    /// caneatlist goes to the panel by reference, while sellist is copied. The caller's sellist
    /// object is only rewritten when the panel confirms, so anyone holding that reference sees the
    /// final selection.
    /// </summary>
    public void ShowUpSelPanel(List<ItemBarUpdateEquipItemData> caneatlist, List<ItemBarUpdateEquipItemData> sellist, int type, Action callback)
    {
        if (m_upselpanel == null)
        {
            m_upselpanel = new EquipBarUpSelPanel();
        }

        m_upselpanel.caneatitemlist = caneatlist; 
        // A new list on every call keeps earlier selections from carrying over, and keeps the
        // panel's edits away from sellist until confirmation.
        m_upselpanel.itemDataList = new List<ItemBarUpdateEquipItemData>();

        if (sellist != null && sellist.Count > 0)
        {
            for (int i = 0; i < sellist.Count; i++)
            {
                m_upselpanel.itemDataList.Add( sellist[i] );
            }
        }
        
        m_upselpanel.selecttype = type;
        // On confirm, the contents of sellist are replaced by itemlist. A null or empty itemlist
        // leaves sellist empty. The caller's parameterless callback runs afterwards.
        m_upselpanel.callback = (List<ItemBarUpdateEquipItemData> itemlist) =>
        {
            sellist.Clear();

            if (itemlist != null && itemlist.Count > 0)
            {
                for (int i = 0; i < itemlist.Count; i++)
                {
                    sellist.Add( itemlist[i] );
                }
            }
            callback();
        };

        ShowPanel<EquipBarUpSelPanel>(ref m_upselpanel);
    }


    /// <summary>
    /// 显示装备替换界面
    /// </summary>
    /// <param name="oldinfo">替换前</param>
    /// <param name="newinfo">替换后</param>
    public void ShowChangePanel(ChItemBar oldinfo, ChItemBar newinfo)
    {
        // The panel opens when the old slot is empty, when the old equipment has no base entry, or
        // when the new quality is strictly higher. For example, old quality 3 and new quality 4
        // opens it, but 4 against 4 returns without showing anything.
        bool isshow = false;

        if (oldinfo == null || oldinfo.equip_id == 0)//无装备直接显示
        {
            isshow = true;
        }
        else
        {
            EquipBase oeb = DB.EquipBaseMap[oldinfo.equip_id];
            EquipBase neb = DB.EquipBaseMap[newinfo.equip_id];
            bool willquit = oeb != null && oeb.quality >= neb.quality;//当前装备大于等于替换装备允许退出
            if (!willquit)
            {
                isshow = true;
            }
        }

        if (!isshow)
        {
            return;
        }

        if (m_changepanel == null)
        {
            m_changepanel = new EquipBarChangePanel();
        }
        // Inputs are set before ShowPanel so the reused panel reads the current pair.
        m_changepanel.oldinfo = oldinfo;
        m_changepanel.newinfo = newinfo;
        ShowPanel<EquipBarChangePanel>(ref m_changepanel);
    }



    //-------------------------------------装备替换相关-----------------------------
    public Dictionary<int, ChItemBar> GetChItemBarDic()
    {
        // Returns the model's own dictionary, not a copy, so changes made by the caller reach the
        // model.
        return model.chItemBarDic;
    }

    /// <summary>
    /// 穿戴装备
    /// </summary>
    public void DressEquip(ChItemPackage ch_item, byte item_type)
    {
        // Slot -1 makes IsBetterZhBei work out the slot from the equipment itself, and no source
        // bar item is passed.
        DressEquip(ch_item, item_type, -1, null);
    }
    public void DressEquip(ChItemPackage ch_item, byte item_type, int itembar_order_by, ChItemBar from_item)
    {
        // Checks run in a fixed order. The first one that fails shows a tip or a yes/no prompt and
        // returns. Only the final step sends the request without asking.
        EquipBase eb = DB.EquipBaseMap[ch_item.equip_id];

        if (ch_item.equip_id == 10130002 && PluginMM.role.model.role.gender != 2)
        {
            BaseMM.notice.ShowTip(Lang.GetString(458), false, false);//万龙附体 判断female
            return;
        }

        if (eb.juewei_level > PluginMM.target.model.CurPeerage)//预下
        {
            BaseMM.notice.ShowTip(Lang.GetString(2058, DB.TargetBaseMap[eb.juewei_level].title_f), false, false);
            return;
        }

        if (EquipUtils.IsHorseZhBei(eb) && !PluginMM.func_open.IsFuncOpenAndTip(116))
        {
            return;
        }

        // Items of this kind skip the IsBetterZhBei comparison below, but still need function 158
        // to be open.
        bool iststar = EquipUtils.IsPetTStarZhBei(eb);
        if (iststar && !PluginMM.func_open.IsFuncOpenAndTip(158))
        {
            return;
        }

        // With is_equal_to_better set to true, an item of equal value counts as acceptable. When
        // it is not better, the player is asked to confirm, and a yes sends the request straight
        // away; the expiry, sort and bind checks further down are not reached on that path.
        bool cont = iststar || IsBetterZhBei(ch_item.ch_equip_id, ch_item.equip_id, null, true, itembar_order_by);
        if (!cont)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString(""), () =>
            {
                model.SendDressEquip(ch_item.order_by, item_type, itembar_order_by, from_item);
            }, null, "", 0);
            return;
        }

        //已过期
        if (EquipUtils.IsHasExpireZhBei(eb.equip_sort_id) && PluginMM.equipControl.model.isExpire(ch_item.ch_equip_id))
        {
            BaseMM.notice.ShowTip(Lang.GetString(""), false, false);
            return;
        }

        // These three branches share one shape and differ only in sort id and avatar argument.
        // Each applies only when useful_time is positive, and each sends null instead of
        // from_item.
        if (eb.equip_sort_id == 1013 && PluginMM.equip_strong_ctrl.IsDressedEverAvatar(11) && eb.useful_time > 0)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString(""), () =>
            {
                model.SendDressEquip(ch_item.order_by, item_type, itembar_order_by, null);
            }, null, "", 0);
            return;
        }

        if (eb.equip_sort_id == 1016 && PluginMM.equip_strong_ctrl.IsDressedEverAvatar(15) && eb.useful_time > 0)//穿过图腾
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString(""), () =>
            {
                model.SendDressEquip(ch_item.order_by, item_type, itembar_order_by, null);
            }, null, "", 0);
            return;
        }

        if (eb.equip_sort_id == 1017 && PluginMM.equip_strong_ctrl.IsDressedEverAvatar(16) && eb.useful_time > 0)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString(""), () =>
            {
                model.SendDressEquip(ch_item.order_by, item_type, itembar_order_by, null);
            }, null, "", 0);
            return;
        }

        ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(ch_item.ch_equip_id, ch_item.equip_id);
        // An unbound item needs a confirmation (text 2193) before the request is sent with
        // from_item.
        bool is_bind = ch_equip.is_bind != 0;
        if (!is_bind)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString(2193), () =>
            {
                model.SendDressEquip(ch_item.order_by, item_type, itembar_order_by, from_item);
            }, null, "", 0);
            return;
        }

        // Only dragon-bar slots pass the source bar item on; every other slot sends null.
        if (ItemBarUtils.IsDragonBar(itembar_order_by))
        {
            model.SendDressEquip(ch_item.order_by, item_type, itembar_order_by, from_item);
        }
        else
        {
            model.SendDressEquip(ch_item.order_by, item_type, itembar_order_by, null);
        }
    }



    /// <summary>
    /// 穿戴装备t
    /// </summary>
    public void DressEquip(ChItemPackage ch_item, ChItemBar from_ch_item, int to_itembar_order_by)
    {
        // At least one source is needed; with both null, an error is logged and nothing is sent.
        if (ch_item == null && from_ch_item == null)
        {
            Log.LogError(Lang.GetString(2219));
            return;
        }

        // A source bar item aimed at slots 23 to 28 takes the shorter DressEquipForTStar path. For
        // example, slot 25 goes there, while slot 22 or 29 falls through to the four-argument
        // DressEquip with item_type 1.
        bool iststar = from_ch_item != null && to_itembar_order_by >= 23 && to_itembar_order_by <= 28;
        if (iststar)
        {
            DressEquipForTStar(from_ch_item, to_itembar_order_by);
            return;
        }

        DressEquip(ch_item, (byte)1, to_itembar_order_by, from_ch_item);
    }



    public void DressEquipForTStar(ChItemBar from_ch_item, int to_itembar_order_by)
    {
        // Checks only peerage, function 158 and the bind state, then sends package order 0 and
        // item_type 1 together with the source bar item.
        EquipBase from_eb = DB.EquipBaseMap[from_ch_item.equip_id];
        // For example, juewei_level 5 with peerage 4 shows the tip built from the level-5 title
        // and stops.
        bool isgood = from_eb.juewei_level <= PluginMM.target.model.CurPeerage;    //可穿戴预下
        if (!isgood)
        {
            BaseMM.notice.ShowTip(Lang.GetString(2058, DB.TargetBaseMap[from_eb.juewei_level].title_f), false, false);
            return;
        }

        if (!PluginMM.func_open.IsFuncOpenAndTip(158))
        {
            return;
        }

        ChEquip from_chequip = PluginMM.equipControl.model.GetEquipInfo(from_ch_item.ch_equip_id, from_ch_item.equip_id);
        bool is_bind = from_chequip.is_bind != 0;

        if (!is_bind)
        {
            Action callbackyes = () =>
            {
                model.SendDressEquip(0, 1, to_itembar_order_by, from_ch_item);
            };

            CommonMessagePanel.ShowYesNo("", Lang.GetString(2193), callbackyes, null, "", 0);
            return;
        }

        model.SendDressEquip(0, 1, to_itembar_order_by, from_ch_item);
    }



    public bool IsBetterZhBeiByQuality(int equip_id)
    {
        // Despite its name, this compares aptitude and never quality. It returns false when no
        // slot can be derived or when prof is neither 0 nor the role's prof. It returns true for
        // an empty slot.
        EquipBase tempeb = (DB.EquipBaseMap[equip_id]);
        int itembarorderby = EquipUtils.GetEquipOrderBy( tempeb , -1);
        if (itembarorderby <= 0)
        {
            return false;
        }

        if (tempeb.prof != 0 && tempeb.prof != PluginMM.role.model.role.prof)
        {
            return false;
        }

        ChItemBar bar = model.GetItemBar(itembarorderby);
        if (bar.ch_equip_id <= 0 || bar.equip_id <= 0)//栏位无装备
        {
            return true;
        }

        EquipBase bareb = DB.EquipBaseMap[bar.equip_id];
        ChEquip bar_chequip = PluginMM.equipControl.model.GetEquipInfo(bar.ch_equip_id, bar.equip_id);

        // Strictly greater, so equal aptitude yields false.
        bool isbetter = tempeb.aptitude > bareb.aptitude;

        return isbetter;
    }


    //是否是更好的战备
    public bool IsBetterZhBei(int ch_equip_id, int equip_id, ChEquip ch_equip_passive_bj = null, bool is_equal_to_better = false, int itembar_order_by = -1)
    {
        // Decides in this order: slot, gender, peerage, sub sort and prof rejections; then an
        // empty-slot acceptance; then aptitude; then either the is_equal_to_better flag or a
        // comparison of computed values.
        bool is_better = true;

        EquipBase eeb = DB.EquipBaseMap[equip_id]; 
        int order_by = itembar_order_by;

        // An explicit slot above 0 is used as given; otherwise the slot is derived from the
        // equipment, and a result of 0 or less rejects it.
        if (order_by <= 0)
        {
            order_by = EquipUtils.GetEquipOrderBy(eeb, -1);
        }

        if (order_by <= 0)
        {
            return false;
        }

        if (equip_id == 10130002 && PluginMM.role.model.role.gender != 2) //万龙附体
        {
            return false;
        }

        //跳出执行缘由：预下装备
        if (eeb.juewei_level > PluginMM.target.model.CurPeerage)
        {
            return false;
        }

        if (eeb.sub_sort_id == 101601)
        {
            return false;
        }

        //跳出执行缘由：职业不符合
        if (!(eeb.prof == 0 || eeb.prof == PluginMM.role.model.role.prof)) 
        { 
            return false;
        }

        EquipBase beb = null;

        // The item compared against is either the ChEquip passed in or whatever currently occupies
        // the slot. An empty slot makes the candidate better.
        if (ch_equip_passive_bj != null)
        {
            beb = DB.EquipBaseMap[ch_equip_passive_bj.equip_id];
        }
        else
        {
            ChItemBar bar = model.GetItemBar(order_by);
            //栏位上无装备
            if (bar.ch_equip_id <= 0 || bar.equip_id <= 0)
            {
                return true;
            }

            beb = DB.EquipBaseMap[bar.equip_id];
            ch_equip_passive_bj = PluginMM.equipControl.model.GetEquipInfo(bar.ch_equip_id, bar.equip_id);
        }

        if (eeb.aptitude > beb.aptitude)
        {
            return true;
        }

        if (eeb.aptitude < beb.aptitude)
        {
            return false;
        }

        // Only slots above 10 reach here with equal aptitude. They skip the value calculation and
        // return the flag, so a tie counts as better only when is_equal_to_better is true.
        if (order_by > 10)
        {
            return is_equal_to_better;
        }

        ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(ch_equip_id, equip_id);
        // For slots 1 to 10, both sides are scored from their additional effects using the
        // candidate's prof. For example, 1200 against 1200 is better only when ties count; 1201
        // against 1200 is better either way.
        int heip1 = EntityUtils.CalcEffectsFCForAddiPerc<Effects>(eeb.prof, EquipUtils.GetEquipAddiEffects(ch_equip));
        int heip2 = EntityUtils.CalcEffectsFCForAddiPerc<Effects>(eeb.prof, EquipUtils.GetEquipAddiEffects(ch_equip_passive_bj));
        if (is_equal_to_better)
        {
            is_better = heip1 >= heip2;
        }
        else
        {
            is_better = heip1 > heip2;
        }

        return is_better;
    }

    public bool compareBetterZhBei(entity.ChEquip ch_equip, entity.ChEquip ch_equip_passive_bj)
    {
        // Uses the defaults: a strict comparison with the slot derived from the equipment.
        return IsBetterZhBei(ch_equip.id, ch_equip.equip_id, ch_equip_passive_bj);
    }

    //先打下拼上后是否是战备
    public bool IsHasEnDressZhBei(ChItemBar item_bar)
    {
        // Scans the package for the first item that the role's prof and peerage allow, that
        // IsPlayerZhBei accepts, and whose derived slot equals item_bar.order_by. It does not
        // compare the item's value with the bar item.
        bool is_zhbei = false;

        Dictionary<int, entity.ChItemPackage> package_dic = PluginMM.packageControl.model.packageDic;
        int prof = PluginMM.role.model.role.prof;
        int peerage = PluginMM.target.model.CurPeerage;

        foreach (int key in package_dic.Keys)
        {
            if (is_zhbei)
            {
                break;
            }

            ChItemPackage item = package_dic[key];
            EquipBase item_eb = DB.EquipBaseMap[item.equip_id];
            if (item_eb.prof != 0 && item_eb.prof != prof)
            {
                continue;
            }
            if (item_eb.juewei_level > peerage)
            {
                continue;
            }
            if (!EquipUtils.IsPlayerZhBei(item_eb))
            {
                continue;
            }
            if (EquipUtils.GetEquipOrderBy(item_eb, -1) != item_bar.order_by)
            {
                continue;
            }

            is_zhbei = true;


            break;
        }

        return is_zhbei;
    }


    /// <summary>
    /// 装备栏上是否有达到指定品质的装备
    /// </summary>
    public bool IsOwnZhBeiByQuality(int quality, bool is_need_en_strong = true)
    {
        // Returns true on the first occupied bar whose quality reaches the threshold. With
        // is_need_en_strong set, slots above 10 are ignored. For example, with threshold 4, bars
        // of quality 3 and 5 give true.
        var pEqupBaseMap = DB.EquipBaseMap;
        var pDict = model.chItemBarDic;

        foreach (int key in pDict.Keys)
        {
            ChItemBar item_bar = pDict[key];
            if (item_bar.ch_equip_id <= 0 || item_bar.equip_id <= 0)
            {
                continue;
            }
            if (is_need_en_strong && item_bar.order_by > 10)
            {
                continue;
            }

            EquipBase eb = pEqupBaseMap[item_bar.equip_id];
            if (eb.quality < quality)
            {
                continue;
            }

            return true;
        }
        return false;
    }


    /// <summary>
    /// 获取装备栏位的战斗力(包含翅膀)
    /// </summary>
    /// <returns></returns>
    public int GetEquipFight()
    {
        EquipModel emodel = PluginMM.equipControl.model;

        // Adds fight_capacity over bars that have both ids positive, removes the GetJewelFight
        // value, then adds the wing's capacity.
        int total_fight = 0;
        foreach (int key in model.chItemBarDic.Keys)
        {
            ChItemBar item_bar = model.chItemBarDic[key];
            if (item_bar.equip_id <= 0 || item_bar.ch_equip_id <= 0)
            {
                continue;
            }

            ChEquip ch_equip = emodel.GetEquipInfo(item_bar.ch_equip_id, item_bar.equip_id);
            total_fight += ch_equip.fight_capacity;
        }

        total_fight -= GetJewelFight();

        //装备栏翅膀战力也是属于装备栏位的，直接插进去
        return total_fight + PluginMM.wing.model.RoleWingInfo.fight_capacity;
    }


    ///<summary>
    /// 获取 装备栏上的宝石战斗力
    /// </summary>
    /// <returns>宝石战斗力</returns>
    public int GetJewelFight()
    {
        // For each jewel id above 0 in an occupied bar's strong entry, builds a Hashtable of one
        // or two attributes, converts it to EquipAttrEffect and scores it for the role's prof.
        var pEqupBaseMap = DB.EquipBaseMap;

        EquipModel emodel = PluginMM.equipControl.model;

        int total_fight = 0;
        int pro_id = PluginMM.role.model.role.prof;

        foreach (int key in model.chItemBarDic.Keys)
        {
            ChItemBar item_bar = model.chItemBarDic[key];
            if (item_bar.equip_id <= 0 || item_bar.ch_equip_id <= 0)
            {
                continue;
            }
            // chItemStrongDic must hold every key of an occupied bar; the indexer throws
            // KeyNotFoundException otherwise.
            ChItemStrong item_strong = model.chItemStrongDic[key];
            if (item_strong.embed_jewel_ids == null)
            {
                continue;
            }

            foreach (int id in item_strong.embed_jewel_ids)
            {
                if (id <= 0)
                {
                    continue;
                }
                EquipBase jewel_eq = pEqupBaseMap[id];
                string jeweltype = "";
                string jewelAttrString = EquipUtils.GetJewelEffectTypeBySort(jewel_eq.equip_sort_id, ref jeweltype);

                Hashtable ht;
                // A second attribute is added only when GetJewelEffectTypeBySort fills jeweltype
                // through the ref parameter.
                if (string.IsNullOrEmpty(jeweltype))
                {
                    ht = new Hashtable();
                    ht.Add(jewelAttrString, jewel_eq.jewel_value);
                }
                else
                {
                    ht = new Hashtable();
                    ht.Add(jewelAttrString, jewel_eq.jewel_value);
                    ht.Add(jeweltype, jewel_eq.jewel_value2);
                }

                EquipAttrEffect effects = ConvertUtils.ChangeType4Hashtable<EquipAttrEffect>(ht);
                total_fight += EntityUtils.CalcFightCapacity<EquipAttrEffect>(pro_id, effects);

            }
        }
        return total_fight;
    }


    /// <summary>
    /// 获取装备栏总宝石等级
    /// </summary>
    /// <returns></returns>
    public int GetJewelTotalLevel()
    {
        var pEqupBaseMap = DB.EquipBaseMap;

        EquipModel emodel = PluginMM.equipControl.model;

        // Sums jewel_level for jewel ids above 0, using the same occupied-bar filter as
        // GetJewelFight.
        int total_level = 0;
        int pro_id = PluginMM.role.model.role.prof;

        foreach (int key in model.chItemBarDic.Keys)
        {
            ChItemBar item_bar = model.chItemBarDic[key];
            if (item_bar.equip_id <= 0 || item_bar.ch_equip_id <= 0)
            {
                continue;
            }
            ChItemStrong item_strong = model.chItemStrongDic[key];
            if (item_strong.embed_jewel_ids == null)
            {
                continue;
            }

            foreach (int id in item_strong.embed_jewel_ids)
            {
                if (id <= 0)
                {
                    continue;
                }
                EquipBase jewel_eq = pEqupBaseMap[id];
                total_level += jewel_eq.jewel_level;
            }
        }
        return total_level;
    }


    /// <summary>
    /// 获取宝石符合等级的数量，比如13级宝石的个数
    /// </summary>
    /// <param name="need_level"></param>
    /// <returns></returns>
    public int GetJewelLevReachNum(int need_level)
    {
        var pEqupBaseMap = DB.EquipBaseMap;

        EquipModel emodel = PluginMM.equipControl.model;

        // Walks chItemStrongDic directly, without checking whether the bar is occupied. For
        // example, with need_level 13, jewels at levels 12, 13 and 15 count 2.
        int total_num = 0;
        int pro_id = PluginMM.role.model.role.prof;

        foreach (int key in model.chItemStrongDic.Keys)
        {
            ChItemStrong item_strong = model.chItemStrongDic[key];

            if (item_strong.embed_jewel_ids == null)
            {
                continue;
            }

            foreach (int id in item_strong.embed_jewel_ids)
            {
                if (id <= 0)
                {
                    continue;
                }
                EquipBase jewel_eq = pEqupBaseMap[id];
                if (jewel_eq.jewel_level < need_level)
                {
                    continue;
                }

                total_num++;
            }
        }
        return total_num;
    }


    public void GetEquipBarAllChEquipInfo()
    {
        var pDict = model.chItemBarDic;

        // Maps ch_equip_id to equip_id for bars whose ch_equip_id is positive and hands the map to
        // GetEquipsInfo. Add throws ArgumentException if two bars share a ch_equip_id.
        Dictionary<int, int> have_eques = new System.Collections.Generic.Dictionary<int, int>();

        foreach (int key in pDict.Keys)
        {
            ChItemBar item_bar = pDict[key];
            if (item_bar.ch_equip_id <= 0)
            {
                continue;
            }

            have_eques.Add(item_bar.ch_equip_id, item_bar.equip_id);
        }

        PluginMM.equipControl.model.GetEquipsInfo(have_eques);

    }

    /// <summary>
    /// 是否有战备
    /// </summary>
    /// <returns></returns>
    public bool IsDressZhbei()
    {
        var pDict = model.chItemBarDic;
        // True as soon as any bar has both a positive ch_equip_id and a positive equip_id.
        bool is_has_zhbei = false;
        foreach (int key in pDict.Keys)
        {
            ChItemBar item_bar = pDict[key];
            bool isright = item_bar.ch_equip_id > 0;
            if (!isright)
            {
                continue;
            }
            if (item_bar.equip_id > 0)
            {
                is_has_zhbei = true;
                break;
            }


        }
        return is_has_zhbei;
    }

    /// <summary>
    /// 是否穿戴
    /// </summary>
    /// <returns></returns>
    public bool isDressByOrderBy(int order_by, ulong gcid = 0)
    {
        var tempitem = model.GetItemBar( order_by , gcid );

        // A null bar item gives false; otherwise the result depends only on ch_equip_id being
        // positive.
        bool isdress = tempitem != null ? tempitem.ch_equip_id > 0 ? true : false : false;

        return isdress;
    }
}
