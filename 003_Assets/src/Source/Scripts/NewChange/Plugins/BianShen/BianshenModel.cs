/*
 * Keeps the client-side state of the player's transformation suits and updates it from server
 * replies. OnAppInit registers handlers for six server opcodes. The info, equipment-upgrade and
 * skill-upgrade replies merge suit records into suit_list, which is built on first use from the DB
 * table rows for the role's prof. Each of those replies then recomputes the red-dot flag and
 * raises OnDataUpdate. The Send methods only build and send requests and never touch local state.
 * Upgrade checks compare the next-level DB row against the equipment counts in the package and
 * against per-part levels; updateRedflag also reruns on function-open and package changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BianshenModel : Model
{

    #region Event

    /// <summary>
    /// 面板数据更新
    /// </summary>
    public event Action OnDataUpdate;

    /// <summary>
    /// Raised only by GetSkillUp, before OnDataUpdate, with the new level of the upgraded skill
    /// slot.
    /// </summary>
    public event Action<int> OnLevelUp;
    #endregion

    #region 协议

    public BianshenControl control;
    /// <summary>
    /// Null until initSuitList runs, then holds one entry per BianshenBase row for the role's prof.
    /// Each entry's rolesuitinfo is replaced by the server's record in updateList.
    /// </summary>
    public List<Bianshen_suitinfo> suit_list;
    /// <summary>
    /// 0 means no suit is in use: GetSkillLevel then returns 0, and updateRedflag flags any active
    /// suit.
    /// </summary>
    public int used_suitid = 0;
    /// <summary>
    /// updateRedflag is subscribed to both function-open changes and package updates, because its
    /// result depends on unlocked functions and on owned equipment counts.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_BIANSHEN_GET_INFO, GetInfo, typeof(PackBianshen.M2C_BIANSHEN_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_BIANSHEN_SUIT_USE, GetUse, typeof(PackBianshen.M2C_BIANSHEN_SUIT_USE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_BIANSHEN_ZB_UPGRADE, GetEquipUp, typeof(PackBianshen.M2C_BIANSHEN_ZB_UPGRADE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_BIANSHEN_SKILL_UPGRADE, GetSkillUp, typeof(PackBianshen.M2C_BIANSHEN_SKILL_UPGRADE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_BIANSHEN_SKILL_CHOOSE, GetUseSkill, typeof(PackBianshen.M2C_BIANSHEN_SKILL_CHOOSE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_BIANSHEN_SKILL_ORDER_CHANGE, GetChangeOrder, typeof(PackBianshen.M2C_BIANSHEN_SKILL_ORDER_CHANGE));
        PluginMM.func_open.model.OpenChangeEvent += updateRedflag;
        PluginMM.packageControl.model.OnPackageUpdate += updateRedflag;
    }
    #endregion

    /// <summary>
    /// Only suit_list is cleared; used_suitid keeps its value until the next info or use reply. The
    /// next updateList rebuilds the list from the DB.
    /// </summary>
    public override void OnRestart()
    {
        suit_list = null;
    }

    /// <summary>
    /// The loop starts at index 1, so the first skill slot is left out of the sum. For example,
    /// skill_levels {3,2,1,0,4} gives 2+1+0+4 = 7.
    /// </summary>
    public int GetSkillTotalLevel(Bianshen_suitinfo suitinfo)
    {
        int total = 0;
        List<int> skill_levels = suitinfo.rolesuitinfo.skill_levels;
        for (int i = 1; i < skill_levels.Count; i++)
        {
            total += skill_levels[i];
        }
        return total;

    }

    /// <summary>
    /// Reads another role's suits by gcid and sums the effects of every equipment part at its
    /// current level. The four parts come from base_info fields equip_id_1..equip_id_4, read by
    /// reflection and paired with equip_levels[0..3]. Parts at level 0 add nothing. A missing
    /// upgrade row logs an error and contributes nothing.
    /// </summary>
    public entity.Effects GetAllAdd(ulong gcid)
    {
        entity.Effects effect = new entity.Effects();
        List<Bianshen_suitinfo> list = PluginMM.other_role.model.GetBianshen(gcid).suitlist;
        for (int i = 0; i < list.Count; i++)
        {
            Bianshen_suitinfo item = list[i];
            for (int j = 1; j <= 4; j++)
            {
                int id = ReflectionUtils2.GetFieldValue<int>(item.base_info, "equip_id_" + j);
                int level = item.rolesuitinfo.equip_levels[j - 1];
                if (level != 0)
                {
                    entity.BianshenEquipUpgrade upequip = DB.BianshenEquipUpgradeList.Find(delegate (entity.BianshenEquipUpgrade x)
                    {
                        return x.equip_id == id && x.level == level;
                    });
                    if (upequip != null)
                    {
                        Log.LogInfo("计算基础ID为{0}，星级为{1}的被动属性", id, level);
                        entity.Effects addeffect = new entity.Effects();
                        ConvertUtils.SetProperty(addeffect, upequip.total_effect_values);
                        EntityUtils.EntityObjSum(ref effect, addeffect);
                    }
                    else
                    {
                        Log.LogError("请检查变身技能升星表，被动属性，基础ID为{0}，星级为{1}", id, level);
                    }
                }
            }
        }
        return effect;
    }

    /// <summary>
    /// Same totals as GetAllAdd, converted to a Hashtable for callers that work with key/value
    /// effects.
    /// </summary>
    public Hashtable GetAllAddHash(ulong gcid)
    {
        Hashtable hashtable = new Hashtable();
        hashtable = ConvertUtils.Object2Hashtable(GetAllAdd(gcid));
        return hashtable;
    }

    /// <summary>
    /// 获取变身基础结构
    /// </summary>
    /// <param name="suitid"></param>
    /// <param name="prof"></param>
    /// <returns></returns>
    public entity.BianshenBase getBianshenInfo(int suitid, int prof)
    {
        // List.Find returns null when no row matches both suit and prof.
        return DB.BianshenBaseList.Find(delegate(entity.BianshenBase x)
        {
            return x.suit_id == suitid && x.prof == prof;
        });
    }

    /// <summary>
    /// 获取技能当前等级
    /// </summary>
    /// <returns></returns>
    public int GetSkillLevel(int Index)
    {
        // Index is 1-based. The result is 0 when no suit is in use, the list is not built, or the
        // used suit has no rolesuitinfo.
        int result = 0;
        if (used_suitid != 0 && suit_list != null)
        {
            Bianshen_suitinfo info = suit_list.Find(x => { return x.suit_id == used_suitid; });
            result = info.rolesuitinfo == null ? 0 : info.rolesuitinfo.skill_levels[Index - 1];
        }
        return result;
    }

    /// <summary>
    /// Keys are item ids and values are required counts, both converted with Convert.ToInt32. An
    /// empty table counts as not satisfied. One shortfall fails the check: for example, {1001: 2}
    /// with one owned gives false.
    /// </summary>
    bool isequip_full(Hashtable needequip_hash)
    {
        bool flag = needequip_hash.Count > 0;
        foreach (DictionaryEntry item in needequip_hash)
        {
            //检查是否满足穿戴此变身装备
            int itemid = Convert.ToInt32(item.Key);
            int needpartnum = Convert.ToInt32(item.Value);
            int currentpartnum = PluginMM.packageControl.model.GetEquipNumberByID(itemid);
            if (currentpartnum < needpartnum)
            {
                flag = false;
                break;
            }
        }
        return flag;
    }
    /// <summary>
    /// 技能是否能升级
    /// </summary>
    /// <returns></returns>
    public bool isSkillCanupdate(Bianshen_suitinfo suit, int skillid, int curlevel)
    {
        // The row for curlevel + 1 holds the costs of the next level; no row means the skill is at
        // its top level. After the item counts, each of the four parts must reach the matching
        // equip_N_level field. For example, equip_2_level 3 with part 2 at level 2 gives false.
        entity.BianshenSkillUpgrade upskill = DB.BianshenSkillUpgradeList.Find(x => x.skill_id == skillid && x.level == curlevel + 1);
        if (upskill == null)
        {
            return false;
        }
        bool flag = isequip_full(upskill.upgrade_equips);
        if (flag == false)//满足穿戴数量
        {
            return false;
        }
        for (int i = 1; i <= 4; i++)
        {
            int needpartlevel = ReflectionUtils2.GetFieldValue<int>(upskill, "equip_" + i + "_level");
            int currentpartlevel = suit.rolesuitinfo.equip_levels[i - 1];
            if (currentpartlevel < needpartlevel)
            {
                flag = false;
            }
        }
        return flag;
    }
    //是否有技能可以提升
    public bool isHaveSkillCanUp(Bianshen_suitinfo suit)
    {
        // Slots are 1-based up to skill_levels.Count. Until function 311 is open, only slots 1 and
        // 2 are checked (i < 3). The loop stops at the first skill that can level up.
        bool flag = false;
        bool isskillUp = false;
        int equipcount = suit.rolesuitinfo.skill_levels.Count;
        for (int i = 1; i <= equipcount; i++)
        {
            bool isopen = PluginMM.func_open.IsFuncOpen(311) ? true : (i < 3);
            if (isopen == false)
            {
                continue;
            }
            int Curlevel = suit.rolesuitinfo.skill_levels[i - 1];
            int Skillid = GetSkillid(suit, i);
            isskillUp = isSkillCanupdate(suit, Skillid, Curlevel);
            if (isskillUp == true)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// 技能位置返回技能ID照
    /// </summary>
    /// <param name="suit"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public int GetSkillid(Bianshen_suitinfo suit, int index)
    {
        // Slot 1 always uses skill_id_1. Slots 2 and up pick from skills_after_bianshen[index - 2]
        // using the 1-based choice in chooses[index - 1]. For example, index 3 with chooses[2] = 2
        // gives skills_after_bianshen[1][1].
        int skillid = 0;
        if (index == 1)
        {
            skillid = suit.base_info.skill_id_1;
        }
        else
        {
            ArrayList list1 = (ArrayList)suit.base_info.skills_after_bianshen[index - 2]; //结构从2开始，这里要弄成从1开始的
            int choose = suit.rolesuitinfo.chooses[index - 1];
            skillid = (int)list1[choose - 1];
        }
        return skillid;
    }

    /// <summary>
    /// 装备是否能升级
    /// </summary>
    /// <returns></returns>
    public bool isEquipCanUP(int equipid, int curlevel)
    {

        // Unlike skill upgrades, only the item-count requirement of the next-level row is checked
        // here.
        entity.BianshenEquipUpgrade Upequip = DB.BianshenEquipUpgradeList.Find(x => x.equip_id == equipid && x.level == curlevel + 1);
        if (Upequip == null)
        {
            return false;
        }
        bool IsuitEquipFull = isequip_full(Upequip.upgrade_equips);
        if (IsuitEquipFull == false)//满足穿戴数量
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 全局红点标记
    /// </summary>
    public void updateRedflag()
    {
        // Nothing is flagged unless function 198 is open and suit_list is built. Otherwise the
        // left badge is set to false.
        bool flag = false;
        if (PluginMM.func_open.IsFuncOpen(198) && suit_list != null)
        {
            // Each visited suit has its redflag reset first. Three checks then run in order: an
            // active suit while none is in use, any part that can level up, and any skill that can
            // level up. The loop stops at the first flagged suit, so suits after it are not
            // visited and keep their previous redflag.
            foreach (var item in suit_list)
            {
                item.redflag = false;
                if (item.active && used_suitid == 0)
                {
                    flag = true;
                    item.redflag = true;
                    break;
                }
                for (int i = 1; i <= 4; i++)
                {
                    int partid = ReflectionUtils2.GetFieldValue<int>(item.base_info, "equip_id_" + i, 0);
                    int partcurlevel = item.rolesuitinfo.equip_levels[i - 1];
                    bool flag2 = isEquipCanUP(partid, partcurlevel);
                    if (flag2 == true)
                    {
                        flag = true;
                        item.redflag = true;
                        break;
                    }
                }

                if (flag == false)
                {
                    flag = isHaveSkillCanUp(item);
                    item.redflag = flag;
                }
                if (flag == true)
                {
                    break;
                }
            }
        }
        // The badge shows the combined result across all visited suits.
        MainRolePanel.AddLeftFlags("变身", flag);
    }

    /// <summary>
    /// 初始化变身表
    /// </summary>
    public void initSuitList()
    {
        // Returns at once if the list already exists, so repeated calls keep the server data. New
        // entries start with no progress: four part levels of 0, five choices of 1, five skill
        // levels of 0, order {2,3,4}, inactive.
        if (suit_list != null)
        {
            return;
        }
        suit_list = new List<Bianshen_suitinfo>();
        int prof = PluginMM.role.model.role.prof;
        for (int i = 0; i < DB.BianshenBaseList.Count; i++)
        {
            entity.BianshenBase bianshenBase = DB.BianshenBaseList[i];
            if (bianshenBase.prof != prof)
            {
                continue;
            }
            Bianshen_suitinfo bsInfo = new Bianshen_suitinfo();
            bsInfo.suit_id = bianshenBase.suit_id;
            bsInfo.rolesuitinfo = new PackBianshen.bianshen_suit();  //变身状态
            bsInfo.rolesuitinfo.equip_levels = new List<int> { 0, 0, 0, 0 };
            bsInfo.rolesuitinfo.chooses = new List<int> { 1, 1, 1, 1, 1 };
            bsInfo.rolesuitinfo.skill_levels = new List<int> { 0, 0, 0, 0, 0 };
            bsInfo.rolesuitinfo.order_by = new List<int> { 2, 3, 4 };
            bsInfo.base_info = bianshenBase;
            bsInfo.active = false; //客户端状态告知变身激活
            bsInfo.redflag = false;
            suit_list.Add(bsInfo);
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void updateList(List<PackBianshen.bianshen_suit> suitlist)
    {
        // The list is built from the DB first, so server records can only update suits known for
        // the role's prof. An unknown suit_id logs an error and returns, which leaves the
        // remaining records in that message unapplied.
        initSuitList();
        for (int i = 0; i < suitlist.Count; i++)
        {
            PackBianshen.bianshen_suit suitinfo = suitlist[i];
            Bianshen_suitinfo model = suit_list.Find(x => x.suit_id == suitinfo.suit_id);
            if (model == null)
            {
                Log.LogError("变身id为{0}的数据为空", suitinfo.suit_id);
                return;
            }
            model.rolesuitinfo = suitinfo;
            updateActive(model);
        }
    }

    /// <summary>
    /// 根据技能是否为0判断变身是否激活
    /// </summary>
    /// <param name="suititem"></param>
    public void updateActive(Bianshen_suitinfo suititem)
    {
        // A suit counts as active only when its first skill level is above 0 and no part level is
        // 0. For example, skill level 1 with parts {1,1,0,2} gives false.
        suititem.active = true;
        if (suititem.rolesuitinfo.skill_levels[0] > 0)
        {
            foreach (var equiplevel in suititem.rolesuitinfo.equip_levels)
            {
                if (equiplevel == 0)
                {
                    suititem.active = false;
                    break;
                }
            }
        }
        else
        {
            suititem.active = false;
        }
        Log.LogInfo("激活接口执行过，执行结果：{0}", suititem.active);
    }

    #region 协议
    /// <summary>
    /// 获得变身状态
    /// </summary>
    public void GetInfo(object obj)
    {
        // The list is updated before used_suitid is set, so updateRedflag sees both the new
        // records and the suit in use.
        PackBianshen.M2C_BIANSHEN_GET_INFO data = obj as PackBianshen.M2C_BIANSHEN_GET_INFO;
        updateList(data.bianshen);
        used_suitid = data.used_suit_id;
        updateRedflag();
        if (null == OnDataUpdate)
        {
            return;
        }
        OnDataUpdate();
    }

    /// <summary>
    /// 变身使用
    /// </summary>
    /// <param name="suitid"></param>
    public void SendUse(int suitid)
    {

        // Local state changes only when the M2C_BIANSHEN_SUIT_USE reply reaches GetUse.
        PackBianshen.C2M_BIANSHEN_SUIT_USE pb = new PackBianshen.C2M_BIANSHEN_SUIT_USE();
        pb.suit_id = suitid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BIANSHEN_SUIT_USE, pb);
    }

    void GetUse(object obj)
    {
        PackBianshen.M2C_BIANSHEN_SUIT_USE data = obj as PackBianshen.M2C_BIANSHEN_SUIT_USE;
        // Only the suit in use changes; suit records are left as they are.
        used_suitid = data.suit_id;
        updateRedflag();
        if (OnDataUpdate == null)
        {
            return;
        }
        OnDataUpdate();
    }

    /// <summary>
    /// 变身装备升级
    /// </summary>
    /// <param name="suitid"></param>
    /// <param name="posid"></param>
    public void SendEquipUp(int suitid, int posid)
    {
        PackBianshen.C2M_BIANSHEN_ZB_UPGRADE pb = new PackBianshen.C2M_BIANSHEN_ZB_UPGRADE();
        pb.suit_id = suitid;                                    
        pb.pos = posid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BIANSHEN_ZB_UPGRADE, pb);
    }

    void GetEquipUp(object obj)
    {
        // The reply carries full suit records, which replace the local ones before the red flag is
        // recomputed.
        PackBianshen.M2C_BIANSHEN_ZB_UPGRADE data = obj as PackBianshen.M2C_BIANSHEN_ZB_UPGRADE;
        updateList(data.bianshen);
        BaseMM.notice.ShowTip(Lang.GetString("UIAutoGenerated_txt_physical"));
        updateRedflag();
        if (OnDataUpdate == null)
        {
            return;
        }
        OnDataUpdate();
    }

    /// <summary>
    /// 变身技能升级
    /// </summary>
    /// <param name="suitid"></param>
    /// <param name="posid"></param>
    public void SendSkillUp(int suitid, int posid)
    {
        PackBianshen.C2M_BIANSHEN_SKILL_UPGRADE pb = new PackBianshen.C2M_BIANSHEN_SKILL_UPGRADE();
        pb.suit_id = suitid;                                    
        pb.pos = posid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BIANSHEN_SKILL_UPGRADE, pb);
    }

    void GetSkillUp(object obj)
    {
        PackBianshen.M2C_BIANSHEN_SKILL_UPGRADE data = obj as PackBianshen.M2C_BIANSHEN_SKILL_UPGRADE;
        updateList(data.bianshen);
        // The level is read after updateList, so it is the upgraded value. data.pos is 1-based,
        // like GetSkillLevel's index.
        Bianshen_suitinfo model = suit_list.Find(x =>
        {
            return x.suit_id == data.suit_id;
        });
        int level = model.rolesuitinfo.skill_levels[data.pos - 1];
        BaseMM.notice.ShowTip(Lang.GetString("UIAutoGenerated_txt_physical"));
        updateRedflag();
        if (OnLevelUp != null)
        {
            OnLevelUp(level);
        }
        if (OnDataUpdate == null)
        {
            return;
        }
        OnDataUpdate();
    }

    /// <summary>
    /// 变身技能变更使用
    /// </summary>
    /// <param name="suitid"></param>
    /// <param name="pos"></param>
    /// <param name="choose"></param>
    public void SendUseSkill(int suitid, int pos, int choose)
    {
        PackBianshen.C2M_BIANSHEN_SKILL_CHOOSE pb = new PackBianshen.C2M_BIANSHEN_SKILL_CHOOSE();
        pb.suit_id = suitid;
        pb.pos = pos;
        pb.choose = choose;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BIANSHEN_SKILL_CHOOSE, pb);
    }

    /// <summary>
    /// Only a success tip is shown; the local chooses list is not changed by this reply.
    /// </summary>
    void GetUseSkill(object obj)
    {
        PackBianshen.M2C_BIANSHEN_SKILL_CHOOSE data = obj as PackBianshen.M2C_BIANSHEN_SKILL_CHOOSE;
        BaseMM.notice.ShowTip(Lang.GetString("UIAutoGenerated_txt_success"));
    }

    /// <summary>
    /// 变身技能排列
    /// </summary>
    /// <param name="suitid"></param>
    /// <param name="orderby"></param>
    public void SendChangeOrder(int suitid, List<int> orderby)
    {
        PackBianshen.C2M_BIANSHEN_SKILL_ORDER_CHANGE pb = new PackBianshen.C2M_BIANSHEN_SKILL_ORDER_CHANGE();
        pb.suit_id = suitid;
        pb.order_by = orderby;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BIANSHEN_SKILL_ORDER_CHANGE, pb);
    }

    /// <summary>
    /// Only a success tip is shown; the local order_by list is not changed by this reply.
    /// </summary>
    void GetChangeOrder(object obj)
    {
        PackBianshen.M2C_BIANSHEN_SKILL_ORDER_CHANGE data = obj as PackBianshen.M2C_BIANSHEN_SKILL_ORDER_CHANGE;
        BaseMM.notice.ShowTip(Lang.GetString("UIAutoGenerated_txt_success"));
    }
    #endregion
}
