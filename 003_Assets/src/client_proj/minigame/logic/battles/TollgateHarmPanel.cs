/*
 * Tracks the damage dealt during a stage run and shows it as up to four rows: the main role (_my),
 * the main role's pet (_my_pet), and the HARM_FIGHTING_PET and HARM_ASSIST_PET totals (_neiceng
 * and _waiceng). StartCalHarm creates the single shared panel on first use and shows it. OnShow
 * clears the static totals, hides the pet rows and puts the highlight on the main-role row. Each
 * HP change is then passed to CalHarm, which adds it to per-key totals in a static dictionary and
 * calls UpdateUI. UpdateUI formats each total, shows only the rows whose key exists, and moves the
 * highlight to the largest total.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 闯关副本的伤害统计界面
/// </summary>
public partial class TollgateHarmPanel : MyPanel2
{
    /// <summary>
    /// 伤害统计界面的实例 
    /// </summary>
    static TollgateHarmPanel _harm_panel;

    /// <summary>
    /// 统计数据
    /// </summary>
    static Dictionary<string, Int64> _harm_data = new Dictionary<string, Int64>();

    /// <summary>
    /// 主角的伤害统计Panel
    /// </summary>
    GameObject _my;

    /// <summary>
    /// 主角宠物的伤害统计Panel
    /// </summary>
    GameObject _my_pet;

    /// <summary>
    /// 内层宠物的伤害统计
    /// </summary>
    GameObject _neiceng;

    /// <summary>
    /// 外层伤害统计
    /// </summary>
    GameObject _waiceng;

    /// <summary>
    /// 最高伤害的目标框
    /// </summary>
    GameObject _last_best;

    /// <summary>
    /// 伤害value的Text内容
    /// </summary>
    StringBuilder _harm_string;

    /// <summary>
    /// 清除数据
    /// </summary>
    static void ClearData()
    {
        // The totals are static and are cleared only here, from OnShow, so each showing of the
        // panel counts from zero.
        _harm_data.Clear();
    }

    /// <summary>
    /// 开始统计伤害
    /// </summary>
    public static void StartCalHarm()
    {
        // The instance is kept once made, so later calls reuse the same panel and only show it
        // again.
        if (_harm_panel == null)
        {
            _harm_panel = new TollgateHarmPanel();
        }
        _harm_panel.Show();
    }

    /// <summary>
    /// 计算伤害
    /// </summary>
    /// <param name="attacker"></param>
    /// <param name="target"></param>
    /// <param name="change_hp">目标的血量变化值</param>
    public static void CalHarm(ObjBehaviour attacker, ObjBehaviour target, int change_hp)
    {
        // harm_by_other starts at 1, so a player with no active pet has a total weight of 1 and
        // receives the whole HP change.
        float harm_by_out = 0f;
        float harm_by_in = 0f;
        float harm_by_other = 1f;
        float harm;
        float min_harm;

        // Nothing is counted before StartCalHarm or while the panel is hidden.
        if (_harm_panel == null || !_harm_panel.Visible) return;
        // Only HP losses count; healing is ignored. The loss is negated to a positive amount. A
        // zero change passes and can create keys holding 0.
        if (change_hp > 0) return;
        change_hp *= -1;
        if (attacker == null || target == null) return;
        if (!attacker.IsMainRoleOrOther) return;
        if (attacker.Data.fight_attrib == null || target.Data.fight_attrib == null) return;
        if (PluginMM.scene.model.scene_base.scene_sort_id != 3
            && PluginMM.scene.model.scene_base.scene_sort_id != 62
            && PluginMM.scene.model.scene_base.scene_sort_id != 64) return;

        // A player's hit is split between the player and any active pets by estimated damage
        // weights. Pets and own summons or totems are credited in full. Other attacker types add
        // nothing but still refresh the panel.
        switch (attacker.Data.aoi_type)
        {
            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER:
                if (attacker.pet_out_attrib != null && attacker.Data.pet_hp_out > 0)
                {
                    if (!_harm_data.ContainsKey(GameDefine.HARM_ASSIST_PET))
                        _harm_data[GameDefine.HARM_ASSIST_PET] = 0;
                    // Weight is the mean attack minus half the sum of the target's two defences,
                    // floored at a quarter of the attack sum. Example: attack 100–200 gives mean
                    // 150; defences 120 and 80 subtract 100, leaving 50; the floor is 75, so the
                    // weight is 75.
                    harm = (attacker.pet_out_attrib.min_attack + attacker.pet_out_attrib.max_attack) / 2f -
                        (target.Data.fight_attrib.defence_phy + target.Data.fight_attrib.defence_magic) / 2;
                    min_harm = (attacker.pet_out_attrib.min_attack + attacker.pet_out_attrib.max_attack) * 0.25f;
                    harm_by_out = harm > min_harm ? harm : min_harm;
                }
                if (attacker.pet_in_attrib != null && attacker.Data.pet_hp_in > 0)
                {
                    if (!_harm_data.ContainsKey(GameDefine.HARM_FIGHTING_PET))
                        _harm_data[GameDefine.HARM_FIGHTING_PET] = 0;
                    harm = (attacker.pet_in_attrib.min_attack + attacker.pet_in_attrib.max_attack) / 2f -
                        (target.Data.fight_attrib.defence_phy + target.Data.fight_attrib.defence_magic) / 2;
                    min_harm = (attacker.pet_in_attrib.min_attack + attacker.pet_in_attrib.max_attack) * 0.25f;
                    harm_by_in = harm > min_harm ? harm : min_harm;
                }
                // The main role's weight is recomputed only when a pet contributes. Otherwise it
                // stays 1, so the player keeps 100%.
                if (harm_by_out > 0f || harm_by_in > 0f) // 有宠物时按攻击力分配主角的伤害
                {
                    harm = (attacker.Data.fight_attrib.min_attack + attacker.Data.fight_attrib.max_attack) / 2f -
                        (target.Data.fight_attrib.defence_phy + target.Data.fight_attrib.defence_magic) / 2;
                    min_harm = (attacker.Data.fight_attrib.min_attack + attacker.Data.fight_attrib.max_attack) * 0.25f;
                    harm_by_other = harm > min_harm ? harm : min_harm;
                }
                // Example: outer weight 75, inner 0, main 150 gives a total of 225. A 900 loss
                // then gives HARM_ASSIST_PET 300 and HARM_MY 600. The int casts truncate, so the
                // shares can sum to less than change_hp.
                float total_harm = harm_by_out + harm_by_in + harm_by_other;
                if (harm_by_out > 0f)
                    _harm_data[GameDefine.HARM_ASSIST_PET] += (int)(change_hp * (harm_by_out / total_harm));
                if (harm_by_in > 0f)
                    _harm_data[GameDefine.HARM_FIGHTING_PET] += (int)(change_hp * (harm_by_in / total_harm));
                // HARM_MY is created on any player hit, even when the pets take most of the share.
                if (!_harm_data.ContainsKey(GameDefine.HARM_MY))
                    _harm_data[GameDefine.HARM_MY] = 0;
                _harm_data[GameDefine.HARM_MY] += (int)(change_hp * (harm_by_other / total_harm));
                break;
            // A pet attacker's damage goes entirely to the _my_pet row.
            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET:
                if (!_harm_data.ContainsKey(GameDefine.HARM_MY_PET))
                    _harm_data[GameDefine.HARM_MY_PET] = 0;
                _harm_data[GameDefine.HARM_MY_PET] += change_hp;
                break;
            // Summons and totems count as the main role's own damage.
            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_OWN_SUMMON:
            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_OWN_TOTEM:
                if (!_harm_data.ContainsKey(GameDefine.HARM_MY))
                    _harm_data[GameDefine.HARM_MY] = 0;
                _harm_data[GameDefine.HARM_MY] += change_hp;
                break;
        }

        // Refreshes after every counted hit.
        _harm_panel.UpdateUI();
    }

    /// <summary>
    /// Caches the four row objects by child path and sets their labels. OnShow and UpdateUI rely on
    /// these being found.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        _my = FindChild("p1/ty_down1", false);
        _my_pet = FindChild("p2/ty_down1", false);
        _neiceng = FindChild("p3", false);
        _waiceng = FindChild("p4", false);

        mygui_ext.SetText(_my, "", Lang.GetString("L50072"));
        mygui_ext.SetText(_my_pet, "", Lang.GetString("L50074"));
        mygui_ext.SetText(_neiceng, "", Lang.GetString("L50080"));
        mygui_ext.SetText(_waiceng, "", Lang.GetString("L50082"));
    }

    protected override void OnShow()
    {
        try
        {
            ClearData();

            _my_pet.SetActive(false);
            _neiceng.SetActive(false);
            _waiceng.SetActive(false);
            // Only _my starts with its row image and its ty_back_num image enabled. The
            // ty_back_num image is the best-damage highlight that UpdateUI moves.
            _my.gameObject.GetComponent<Image>().enabled = true;
            _my_pet.gameObject.GetComponent<Image>().enabled = false;
            _waiceng.gameObject.GetComponent<Image>().enabled = false;
            _neiceng.gameObject.GetComponent<Image>().enabled = false;
            mygui_ext.FindChild(_my, "ty_back_num", false).GetComponent<Image>().enabled = true;
            mygui_ext.FindChild(_my_pet, "ty_back_num", false).GetComponent<Image>().enabled = false;
            mygui_ext.FindChild(_waiceng, "ty_back_num", false).GetComponent<Image>().enabled = false;
            mygui_ext.FindChild(_neiceng, "ty_back_num", false).GetComponent<Image>().enabled = false;

            // Matches the highlight just enabled, so UpdateUI's comparison with _last_best toggles
            // the right images.
            _last_best = _my;

            mygui_ext.SetText(_my, "number", "0");

            UpdateUI();
        }
        catch (Exception e)
        {
            // A failure part way is only logged, so the rows can be left partly reset.
            Log.LogError(e.Message);
        }
    }

    /// <summary>
    /// 拼接字符串
    /// </summary>
    /// <param name="harm">伤害数值</param>
    private void BuildHarmString(Int64 harm)
    {
        Int64 tempNum;
        // One buffer is reused and emptied on each call. Callers read _harm_string right after
        // calling, before the next call overwrites it.
        if (_harm_string == null)
        {
            _harm_string = new StringBuilder(10);
        }
        if (_harm_string.Length > 0)
        {
            _harm_string.Remove(0, _harm_string.Length);
        }
        // Totals of 1000 or more are shown in whole thousands, truncated. For example, 12345
        // becomes 12, shown as "12k", or through the L50084 string when lang_id is "1". Smaller
        // totals are shown as they are.
        if (harm >= 1000)
        {
            tempNum = harm / 1000;
            if (BuilderConfig.lang_id == "1")
            {
                _harm_string.Append(Lang.GetString("L50084", tempNum));
            }
            else
            {
                _harm_string.Append(tempNum);
                _harm_string.Append('k');
            }
        }
        else
        {
            _harm_string.Append(harm);
        }
    }

    /// <summary>
    /// 更新UI的数据和显示方式
    /// </summary>
    private void UpdateUI()
    {
        // A hidden panel is not updated; OnShow calls this again when it is shown.
        if (!base.Visible) return;
        try
        {
            Int64 max = 0;
            // best starts at _my with max 0. A later row takes the highlight only with a strictly
            // larger total, so ties keep the earlier row.
            GameObject best = _my;
            Int64 tempNum;

            if (_harm_data.ContainsKey(GameDefine.HARM_MY))
            {
                BuildHarmString(_harm_data[GameDefine.HARM_MY]);
                mygui_ext.SetText(_my, "number", _harm_string.ToString());
                best = _my;
                max = _harm_data[GameDefine.HARM_MY];
            }
            // Each pet row is visible only while its key exists, so rows appear after their first
            // counted hit.
            if (_harm_data.ContainsKey(GameDefine.HARM_MY_PET))
            {
                _my_pet.SetActive(true);
                BuildHarmString(_harm_data[GameDefine.HARM_MY_PET]);
                tempNum = _harm_data[GameDefine.HARM_MY_PET];
                mygui_ext.SetText(_my_pet, "number", _harm_string.ToString());
                if (tempNum > max)
                {
                    best = _my_pet;
                    max = tempNum;
                }
            }
            else
            {
                _my_pet.SetActive(false);
            }
            if (_harm_data.ContainsKey(GameDefine.HARM_FIGHTING_PET))
            {
                _neiceng.SetActive(true);
                tempNum = _harm_data[GameDefine.HARM_FIGHTING_PET];
                BuildHarmString(tempNum);
                mygui_ext.SetText(_neiceng, "number", _harm_string.ToString());
                if (tempNum > max)
                {
                    best = _neiceng;
                    max = tempNum;
                }
            }
            else
            {
                _neiceng.SetActive(false);
            }
            if (_harm_data.ContainsKey(GameDefine.HARM_ASSIST_PET))
            {
                _waiceng.SetActive(true);
                tempNum = _harm_data[GameDefine.HARM_ASSIST_PET];
                BuildHarmString(tempNum);
                mygui_ext.SetText(_waiceng, "number", _harm_string.ToString());
                if (tempNum > max)
                {
                    best = _waiceng;
                    max = tempNum;
                }
            }
            else
            {
                _waiceng.SetActive(false);
            }
            // The highlight images are touched only when the leading row changes. The old one is
            // turned off before the new one is turned on.
            if (best != _last_best)
            {
                if (_last_best != null) // 隐藏掉上次的最大伤害
                {
                    mygui_ext.FindChild(_last_best, "ty_back_num", false).GetComponent<Image>().enabled = false;
                }
                if (best != null) // 切换显示的最大值
                {
                    mygui_ext.FindChild(best, "ty_back_num", false).GetComponent<Image>().enabled = true;
                }

                _last_best = best; // 更新此次的最大值
            }
        }
        catch (Exception e)
        {
            Log.LogError(e.Message);
        }
    }
}
