/*
 * Keeps the client's copy of collection entries (tujian) and the bonds (jiban) that group them,
 * built from static DB tables and filled in from server replies. OnAppInit registers the reply
 * handlers and subscribes to package, goddess and dragon updates; each of those recomputes the
 * activation flags and the main-menu red dot. The dictionaries are built lazily by the first list
 * reply and dropped on restart, so the other reply handlers need a list reply to have arrived
 * first. Each reply copies server fields onto the cached entry, refreshes its upgrade rows,
 * updates the red dot and raises OnDataUpdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using entity;
using PackDragon;
using PackTuJianNew;
using TuJianNewData = PackTuJianNew.TuJianNewData;
using TuJianJiBanData = PackTuJianNew.TuJianJiBanData;

//图鉴
public class TujianModel : Model
{
    public const int TUJIAN_GOD_TYPE = 1;
    public const int TUJIAN_DRAGON_TYPE = 2;

    /// <summary>
    /// Raised after a server reply has been applied, once the entry's upgrade rows and the red dot
    /// are up to date.
    /// </summary>
    public event Action OnDataUpdate;

    public TujianControl control;
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TUJIAN_NEW_MAIN, RecvTujianList, typeof(M2C_TUJIAN_NEW_MAIN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TUJIAN_NEW_UP_LEVEL, RecvUpTujian, typeof(M2C_TUJIAN_NEW_UP_LEVEL));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TUJIAN_NEW_ACTIVE, RecvActiveTujian, typeof(M2C_TUJIAN_NEW_ACTIVE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TUJIAN_JIBAN_UP_LEVEL, RecvJibanup, typeof(M2C_TUJIAN_JIBAN_UP_LEVEL));
        PluginMM.packageControl.model.OnPackageItemUpdate += updateState;

        PluginMM.goddess.model.OnGoddessUpdate += updateState;
        PluginMM.dragon.model.EventDragonUpdate += updateState;
        PluginMM.dragon.model.EventStarUpdate += updateDragonStarEvent;
    }

    /// <summary>
    /// The changed dragon is ignored; every flag is recomputed, as for the other subscribed events.
    /// </summary>
    private void updateDragonStarEvent(PackDragon.ChDragon info)
    {
        updateAllActiveFlag();
        updateRedFlag();
    }

    private void updateState()
    {
        updateAllActiveFlag();
        updateRedFlag();
    }
    /// <summary>
    /// Nulling both dictionaries makes the next list reply rebuild them from DB. Until then,
    /// updateAllActiveFlag and updateRedFlag return early.
    /// </summary>
    public override void OnRestart()
    {
        tujianDic = null;
        jibanDic = null;
    }

    //------------------------------------------------------------
    public Dictionary<int, TujianInfo> tujianDic;
    public Dictionary<int, JibanInfo> jibanDic;

    /// <summary>
    /// Each dictionary is built only while it is null. Bonds are built after entries because every
    /// id in tujian_ids is looked up in tujianDic, and an id missing there makes the indexer throw.
    /// Bonds hold the same TujianInfo objects as tujianDic, so later level changes are seen by the
    /// bond checks.
    /// </summary>
    private void initdata()
    {
        if (tujianDic == null)
        {
            tujianDic = new Dictionary<int, TujianInfo>();
            for (int i = 0; i < DB.TuJianNewBaseList.Count; i++)
            {
                TujianInfo info = new TujianInfo();
                info.baseinfo = DB.TuJianNewBaseList[i];
                info.tujian_id = info.baseinfo.id;

                tujianDic[info.tujian_id] = info;
                updateTujianUpInfo(info);
            }
        }

        if (jibanDic != null)
        {
            return;
        }
        jibanDic = new Dictionary<int, JibanInfo>();
        for (int i = 0; i < DB.TuJianJiBanList.Count; i++)
        {
            JibanInfo info = new JibanInfo();
            info.baseinfo = DB.TuJianJiBanList[i];
            info.jiban_id = info.baseinfo.id;
            info.tujianlist = new List<TujianInfo>();
            ArrayList al = info.baseinfo.tujian_ids;
            for (int j = 0; j < al.Count; j++)
            {
                int id = (int)al[j];
                TujianInfo _tujian = tujianDic[id];
                info.tujianlist.Add(_tujian);
            }
            updateJibanUpInfo(info);

            jibanDic[info.jiban_id] = info;
        }
    }

    /// <summary>
    /// Copies the server fields onto the cached bond. The jiban_id must already be a key of
    /// jibanDic, so initdata has to have run.
    /// </summary>
    private JibanInfo updateJiban(TuJianJiBanData data)
    {
        JibanInfo info = jibanDic[data.jiban_id];
        ConvertUtils.CopyProbufFields(data, info);

        return info;
    }

    /// <summary>
    /// curinfo stays null at level 0. nextinfo is null when no row exists for level+1, which is how
    /// maximum level shows up. For example, at level 2, curinfo is the row for level 2 and nextinfo
    /// the row for level 3.
    /// </summary>
    private void updateJibanUpInfo(JibanInfo info)
    {
        info.curinfo = null;
        if (info.level != 0)
        {
            info.curinfo = DB.TuJianJiBanUpgradeList.Find(x => x.jiban_id == info.jiban_id && x.level == info.level);
        }
        info.nextinfo = DB.TuJianJiBanUpgradeList.Find(x => x.jiban_id == info.jiban_id && x.level == info.level + 1);
    }

    /// <summary>
    /// Same as updateJiban, but for an entry keyed by tujian_id in tujianDic.
    /// </summary>
    private TujianInfo updateTujian(TuJianNewData data)
    {
        TujianInfo info = tujianDic[data.tujian_id];
        ConvertUtils.CopyProbufFields(data, info);

        return info;
    }

    /// <summary>
    /// Mirrors updateJibanUpInfo: upinfo is the row for the current level, or null at level 0 or
    /// below, and nextinfo is the row for level+1.
    /// </summary>
    private void updateTujianUpInfo(TujianInfo info)
    {
        if (info.level <= 0)
        {
            info.upinfo = null;
        }
        else
        {
            info.upinfo = DB.TuJianNewUpgradeList.Find(x => x.tujian_id == info.tujian_id && x.level == info.level);
        }
        info.nextinfo = DB.TuJianNewUpgradeList.Find(x => x.tujian_id == info.tujian_id && x.level == info.level + 1);
    }

    /// <summary>
    /// An unactivated entry is red when it can be activated. Otherwise it needs a next level,
    /// enough silver, and every cost_equips item in stock; the keys are string ids. For example,
    /// costs {"1001": 3} with 2 of item 1001 in the bag gives false.
    /// </summary>
    public bool HaveRedFlag(TujianInfo info)
    {
        if (info.level == 0)
        {
            return info.can_active;
        }
        if (info.nextinfo == null)
        {
            return false;
        }
        if (PluginMM.role.model.role.silver < info.nextinfo.need_silver)
        {
            return false;
        }

        foreach (DictionaryEntry entry in info.nextinfo.cost_equips)
        {
            int id = ConvertUtils.ToInt((string)entry.Key);
            int need = (int)entry.Value;
            int num = PluginMM.packageControl.model.GetEquipNumberByID(id);
            if (num < need)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Nothing is red while tagTuJian is closed. Entries and bonds with sort_id 2 are skipped
    /// unless tagTuJianDragon is open. It returns on the first red item found.
    /// </summary>
    private bool HaveRedFlag()
    {
        bool b = PluginMM.func_open.IsFuncOpen((int)FuncOpen.tagTuJianDragon);
        if (!PluginMM.func_open.IsFuncOpen((int)FuncOpen.tagTuJian))
        {
            return false;
        }
        foreach (KeyValuePair<int, TujianInfo> kvp in tujianDic)
        {
            if (kvp.Value.baseinfo.sort_id == 2 && !b)
            {
                continue;
            }
            if (HaveRedFlag(kvp.Value))
            {
                return true;
            }
        }
        foreach (KeyValuePair<int, JibanInfo> kvp in jibanDic)
        {
            if (kvp.Value.baseinfo.sort_id == 2 && !b)
            {
                continue;
            }
            // can_up is recomputed here before it is read, because the bond reply handler does not
            // refresh it.
            UpdateOneActiveJibanFlag(kvp.Value);
            if (kvp.Value.can_up)
            {
                return true;
            }
        }
        return false;
    }
    private void updateRedFlag()
    {
        if (jibanDic == null || tujianDic == null)
        {
            return;
        }
        bool isRed = HaveRedFlag();

        // Pushes the result to the main panel's left-side flag for the collection button.
        MainRolePanel.AddLeftFlags(MainButtonTag.Tag_Tujian, isRed);
    }

    //刷新所有的激活标志
    public void updateAllActiveFlag()
    {
        // When the function is closed, this returns before any flag is touched, so can_active
        // keeps its old values.
        if (!PluginMM.func_open.IsFuncOpen((int)FuncOpen.tagTuJian)) return;

        if (tujianDic == null)
        {
            return;
        }
        foreach (KeyValuePair<int, TujianInfo> kvp in tujianDic)
        {
            if (kvp.Value.level == 0)
            {
                UpdateOneActiveFlag(kvp.Value);
            }
            else
            {
                // An entry above level 0 is already activated, so its flag is simply set.
                kvp.Value.can_active = true;
            }
        }
    }

    /// <summary>
    /// sort_id 1 needs the goddess jihuo_target_id to be owned. sort_id 2 needs that dragon at a
    /// star of at least cond_1, so star 3 against cond_1 5 gives false. Any other sort_id leaves
    /// can_active as it was.
    /// </summary>
    private void UpdateOneActiveFlag(TujianInfo tujian)
    {
        if (tujian.baseinfo.sort_id == 1)
        {
            tujian.can_active = PluginMM.goddess.model.HaveGoddess(tujian.baseinfo.jihuo_target_id);
        }
        else if (tujian.baseinfo.sort_id == 2)
        {
            var go = PluginMM.dragon.model.GetChDragon(tujian.baseinfo.jihuo_target_id);
            tujian.can_active = go != null && go.star >= tujian.baseinfo.cond_1;
        }
    }

    /// <summary>
    /// can_up is true only when a next level exists and every member entry has reached
    /// nextinfo.tujian_level. A bond with an empty list passes.
    /// </summary>
    public void UpdateOneActiveJibanFlag(JibanInfo jibaninfo)
    {
        int i = 0;
        // 下一级是空 不能升级
        if (jibaninfo.nextinfo == null)
        {
            jibaninfo.can_up = false;
            return;
        }
        while (i < jibaninfo.tujianlist.Count)
        {
            TujianInfo tujian = jibaninfo.tujianlist[i];
            if (tujian.level < jibaninfo.nextinfo.tujian_level)
            {
                jibaninfo.can_up = false;
                return;
            }
            i++;
        }
        jibaninfo.can_up = true;
        
    }

    #region 打开图鉴界面 点击激活图鉴
    /// <summary>
    /// Asks the server for the full entry and bond state; the answer arrives in RecvTujianList.
    /// </summary>
    public void SendTujianList()
    {
        C2M_TUJIAN_NEW_MAIN o = new C2M_TUJIAN_NEW_MAIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TUJIAN_NEW_MAIN, o);
    }

    /// <summary>
    /// initdata must run first, since updateTujian and updateJiban index the dictionaries. Only the
    /// entries and bonds in the reply are overwritten; the others keep their current fields.
    /// </summary>
    private void RecvTujianList(object obj)
    {
        M2C_TUJIAN_NEW_MAIN o = obj as M2C_TUJIAN_NEW_MAIN;
        //先初始化下子类数组
        initdata();
        for (int i = 0; i < o.tujian_data.Count; i++)
        {
            var _tujian = updateTujian(o.tujian_data[i]);
            updateTujianUpInfo(_tujian);
        }
        for (int i = 0; i < o.jiban_data.Count; i++)
        {
            var _jiban = updateJiban(o.jiban_data[i]);
            updateJibanUpInfo(_jiban);
        }
        updateAllActiveFlag();
        updateRedFlag();
        if (OnDataUpdate != null)
        {
            OnDataUpdate();
        }
        
    }
    public void SendActiveTujian(int id)
    {
        C2M_TUJIAN_NEW_ACTIVE o = new C2M_TUJIAN_NEW_ACTIVE();
        o.tujian_id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TUJIAN_NEW_ACTIVE, o);
    }

    private void RecvActiveTujian(object obj)
    {
        M2C_TUJIAN_NEW_ACTIVE o = obj as M2C_TUJIAN_NEW_ACTIVE;
        TujianInfo _tujian = updateTujian(o.data);
        // Only this entry's flag is set here; the others are not recomputed by this reply.
        _tujian.can_active = true;
        updateTujianUpInfo(_tujian);
        updateRedFlag();
        // Shows the tip before the effect, then notifies listeners if any are subscribed.
        BaseMM.notice.ShowTip(Lang.GetString("tujian_NowCanUP"), false, false);
        PluginMM.mainui.PlayEffect(UIRes.UI_EFFECT_CONGRATULATE, 0);
        if (OnDataUpdate == null)
        {
            return;
        }
        OnDataUpdate();
    }
    #endregion

    #region 图鉴升级

    public void SendUpTujian(int id)
    {
        C2M_TUJIAN_NEW_UP_LEVEL o = new C2M_TUJIAN_NEW_UP_LEVEL();
        o.tujian_id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TUJIAN_NEW_UP_LEVEL, o);
    }

    private void RecvUpTujian(object obj)
    {
        M2C_TUJIAN_NEW_UP_LEVEL o = obj as M2C_TUJIAN_NEW_UP_LEVEL;
        TujianInfo _tujian = updateTujian(o.data);
        // After a level-up the entry's level is above 0, so it counts as activated.
        _tujian.can_active = true;
        updateTujianUpInfo(_tujian);
        updateRedFlag();
        PluginMM.mainui.PlayEffect(UIRes.UI_EFFECT_CONGRATULATE, 0);
        if (OnDataUpdate != null)
        {
            OnDataUpdate();
        }
    }
    #endregion

    #region 羁绊升级

    public void SendJibanup(int id)
    {
        C2M_TUJIAN_JIBAN_UP_LEVEL o = new C2M_TUJIAN_JIBAN_UP_LEVEL();
        o.jiban_id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TUJIAN_JIBAN_UP_LEVEL, o);
    }

    private void RecvJibanup(object obj)
    {
        M2C_TUJIAN_JIBAN_UP_LEVEL o = obj as M2C_TUJIAN_JIBAN_UP_LEVEL;
        // can_up is not recomputed here; HaveRedFlag refreshes it when it checks the bond.
        JibanInfo _jiban = updateJiban(o.data);
        updateJibanUpInfo(_jiban);
        updateRedFlag();
        PluginMM.mainui.PlayEffect(UIRes.UI_EFFECT_CONGRATULATE, 0);
        if (OnDataUpdate != null)
        {
            OnDataUpdate();
        }
    }
    #endregion
}
