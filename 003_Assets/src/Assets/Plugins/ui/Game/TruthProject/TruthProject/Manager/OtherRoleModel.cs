/*
 * Keeps a cache of another player's viewed character data, with one dictionary entry per character
 * id (gcid) for each kind of data. Each of the two handlers receives a B2C or M2C view-other
 * response, takes the gcid from character_simple, and passes each section to an Update method that
 * converts or stores it under that key. A new response overwrites the entry for that gcid, but
 * some Update methods return early on null input and keep the older entry. The gaz callback, if
 * set, runs at the end of each handler and also inside UpdateRole, so listeners can be notified
 * twice for one response.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;



//显示查看他人人物数据的 缓存model  从ChatDataModel.ChatSimpleInfo 拆分出来
public partial class OtherRoleModel : Model
{
    /// <summary>
    /// Handles the B2C form of the view-other response; obj must be a B2C_CHARACTERS_VIEW_OTHER or
    /// the cast throws InvalidCastException. title_id, character_simple.prof and bs_now_suit_id are
    /// read with .Value, so they must be present in the response or InvalidOperationException is
    /// thrown.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ON_B2C_CHARACTERS_VIEW_OTHER(object obj)
    {
        PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER resp = (PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER)obj;
        ulong gcid = resp.character_simple.gcid;

        UpdateRole(gcid, resp.character_simple);
        UpdateStamp(gcid, resp.dragon_stamp);
        UpdateYueqi(gcid, resp.yueqi);
        UpdateYalong(gcid, resp.yalong);
        UpdateFightPetRole(gcid, resp.fight_chPet);
        UpdateHtPetRole(gcid, resp.arr_heti_chPet);
        UpdateHorse(gcid, resp.horse_simple);
        UpdateDragon(gcid, resp.ch_dragons);
        UpdateGoddess(gcid, resp.goddess);
        updateShengqi(gcid, resp.shenqi);

        UpdateChEquips(gcid, resp.ch_equips, true);									//聊天频道获取穿着装备
        UpdateChItembar(gcid, resp.item_simple);																	//获取物品栏数据
        UpdateChItemsStrong(gcid, resp.item_simple);                                //物品信息（都是git light这种要强调的）
        UpdatePetItemBar(gcid, resp.pet_equipbar);                                    //获取战宠的装备栏
        // When the response has no opened assist troop id, 0 is passed in its place.
        UpdateQishi(gcid, resp.troop_ch_pets, resp.troop_cpids, resp.opened_assist_troop_id ?? 0);
        UpdateStar(gcid, resp.star_id);
        UpdateQihunYifu(gcid, resp.qihun_yifu);
        UpdateQihunWuqi(gcid, resp.qihun_wuqi);																		//获取气魂武器
        UpdateMojie(gcid, resp.ring);															//聊天中获取魔戒
        UpdateAppearSimpe(gcid, resp.appear);
        UpdateWing(gcid, resp.wing_base);

        UpdateGangTitle(gcid, resp.gang_title);
        UpdateLover(gcid, resp.lover_nick);
        UpdateShenbing(gcid, resp.shenbing);
        UpdateShenbingAppear(gcid, resp.shenbing_eid);
        UpdateSpriteGuard(gcid, resp.spirit);        //精灵守护
        UpdateLoverRing(gcid, resp.lover_ring);
        UpdateShenbingXilian(gcid, resp.sb_xilians);					//获取育灵
        // A missing shenbing skill level is passed as 0, not skipped, so the stored level is
        // always updated.
        UpdateShenbingSkillLevel(gcid, resp.sb_skill_level.HasValue ? (resp.sb_skill_level.Value) : 0);
        UpdateAchievestamp(gcid, resp.achieve);
        UpdateRuneItemBars(gcid, resp.rune_itembars);																//获取纹印数据
        UpdateTitle(gcid, resp.title_id.Value);
        UpdatePetEnv(gcid, resp.pet_evo);
        UpdateBianshen(gcid, resp.bianshen, resp.character_simple.prof.Value, resp.bs_now_suit_id.Value);

        // This runs after every section has been stored, so listeners notified here can read
        // complete data for this gcid.
        if (gaz != null)
            gaz();
    }

    /// <summary>
    /// Handles the M2C form of the same response. It stores the same sections with the same
    /// fallbacks as the B2C handler, only in a slightly different call order, and has the same
    /// requirement that title_id, prof and bs_now_suit_id be present.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ON_M2C_CHARACTERS_VIEW_OTHER(object obj)
    {
        PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER resp = (PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER)obj;
        ulong gcid = resp.character_simple.gcid;

        UpdateRole(gcid, resp.character_simple);
        UpdateStamp(gcid, resp.dragon_stamp);
        UpdateYueqi(gcid, resp.yueqi);
        UpdateYalong(gcid, resp.yalong);
        UpdateFightPetRole(gcid, resp.fight_chPet);
        UpdateHtPetRole(gcid, resp.arr_heti_chPet);
        UpdateHorse(gcid, resp.horse_simple);
        UpdateDragon(gcid, resp.ch_dragons);
        UpdateGoddess(gcid, resp.goddess);
        updateShengqi(gcid, resp.shenqi);

        UpdateChEquips(gcid, resp.ch_equips, true);                                  //聊天频道获取穿着装备
        UpdateChItembar(gcid, resp.item_simple);                                                                  //获取物品栏数据
        UpdateChItemsStrong(gcid, resp.item_simple);                                //物品信息（都是git light这种要强调的）
        UpdatePetItemBar(gcid, resp.pet_equipbar);                                    //获取战宠的装备栏
        UpdateStar(gcid, resp.star_id);
        UpdateQihunYifu(gcid, resp.qihun_yifu);
        UpdateQihunWuqi(gcid, resp.qihun_wuqi);                                                                     //获取气魂武器
        UpdateQishi(gcid, resp.troop_ch_pets, resp.troop_cpids, resp.opened_assist_troop_id ?? 0);
        UpdateMojie(gcid, resp.ring);                                                           //聊天中获取魔戒
        UpdateAppearSimpe(gcid, resp.appear);
        UpdateWing(gcid, resp.wing_base);

        UpdateGangTitle(gcid, resp.gang_title);
        UpdateShenbingAppear(gcid, resp.shenbing_eid);
        UpdateLover(gcid, resp.lover_nick);
        UpdateShenbing(gcid, resp.shenbing);
        UpdateSpriteGuard(gcid, resp.spirit);        //精灵守护
        UpdateLoverRing(gcid, resp.lover_ring);
        UpdateShenbingXilian(gcid, resp.sb_xilians);                    //获取育灵
        UpdateShenbingSkillLevel(gcid, resp.sb_skill_level.HasValue ? (resp.sb_skill_level.Value) : 0);
        UpdateRuneItemBars(gcid, resp.rune_itembars);                                                               //获取纹印数据
        UpdateAchievestamp(gcid, resp.achieve);
        UpdateTitle(gcid, resp.title_id.Value);
        UpdatePetEnv(gcid, resp.pet_evo);
        UpdateBianshen(gcid, resp.bianshen, resp.character_simple.prof.Value, resp.bs_now_suit_id.Value);

        if (gaz != null)
            gaz();
    }

    #region  更新组织标题
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateGangTitle(ulong gcid, string gang_title)
    {
        // The title is stored even when null, so a response without a gang title clears the
        // earlier one.
        _gang_name_dict[gcid] = gang_title;
    }
    #endregion

    #region  更新情侣名称
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateLover(ulong gcid, string lover_nick)
    {
        _lover_dict[gcid] = lover_nick;
    }
    #endregion

    #region  更新星座数据
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateStar(ulong gcid, int? star)
    {
        // Only a positive star id updates the entry; a null or 0 star leaves any previous value
        // for this gcid in place. For example, star 4 stores the result of GetKillForceByPos(4).
        if (star != null && star.Value > 0)
            _xingzuo_zhanshali[gcid] = PluginMM.star.model.GetKillForceByPos(star.Value);
    }
    #endregion

    #region 更新聊天窗口 气魂
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateQihunYifu(ulong gcid, uint? val)
    {
        // A null or 0 value stores 0 instead of skipping, so a stale value from an earlier view is
        // always cleared.
        if (val != null && val.Value != 0)
            _qihun_yifu[gcid] = (int)val.Value;
        else
            _qihun_yifu[gcid] = 0;
    }
    #endregion

    #region 更新聊天窗口 气魂武器
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateQihunWuqi(ulong gcid, uint? val)
    {
        // As with the clothing value, a null or 0 weapon value is stored as 0 so an earlier value
        // does not survive.
        if (val != null && val.Value != 0)
            _qihun_wuqi[gcid] = (int)val.Value;
        else
            _qihun_wuqi[gcid] = 0;
    }
    #endregion

    #region  戒指
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateMojie(ulong gcid, PackRing.ch_ring_view_info ring)
    {
        // The ring view is stored as received, null included.
        _ring_info[gcid] = ring;
    }
    #endregion

    #region 更新其他玩家的装备外形数据
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateAppearSimpe(ulong gcid, PackViewCharacter.AppearSimple appear)
    {
        // The appearance data is stored as received, null included.
        _appear_simple[gcid] = appear;
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdatePetEnv(ulong gcid, List<PackPetEvo.EvoItemBar> info)
    {
        // The list reference from the response is stored directly, null included.
        m_petenvDict[gcid] = info;
    }

    #region 更新翅膀信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateWing(ulong gcid, PackWing.ch_wing_view_info info)
    {
        // A new ChWing is stored even when info is null, so a lookup finds an empty wing rather
        // than one from an earlier view.
        ChWing tWing = new ChWing();

        if (info != null)
        {
            ConvertUtils.CopyProbufFields<PackWing.ch_wing_view_info, ChWing>(info, tWing);

            // figure_list gets only the base figures, while all_figures gets the base figures plus
            // every key of exp_figures. For example, figure_list [3,5] with exp_figures keyed by 7
            // gives figure_list [3,5] and all_figures [3,5,7].
            tWing.figure_list = new List<int>();
            tWing.all_figures = new List<int>();
            for (int i = 0; i < info.figure_list.Count; i++)
            {
                tWing.all_figures.Add((int)info.figure_list[i]);
                tWing.figure_list.Add((int)info.figure_list[i]);
            }

            tWing.exp_figures = info.exp_figures;

            if (info.exp_figures != null)
            {
                // exp_figures is enumerated as DictionaryEntry, so each key comes out as an object
                // and is unboxed to int.
                foreach (DictionaryEntry pair in info.exp_figures)
                {
                    int figure = (int)pair.Key;
                    tWing.all_figures.Add(figure);
                }
            }
        }

        m_wingDict[gcid] = tWing;
    }
    #endregion

    #region 更新主角信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateRole(ulong gcid, PackViewCharacter.ChSimple info)
    {
        // Copies the simple fields into a new Character, then builds a separate EffectsEx only
        // when the response carries one; otherwise role.effects_ex stays at whatever the field
        // copy produced.
        entity.Character role = new entity.Character();
        ConvertUtils.CopyProbufFields<PackViewCharacter.ChSimple, entity.Character>(info, role);
        if (info.effects_ex != null)
        {
            role.effects_ex = new EffectsEx();
            FightAttribFunc.CopyEffectEx(role.effects_ex, info.effects_ex);
        }
        _character_dict[gcid] = role;

        // This notification fires before the rest of the response is stored, so listeners reached
        // here see the new role but older data for the other sections.
        if (gaz != null)
            gaz();
    }
    #endregion

    #region 更新神兵信息（神兵显示ID）
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateShenbingAppear(ulong gcid, int? equip_id)
    {
        // A missing display id is stored as 0, which clears any earlier value.
        if (equip_id != null) _shenbing_appear[gcid] = (int)equip_id;
        else _shenbing_appear[gcid] = 0;
    }
    #endregion

    #region 更新神兵信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateShenbing(ulong gcid, List<PackShenbing.shenbing_info> info)
    {
        // A null list returns early and keeps the previous shenbing entry for this gcid.
        if (info == null)
            return;
        shenbing_info[gcid] = info;
    }
    #endregion

    #region 成就印记符号
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateAchievestamp(ulong gcid, PackAchieveStamp.one_achieve_view info)
    {
        // A null achievement view returns early and keeps the earlier entry.
        if (info == null)
            return;
        _achievestamp_dic[gcid] = info;
    }
    #endregion

    #region 更新战宠信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateFightPetRole(ulong gcid, PackChPet.ChPet info)
    {
        // A null pet returns early and keeps the previously cached fight pet.
        if (info == null)
            return;

        ChPet product = new entity.ChPet();
        ConvertUtils.CopyProbufFields<PackChPet.ChPet, entity.ChPet>(info, product);
        // The shenge data is applied after the plain field copy, so it is not overwritten by
        // CopyProbufFields.
        PetOtherUtils.UpdateShengeData(info, product);

        //组队战宠位置
        product.client_in_bar_id = 0;

        _fight_pet_dict[gcid] = product;
    }
    #endregion

    #region 更新合体宠信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateHtPetRole(ulong gcid, List<PackChPet.ChPet> infos)
    {
        // A null list returns early and keeps the previous merged-pet list; an empty list stores
        // an empty list.
        if (infos == null)
            return;

        List<ChPet> list = new List<ChPet>();
        if (infos != null)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                PackChPet.ChPet info = infos[i];
                // Each pet is converted the same way as the fight pet, and its slot is derived
                // from its index: the first pet gets slot 1 and every later pet gets slot 2. For
                // example, three pets get slots 1, 2, 2.
                ChPet product = new entity.ChPet();
                ConvertUtils.CopyProbufFields<PackChPet.ChPet, entity.ChPet>(info, product);
                PetOtherUtils.UpdateShengeData(info, product);

                //合体宠位置（从1开始）
                product.client_in_bar_id = i == 0 ? 1 : 2;
                list.Add(product);
            }
        }

        _ht_pet_dict[gcid] = list;
    }
    #endregion

    #region 更新坐骑信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateHorse(ulong gcid, PackViewCharacter.ChHorseSimple info)
    {
        // A new, empty ChHorse is stored even when info is null, so any earlier mount is always
        // replaced.
        ChHorse product = new ChHorse();
        if (info != null)
        {
            ConvertUtils.CopyProbufFields<PackViewCharacter.ChHorseSimple, ChHorse>(info, product);
        }
        _horse_dict[gcid] = product;
    }
    #endregion

    #region 更新纹章信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateStamp(ulong gcid, List<int> info)
    {
        // A null list stores null; otherwise the ids are copied into an array.
        _stamp_ids_dict[gcid] = (info == null) ? null : info.ToArray();
    }
    #endregion

    #region 更新月器信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateYueqi(ulong gcid, PackYueqi.M2C_YUEQI_GET_CH_INFO yueqi)
    {
        _yueqi_dict[gcid] = yueqi;
    }
    #endregion

    #region 更新牙龙之心信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateYalong(ulong gcid, PackYalong.M2C_YALONG_GET_INFO yalong)
    {
        _yalong_info[gcid] = yalong;
    }
    #endregion

    #region 转化更新龙尊信息
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateDragon(ulong gcid, List<PackDragon.ChDragon> dragons)
    {
        // Both a null and an empty list store null, so callers see no dragons rather than an empty
        // list.
        if (dragons == null || dragons.Count == 0) _dragon_dict[gcid] = null;
        else
        {
            List<entity.ChDragon> list = new List<entity.ChDragon>();
            foreach (PackDragon.ChDragon d in dragons)
            {
                entity.ChDragon td = new ChDragon();
                // Null elements are skipped, so the stored list can be shorter than the input.
                // Each dragon that is kept always gets a non-null skills list, which is empty when
                // the response has no skills.
                if (d != null)
                {
                    ConvertUtils.CopyProbufFields<PackDragon.ChDragon, entity.ChDragon>(d, td);
                    td.skills = new List<ChDragonSkill>();
                    if (d.skills != null)
                    {
                        foreach (PackDragon.dragon_skill ds in d.skills)
                        {
                            entity.ChDragonSkill tds = new ChDragonSkill();
                            ConvertUtils.CopyProbufFields<PackDragon.dragon_skill, entity.ChDragonSkill>(ds, tds);
                            td.skills.Add(tds);
                        }
                    }
                    list.Add(td);
                }
            }
            _dragon_dict[gcid] = list;
        }
    }
    #endregion
}
