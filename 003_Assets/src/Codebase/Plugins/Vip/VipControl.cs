/*
 * Answers VIP questions from a lookup of the VipBase table, keyed by level and then by function
 * id, which is built on first use. Methods without a level argument use the role's current vip
 * level. Each lookup catches a missing key, logs it and returns a fallback: false, null, 0 or a
 * large gold value. On init it subscribes to the model's gift-update event, so the gift red-dot
 * flag is recomputed whenever the purchased-gift info changes.
 */
using System;
using System.Collections.Generic;
using entity;

public class VipControl : Control
{
    public VipModel model;

    /// <summary>
    /// Maps level to a map of func_id to row; stays null until InitVipDict first runs.
    /// </summary>
    Dictionary<int, Dictionary<int, VipBase>> _vip_dict;

    public VipControl()
    {
    }

    public override void OnAppInit()
    {
        PluginMM.role.model.VipLevelChangeEvent += HandleVipLevelChangeEvent;
        model.EventVipGiftUpdate += CheckRedDot;
    }

    public void ShowVipPanel()
    {
        var isOpen = PluginMM.func_open.IsFuncOpen(85);
        if (!isOpen)
        {
            return;
        }
        PluginMM.voucher.ShowPanel(Lang.GetString(439226));
    }

    public int VipLevel
    {
        get
        {
            // Before role data exists the level is 0, so lookups read the level 0 rows.
            if (PluginMM.role.model.role != null)
            {
                return PluginMM.role.model.role.vip;
            }
            else
            {
                return 0;
            }
        }
    }

    public int GetVipVoucherGold(int level)
    {
        InitVipDict();
        int price;
        try
        {
            // The row with func_id 100 supplies a level's gold; a missing level or row throws, and
            // the catch returns 9999999.
            price = _vip_dict[level][100].gold;
        }
        catch (Exception ex)
        {
            Log.LogError(ex.Message);
            return 9999999;
        }
        return price;
    }

    public bool IsVipFuncOpen(int func_id)
    {
        return IsVipFuncOpen(func_id, VipLevel);
    }

    public bool IsVipFuncOpen(int func_id, int level)
    {
        InitVipDict();
        bool is_open;
        try
        {
            // A missing level or function counts as closed; the catch logs which key was absent
            // before returning false.
            is_open = _vip_dict[level][func_id].is_open == 1;
        }
        catch (Exception ex)
        {
            if (_vip_dict == null)
                Log.LogError("策划没配置VIP配置【CodeBase\\Plugins\\Vip\\VIP等级.xlsx】");
            else if (!_vip_dict.ContainsKey(level))
                Log.LogError("策划没配置VIP配置等级【{0}】", level);
            else if (!_vip_dict[level].ContainsKey(func_id))
                Log.LogError("策划没配置VIP等级【{0}】的功能ID【{1}】", level, func_id);
            Log.LogError(ex.Message);
            return false;
        }
        return is_open;
    }

    public int GetVipFuncOpenLevel(int func_id)
    {
        // Scans levels 0 through 12 and returns the first where the function is open, e.g. 3 if it
        // first opens at level 3; if none is open it returns 12.
        int level = 12;
        for (int i = 0; i <= 12; i++)
        {
            if (!IsVipFuncOpen(func_id, i))
                continue;
            level = i;
            break;
        }
        return level;
    }

    public VipBase GetVipBase(int func_id)
    {
        InitVipDict();
        VipBase vipBase;
        try
        {
            vipBase = _vip_dict[VipLevel][func_id];
        }
        catch (Exception ex)
        {
            Log.LogError(ex.Message);
            return null;
        }
        return vipBase;
    }

    public VipBase GetVipBase(int level, int func_id)
    {
        InitVipDict();
        VipBase vipBase;
        try
        {
            vipBase = _vip_dict[level][func_id];
        }
        catch (Exception ex)
        {
            Log.LogError(ex.Message);
            return null;
        }
        return vipBase;
    }

    public float GetVipFuncDefaultParam(int func_id)
    {
        InitVipDict();
        float value;
        try
        {
            // Reads the row for the current VipLevel; a missing row yields 0.
            value = _vip_dict[VipLevel][func_id].value;
        }
        catch (Exception ex)
        {
            Log.LogError(ex.Message);
            return 0f;
        }
        return value;
    }

    public object GetVipFuncExtraParam(int func_id, string param_name)
    {
        InitVipDict();
        object param;
        try
        {
            VipBase vipBase = _vip_dict[VipLevel][func_id];
            // A missing row or parameter name is logged and yields null.
            param = vipBase.value2[param_name];
        }
        catch (Exception ex)
        {
            Log.LogError(ex.Message);
            return null;
        }
        return param;
    }

    private void HandleVipLevelChangeEvent()
    {
    }

    public void CheckRedDot()
    {
        // The red dot turns on if any level from 0 through the current level lacks a purchased
        // gift, e.g. at level 2 with gifts for 0 and 1 bought, the loop stops at 2. With no gift
        // info, level 0 already fails.
        bool flag = false;
        var beginLevel = 0;
        var endLevel = VipLevel;
        while (beginLevel <= endLevel)
        {
            var hasGift = model.BuyedVipGift != null
                && model.BuyedVipGift.buyed_vip_gift != null
                && model.BuyedVipGift.buyed_vip_gift.Contains(beginLevel);
            if (!hasGift)
            {
                flag = true;
                break;
            }
            beginLevel++;
        }
        if (flag)
        {
            VoucherPanel.AddLeftFlags("LEFT_FLAGS_VIP_GIT_PACK_REDDOT", true);
        }
        else
        {
            VoucherPanel.AddLeftFlags("LEFT_FLAGS_VIP_GIT_PACK_REDDOT", false);
        }
    }

    private void InitVipDict()
    {
        // Built once from DB.VipBaseList; later calls reuse it.
        if (_vip_dict == null)
        {
            _vip_dict = new Dictionary<int, Dictionary<int, VipBase>>();
            foreach (var item in DB.VipBaseList)
            {
                if (!_vip_dict.ContainsKey(item.level))
                {
                    _vip_dict[item.level] = new Dictionary<int, VipBase>();
                }

                // For a duplicate level and func_id pair the first row is kept and both ids are
                // logged.
                if (_vip_dict[item.level].ContainsKey(item.func_id))
                {
                    Log.LogError("VipBaseList 表重复id：{0},{1}", _vip_dict[item.level][item.func_id].id, item.id);
                }
                else
                {
                    _vip_dict[item.level][item.func_id] = item;
                }
            }
        }
    }
}
