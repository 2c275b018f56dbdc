/*
 * Drives a shen bing item's client-side features: it opens its two panels, forwards upgrade,
 * inject, reroll and reroll-confirm requests to ShenBingModel, and sums attribute tables.
 * Attribute totals flow from GetTotalAttrib_Self into the info overload, which adds base values
 * and then calls the element overload once per element, all writing into one shared Hashtable.
 * Rerolling runs as a coroutine that checks for a pending send, a locked slot, effects that might
 * be lost and any material shortfall before it sends. Save-slot limits and the VIP levels that
 * unlock them are read lazily from the VIP table into two cached fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using scenario;
using PackShenbing;
class ShenBingControl : Control
{
    public ShenBingModel model;
    public ShengBingRenamePanel rename_panel;
    public ShengBingTungshiPanel tungshi_panel;
    /// <summary>
    /// -1 means not yet loaded; InitSaveCSVInfo replaces it with the largest configured value for
    /// func_id 34.
    /// </summary>
    private int _max_save_count = -1;
    /// <summary>
    /// Maps a save count to the lowest VIP level whose row grants it; it stays null until a row
    /// with a positive count is read.
    /// </summary>
    private Dictionary<int,int> _vip_open_info;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void showRenamePanel(bool show = true)
    {
      // ShowPanel receives the field by ref, so it can store or update the panel reference held
      // here.
      ShowPanel<ShengBingRenamePanel>(ref this.rename_panel, show);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void showTunshiPanel(bool show = true)
    {
      ShowPanel<ShengBingTungshiPanel>(ref this.tungshi_panel, show);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpgradeLevel()
    {
      model.SendUpgradeLevel();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Inject(int element)
    {
      model.SendInject(element);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsOpen()
    {
        return PluginMM.equipBarControl.isDressByOrderBy(14, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Hashtable GetTotalAttrib(int prof, int level, element_power ele, Hashtable ht = null)
    {
      // Results accumulate into ht when one is passed, which lets the info overload fold every
      // element into a single table.
      bool flag = ht == null;
      if (flag)
      {
        ht = new Hashtable();
      }
      // The detail row is chosen by the weapon level together with the element and its star.
      ShenbingDetail detail = ShenBingModel.FindDetail(level, ele.element, ele.star);
      Hashtable detailValue = ShenBingModel.GetDetailValue(detail, prof);
      HashtableUtils.AddOther(ht, detailValue);
      return ht;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Hashtable GetTotalAttrib(int prof, shenbing_info info, Hashtable ht = null)
    {
      bool flag = ht == null;
      if (flag)
      {
        ht = new Hashtable();
      }
      // Base values are added first and element bonuses go on top; a null elements list leaves
      // only the base values.
      ShenbingBase baseItem = ShenBingModel.FindBase(prof, info.level, true);
      HashtableUtils.AddOther(ht, baseItem.total_effect_values);
      bool flag2 = info.elements != null;
      if (flag2)
      {
        foreach(element_power e in info.elements)
        {
          GetTotalAttrib(prof, info.level, e, ht);
        }
      }
      return ht;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Hashtable GetTotalAttrib_Self()
    {
      Hashtable hashtable = new Hashtable();
      ShenBingInfo shenBingInfo = this.model.info;
      bool flag = shenBingInfo != null;
      if (flag)
      {
        // With no info loaded, the empty table is returned.
        this.GetTotalAttrib(shenBingInfo.prof, shenBingInfo.info, hashtable);
      }
      return hashtable;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<int> GetShenbingBaseEquipIds(int prof)
    {
        return DB.ShenbingBaseList.Where(x => x.prof == prof).Select(x => x.shenbing_equip_id).ToList();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<ShenbingBase> GetShenbingBases(int prof)
    {
        return DB.ShenbingBaseList.Where(x => x.prof == prof).ToList();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CutScene_CollectDepends(SceneResPack pack)
    {
      pack.AddPrefab(PrefabType.NoCache, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(553356));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator CutScene_Play(scenario.TriggerRunner runner)
    {
      ShenBingLogic logic = UILogic.FindLogic<ShenBingLogic>();
      yield return Task.Call(runner.PlayCutScene_BackScreenWithRoom(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(553356), new PlayCutSceneFunc(logic.PlayCutScene)));
    }
    #region 洗炼相关
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void XiLian(PackShenbing.xilian_info info)
    {
      TaskEx.RunOnce(_XiLian(info), "神兵26");
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _XiLian(PackShenbing.xilian_info info)
    {
      // Stops while an earlier reroll send is still flagged as pending on the model.
      if (model.is_send_xilian)
      {
        yield break;
      }
      // A negative sort_id marks a locked slot, and the tip receives its positive value, e.g. -3
      // is shown as 3.
      if (info.sort_id < 0)
      {
        string lock_tip = Lang.GetString("str_554692", -info.sort_id);
        BaseMM.notice.ShowTip(lock_tip, false, false);
        yield break;
      }
      if (info.chaos_effects != null && info.chaos_effects.Count > 0)
      {
        PackShenbing.xilian_effects cur_eft = info.addi_effect;
        if (cur_eft != null)
        {
          // Looks for a new chaos effect of the same type as the current extra effect but with a
          // higher value, which would be replaced if the reroll went ahead.
          xilian_effects get_eft = info.chaos_effects.Find(x => x.effect_type == cur_eft.effect_type && x.effect_value > cur_eft.effect_value);
          if (get_eft != null)
          {
            bool is_saved = false;
            if (info.save_effects != null)
            {
              foreach (xilian_effects saved in info.save_effects)
              {
                // Only a saved effect with the same owner and type and at least the same value
                // counts as already kept.
                if (saved.own == get_eft.own && saved.effect_type == get_eft.effect_type && saved.effect_value >= get_eft.effect_value)
                {
                  is_saved = true;
                }
              }
            }
            if (!is_saved)
            {
              string better_tip = Lang.GetString("神兵26确认");
              yield return Task.Call(CommonMessagePanel.ConfirmContinue(better_tip, "神兵26执行"));
            }
          }
          // The quality threshold is 9 by default and drops to 7 when sort_id is above 4, so
          // sort_id 5 also asks about quality 7 or 8 effects.
          xilian_effects high_eft = info.chaos_effects.Find(x => x.quality >= 9);
          if (info.sort_id > 4)
          {
            high_eft = info.chaos_effects.Find(x => x.quality >= 7);
          }
          if (high_eft != null)
          {
            bool has_kept = false;
            if (info.save_effects != null)
            {
              foreach (xilian_effects saved in info.save_effects)
              {
                if (saved.own == high_eft.own && saved.effect_type == high_eft.effect_type && saved.effect_value >= high_eft.effect_value)
                {
                  has_kept = true;
                }
              }
            }
            // The current extra effect also counts as keeping the high-quality effect if it
            // matches owner and type with at least the same value.
            if (!has_kept && info.addi_effect.own == high_eft.own && info.addi_effect.effect_type == high_eft.effect_type && info.addi_effect.effect_value >= high_eft.effect_value)
            {
              has_kept = true;
            }
            if (!has_kept)
            {
              string quality_tip = Lang.GetString("str_555362");
              yield return Task.Call(CommonMessagePanel.ConfirmContinue(quality_tip, "str_555406"));
            }
          }
        }
      }
      ShenbingXilianBase xilian_base = DB.ShenbingXilianBaseMap[info.sort_id];
      int equip_id = xilian_base.xilian_equip_id;
      int need_num = xilian_base.xilian_equip_num;
      int have_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
      int cost = 0;
      if (have_num < need_num)
      {
        // When the active shop is open, the player is pointed there instead and no request is
        // sent.
        if (PluginMM.shop.model.is_active_shopOpen())
        {
          PluginMM.shop.model.GoActiveShopTip(equip_id);
          yield break;
        }
        EquipBase equip = DB.EquipBaseMap[equip_id];
        string equip_name = HtmlUtils.SetColor(equip.title, UnityEngine.UI.TextStyleId.ItemTitle);
        int price = PluginMM.equipControl.model.GetEquipPrice(equip_id);
        // Cost covers only the shortfall: with a price of 10, a need of 3 and 1 held, the cost is
        // 10 × 2 = 20. Cost stays 0 when enough items are held.
        cost = price * (need_num - have_num);
        string cost_tips = TipsUtils.GetConsumeTips(cost, UnityEngine.UI.TextStyleId.Consume, true);
        string cost_msg = Lang.GetString("str_555444", equip_name, cost_tips);
        yield return Task.Call(CommonMessagePanel.ConfirmContinue(cost_msg, "str_555488"));
      }
      model.SendXiLian(info.sort_id, cost);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void XiLianConfirm(PackShenbing.xilian_info info,int idx)
    {
      TaskEx.RunOnce(_XiLianConfirm(info,idx), "神兵27");
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _XiLianConfirm(PackShenbing.xilian_info info,int idx)
    {
      model.SendXiLianConfirm(info.sort_id, idx);
      yield break;
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitSaveCSVInfo()
    {
      foreach (VipBase info in DB.VipBaseList)
      {
        if (info.func_id != 34)
        {
          continue;
        }
        int key = (int)info.value;
        // The maximum is updated before the positive check, so a row with value 0 still raises it
        // from -1 to 0.
        if (info.value > _max_save_count)
        {
          _max_save_count = key;
        }
        if (key <= 0)
        {
          continue;
        }
        if (_vip_open_info == null)
        {
          _vip_open_info = new Dictionary<int, int>();
        }
        if (!_vip_open_info.ContainsKey(key))
        {
          _vip_open_info[key] = info.level;
          continue;
        }
        // Keeps the lowest level among duplicates: rows (count 2, level 3) then (count 2, level 1)
        // leave count 2 mapped to level 1.
        if (_vip_open_info[key] > info.level)
        {
          _vip_open_info[key] = info.level;
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetSaveMaxCount()
    {
      int tot_count = -1;
      // Loads only while the cached value is below zero; if no row has func_id 34, it stays -1 and
      // every call scans the table again.
      bool flag = _max_save_count >= 0;
      if (!flag)
      {
        InitSaveCSVInfo();
      }
      tot_count = _max_save_count;
      return tot_count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetSaveOpenVipLevel(int count_num)
    {
      bool flag = _vip_open_info == null;
      int openVipLevel;
      if (flag)
      {
        InitSaveCSVInfo();
      }
      // A count with no configured row falls back to a fixed level of 12 and logs an error.
      bool flag2 = !this._vip_open_info.ContainsKey(count_num);
      if (flag2)
      {
        Log.LogError("未配置vip额外储存区投放等级，按最大vip等级计算！！！", new object[0]);
        openVipLevel = 12;
      }
      else
      {
        openVipLevel = this._vip_open_info[count_num];
      }
      return openVipLevel;
    }
}
