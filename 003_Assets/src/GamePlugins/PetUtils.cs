/*
 * Turns pet configuration rows from DB into numbers and display strings for the pet UI: experience
 * totals, material counts per star range, break-level rows, summed talent effects, formatted
 * talent text and yuanfen (fate) lists. Most methods read a PetBase record and walk its ArrayList
 * or Hashtable fields, converting each value with System.Convert. GetTianfusEffectStr and
 * GetNextTianfuEffectStr pick the talent ids for each slot and hand each id to GetTianfuEffectStr,
 * which fills placeholders, wraps and prefixes the text. Yuanfen lists come from GetYuanfenList,
 * which stores results in pet_base_yuanfens_buffer; the activation filters build on it and ask
 * PluginMM.pet.IsActiveYuanfen about each entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//-------------------------------------------------------------------------
// 对应common.utils.PetUtils
//-------------------------------------------------------------------------
public static class PetUtils
{
    /// <summary>
    /// Cache of yuanfen lists keyed as pet id plus "_" plus jieshu, for example "1203_2".
    /// GetYuanfenList writes a key the first time it builds that list and reads it only when the
    /// caller passes is_get_buffer; nothing in this class removes entries.
    /// </summary>
    public static Dictionary<string, List<entity.PetYuanfenBase>> pet_base_yuanfens_buffer = new Dictionary<string, List<entity.PetYuanfenBase>> {};

    /// <summary>
    /// Sums the exp of every PetExpBase row of the given quality whose level lies in the half-open
    /// range now_level &lt; level &lt;= upgraded_level. For example, now 10 and target 12 add the
    /// rows for levels 11 and 12. Returns 0 when the target is not above the current level, and
    /// counts duplicate rows for the same level twice.
    /// </summary>
    public static int GetUpToLevNeedExp(int quality, int now_level, int upgraded_level)
    {
		int exp = 0;
        if (now_level >= upgraded_level)
        {
            return exp;
        }

		for (int i = 0; i < DB.PetExpBaseList.Count; ++i)
        {
            entity.PetExpBase base_ = DB.PetExpBaseList[i];
            if (base_.quality != quality)
            {
                continue;
            }

            if (base_.level <= now_level || base_.level > upgraded_level)
            {
                continue;
            }

			exp += base_.exp;
		}

		return exp;
	}

    /// <summary>
    /// Integer division drops the level to its tens before scaling, so level 37 gives 37 / 10 = 3
    /// and "ak" yields 3 * 1160 + 600 = 4080. "hp" and any unlisted type give 0.
    /// </summary>
    public static int GetChaosMaxValue(string effect_type, int huanhua_num, int pet_level)
    {
        int result = 0;
        switch (effect_type)
        {
            case "ak":
                result = pet_level / 10 * 1160 + 600;
                break;
            case "hp":
                result = 0;
                break;
            case "dp":
                result = pet_level / 10 * 300 + 150;
                break;
            case "dr":
                result = pet_level / 10 * 300 + 150;
                break;
            case "cr":
                result = pet_level / 10 * 150 + 75;
                break;
            default:
                result = 0;
                break;
        }

        return result;
    }

    // 赫蹏开放等级
    public static int GetHetiOpenLev(int order_by)
    {
        FuncOpenInfo func_open_info;
        int open_lev;

        // order_by 1 and 2 read the level_limit of two fixed func-open entries, and GetInfo's
        // result is used directly, so those entries must exist. Any other order_by returns 999.
        switch (order_by)
        {
            case 1:
                func_open_info = PluginMM.func_open.model.GetInfo(62);
                open_lev = func_open_info.level_limit;
                break;
            case 2:
                func_open_info = PluginMM.func_open.model.GetInfo(63);
                open_lev = func_open_info.level_limit;
                break;
            default:
                open_lev = 999;
                break;
        }

        return open_lev;
    }

	/// <summary>
	/// Sort ids 3 to 6 map to localized names; any other id gives an empty string.
	/// </summary>
	public static string GetPetSortName(int sort_id)
    {
		string rt_str;
        switch (sort_id)
        {
            //萌
            case 3:
                rt_str = Lang.GetString("Pet_Text_SortNameMeng");
                break;
            //爽
            case 4:
                rt_str = Lang.GetString("Pet_Text_SortNameShuang");
                break;
            //傲
            case 5:
                rt_str = Lang.GetString("Pet_Text_SortNameAo");
                break;
            //全部
            case 6:
                rt_str = Lang.GetString("Pet_Text_SortNameAll");
                break;
            default:
                rt_str = "";
                break;
        }

		return rt_str;
	}

    /// <summary>
    /// Same ids as GetPetSortName but different text keys, and an unlisted id returns null rather
    /// than an empty string.
    /// </summary>
    public static string GetPetSortString(int sort_id)
    {
        string result = null;
        switch (sort_id)
        {
            case 3:
                {
                    result = Lang.GetString("Pet_Text_SortStringMeng");
                    break;
                }
            case 4:
                {
                    result = Lang.GetString("Pet_Text_SortStringShuang");
                    break;
                }
            case 5:
                {
                    result = Lang.GetString("Pet_Text_SortStringAo");
                    break;
                }
            case 6:
                {
                    result = Lang.GetString("Pet_Text_SortStringAll");
                    break;
                }
        }

        return result;
    }

	//! 返回将指定幻化等级提升1（天赋数量+1）所需的散仙数量
    public static int GetHuanhuaNeedPetNum(int star, entity.PetBase pet_base)
    {
		// Scans the star ranges in list order and takes the first entry with star <= given <=
		// next_star. Both bounds are inclusive, so at a shared boundary the earlier entry wins:
		// with {0..5, num 2} and {5..10, num 3}, star 5 gives 2. Returns 0 when no range matches.
		int num = 0;
		ArrayList lists = pet_base.huanhua_pet_nums;
		for (int i = 0; i < lists.Count; ++i)
		{
            Hashtable hash = lists[i] as Hashtable;
            int curr_star = System.Convert.ToInt32(hash["star"]);
            int next_star = System.Convert.ToInt32(hash["next_star"]);
            if (curr_star <= star && next_star >= star)
            {
                num = System.Convert.ToInt32(hash["num"]);
                break;
            }
        }

		return num;
    }

	//! 返回将指定幻化等级提升1（天赋数量+1）所需的幻境数量
    public static int GetHuanhuaNeedHuanjing(int star, entity.PetBase pet_base)
    {
		// Same range lookup as GetHuanhuaNeedPetNum, over huanhua_hj_nums: the first inclusive
		// match wins and no match gives 0.
		int num = 0;
		ArrayList lists = pet_base.huanhua_hj_nums;
		for (int i = 0; i < lists.Count; ++i)
		{
            Hashtable hash = lists[i] as Hashtable;
            int curr_star = System.Convert.ToInt32(hash["star"]);
            int next_star = System.Convert.ToInt32(hash["next_star"]);
            if (curr_star <= star && next_star >= star)
            {
                num = System.Convert.ToInt32(hash["num"]);
                break;
            }
        }

		return num;
	}

	//! 返回将指定幻化等级提升1（天赋数量+1）所需的仙玉数量
    public static int GetHuanhuaNeedXoNum(int star, entity.PetBase pet_base)
    {
		// Same range lookup again, over huanhua_xo_nums.
		int num = 0;
		ArrayList lists = pet_base.huanhua_xo_nums;
		for (int i = 0; i < lists.Count; ++i)
		{
            Hashtable hash = lists[i] as Hashtable;
            int curr_star = System.Convert.ToInt32(hash["star"]);
            int next_star = System.Convert.ToInt32(hash["next_star"]);
            if (curr_star <= star && next_star >= star)
            {
                num = System.Convert.ToInt32(hash["num"]);
                break;
            }
        }

		return num;
	}

    //！返回指定幻化等级提升1（天赋数量+1）所需的奇石星级总和
    public static int GetHuanhuaNeedQishiStarSum(int star)
    {
        return 0;
	}

    //! 返回幻化附加杀气是否激活
    public static bool HasHuanhuaAddiEffect(entity.PetBase pet_base, int pet_star)
    {
        // Returns true as soon as any entry's star threshold is at or below pet_star, so reaching
        // the lowest threshold in the list is enough. An empty list gives false.
        ArrayList list = pet_base.huanhua_addi_effects;
        for (int i = 0; i < list.Count; ++i)
        {
            Hashtable hash = list[i] as Hashtable;
            int star = System.Convert.ToInt32(hash["star"]);
            if (pet_star >= star)
            {
                return true;
            }
        }
        
        return false;
    }

    //! 获取最高突破等级配置
    public static entity.PetBreakLevBase GetEnBreakLevBase(int max_level)
    {
        // Among rows whose need_level is at least max_level, keeps the one with the smallest
        // breaked_level; on equal values the first row found stays. The 999999 start means only
        // rows below it can be picked. Returns null when no row qualifies.
        entity.PetBreakLevBase result = null;
        int break_lev = 999999;
        for (int i = 0; i < DB.PetBreakLevBaseList.Count; ++i)
        {
            entity.PetBreakLevBase base_ = DB.PetBreakLevBaseList[i];
            if (base_.need_level < max_level)
            {
                continue;
            }

            if (break_lev <= base_.breaked_level)
            {
                continue;
            }

            break_lev = base_.breaked_level;
            result = base_;
        }

        return result;
    }

    //! 获取精灵突破升段阶成功提升的品质描述。
    public static string GetUpQualityEffectStr(int pet_id, int jieshu)
    {
        // Stage i is stored under key pet_id * 100 + i - 1, so pet 12 stage 1 is key 1200. The
        // loop stops at the first missing key or after 50 stages. Pets with aptitude under 10 get
        // an empty string.
        CsvDataCache<int, entity.PetUpQualityBase> up_quality_map = DB.PetUpQualityBaseMap;
        entity.PetBase pet_base = DB.PetBaseMap[pet_id];
        if (pet_base.aptitude < 10)
        {
            return "";
        }

        string result = "";
        for (int i = 1; i <= 50; ++i)
        {
            int key = pet_id * 100 + i - 1;
            if (!up_quality_map.HasKey(key))
            {
                break;
            }

            entity.PetUpQualityBase up_base = up_quality_map[key];
            // Stages up to the reached jieshu use the PetEffect style and later ones use DEFAULT,
            // so one string shows both reached and unreached stages.
            UnityEngine.UI.TextStyleId style = i <= jieshu ? UnityEngine.UI.TextStyleId.PetEffect : UnityEngine.UI.TextStyleId.DEFAULT;
            string separator = BuilderConfig.lang_id == "zh-tw" ? "" : " ";
            result += HtmlUtils.SetColor("" + i + separator + up_base.new_fate_info, style) + "\n";
        }

        // TrimEnd drops the newline added after the last stage.
        return result.TrimEnd();
    }

    //! 获取指定天赋的各种配置信息
    public static entity.Effects GetTianfuEffects(int pet_id, int star)
    {
        // max_star = star / add_star is the number of talent slots reached; star 7 with add_star 2
        // gives 3, so slots keyed 1 to 3 count. The add_star <= 0 check returns an empty Effects
        // before the division can see zero. A null huanhua_tianfu_ids returns null instead.
        entity.Effects result = null;
        entity.PetBase base_ = DB.PetBaseMap[pet_id];
        if (base_.add_star <= 0)
        {
            return new entity.Effects();
        }

        int max_star = star / base_.add_star;
        if (base_.huanhua_tianfu_ids == null)
        {
            return result;
        }

        // Accumulates effect_value1 per effect_type, so two talents with the same type add up, and
        // then copies the sums onto a new Effects through ConvertUtils.SetProperty.
        Hashtable hash = new Hashtable();
        foreach (System.Collections.DictionaryEntry item in base_.huanhua_tianfu_ids)
        {
            int tianfu_star = System.Convert.ToInt32(item.Key);
            // Each slot value is either one talent id or an ArrayList of ids; both branches apply
            // the same slot check and summing.
            if (!(item.Value is ArrayList))
            {
                int tianfu_id = System.Convert.ToInt32(item.Value);
                if (tianfu_star <= max_star)
                {
                    entity.PetTianfuBase tianfu_base = DB.PetTianfuBaseMap[tianfu_id];
                    double now_num = hash.ContainsKey(tianfu_base.effect_type) ? System.Convert.ToDouble(hash[tianfu_base.effect_type]) : 0;
                    hash[tianfu_base.effect_type] = now_num + tianfu_base.effect_value1;
                }
            }
            else
            {
                foreach (object obj in item.Value as ArrayList)
                {
                    int tianfu_id = System.Convert.ToInt32(obj);
                    if (tianfu_star <= max_star)
                    {
                        entity.PetTianfuBase tianfu_base = DB.PetTianfuBaseMap[tianfu_id];
                        double now_num = hash.ContainsKey(tianfu_base.effect_type) ? System.Convert.ToDouble(hash[tianfu_base.effect_type]) : 0;
                        hash[tianfu_base.effect_type] = now_num + tianfu_base.effect_value1;
                    }
                }
            }
        }

        result = new entity.Effects();
        ConvertUtils.SetProperty(result, hash);
        return result;
    }

	/// <summary>
	/// Orders entries by slot key ascending, returning 0 for equal keys.
	/// </summary>
	private static int _cmpTianfuEffects(KeyValuePair<int, string> a, KeyValuePair<int, string> b)
    {
		if (a.Key < b.Key)
            return -1;
		if (a.Key > b.Key)
            return 1;

		return 0;
	}

    //! 获取指定天赋的各种配置信息
    public static string GetTianfusEffectStr(int pet_id, int star, bool is_no_effect = false, bool is_no_killforce = false)
    {
        // Empty string when add_star <= 0, but null when there are no talent ids, so callers see
        // two different empty results.
        string result = "";
        entity.PetBase base_ = DB.PetBaseMap[pet_id];
        if (base_.add_star <= 0)
        {
            return result;
        }

        int max_star = star / base_.add_star;
        if (base_.huanhua_tianfu_ids == null)
        {
            return null;
        }

        // The first pass finds the longest title across all talents, reached or not, so every line
        // is padded and wrapped against the same width.
        int max_title_len = 0;
        foreach (System.Collections.DictionaryEntry item in base_.huanhua_tianfu_ids)
        {
            if (!(item.Value is ArrayList))
            {
                int tianfu_id = System.Convert.ToInt32(item.Value);
                entity.PetTianfuBase tianfu_base = DB.PetTianfuBaseMap[tianfu_id];
                if (tianfu_base.title.Length > max_title_len)
                    max_title_len = tianfu_base.title.Length;
            }
            else
            {
                foreach (object obj in item.Value as ArrayList)
                {
                    int tianfu_id = System.Convert.ToInt32(obj);
                    entity.PetTianfuBase tianfu_base = DB.PetTianfuBaseMap[tianfu_id];
                    if (tianfu_base.title.Length > max_title_len)
                        max_title_len = tianfu_base.title.Length;
                }
            }
        }

        var all_effects = new List<KeyValuePair<int, string>>();
        // The second pass builds one entry per slot, styled PetEffect when the slot key is at or
        // below max_star. Inside a multi-talent slot, every id after the first passes
        // is_same_tianfu true, so only the first shows the star prefix, title and kill-force text.
        foreach (System.Collections.DictionaryEntry item in base_.huanhua_tianfu_ids)
        {
            int tianfu_star = System.Convert.ToInt32(item.Key);
            if (!(item.Value is ArrayList))
            {
                int tianfu_id = System.Convert.ToInt32(item.Value);
                entity.PetTianfuBase tianfu_base = DB.PetTianfuBaseMap[tianfu_id];
                UnityEngine.UI.TextStyleId style = tianfu_star <= max_star ? UnityEngine.UI.TextStyleId.PetEffect : UnityEngine.UI.TextStyleId.DEFAULT;
                all_effects.Add(new KeyValuePair<int, string>(tianfu_star, HtmlUtils.SetColor(GetTianfuEffectStr(tianfu_base, tianfu_star, base_, true, false, is_no_effect, max_title_len, is_no_killforce), style) + "\n"));
            }
            else
            {
                string str = "";
                foreach (object obj in item.Value as ArrayList)
                {
                    int tianfu_id = System.Convert.ToInt32(obj);
                    entity.PetTianfuBase tianfu_base = DB.PetTianfuBaseMap[tianfu_id];
                    UnityEngine.UI.TextStyleId style = tianfu_star <= max_star ? UnityEngine.UI.TextStyleId.PetEffect : UnityEngine.UI.TextStyleId.DEFAULT;
                    str += (str == "" ? "" : "\n") + HtmlUtils.SetColor(GetTianfuEffectStr(tianfu_base, tianfu_star, base_, true, str != "", is_no_effect, max_title_len, is_no_killforce), style);
                }

                all_effects.Add(new KeyValuePair<int, string>(tianfu_star, str + "\n"));
            }
        }

        // Hashtable enumeration order does not follow the keys, so entries are sorted by slot key
        // before they are joined.
        SortUtils.InsertionSort(all_effects, _cmpTianfuEffects);
        foreach (var item in all_effects)
        {
            result += item.Value;
        }

        return result.TrimEnd();
    }

    //! 获取指定天赋之后位置的天赋槽的各种配置信息
    public static string GetNextTianfuEffectStr(int pet_id, int star, bool is_no_killforce = false)
    {
        string result = "";
        entity.PetBase base_ = DB.PetBaseMap[pet_id];
        if (base_.add_star <= 0)
        {
            return result;
        }

        int max_star = star / base_.add_star;
        if (base_.huanhua_tianfu_ids == null)
        {
            return null;
        }

        // Finds the smallest slot key above the reached slot count. With star 7 and add_star 2,
        // max_star is 3 and slots 2, 4, 6 give 4. The 999 start means slots keyed 999 or more are
        // never chosen, and if nothing qualifies the result stays an empty string.
        int next_star = 999;
        object tianfu_ids = null;
        foreach (System.Collections.DictionaryEntry item in base_.huanhua_tianfu_ids)
        {
            int tianfu_star = System.Convert.ToInt32(item.Key);
            if (next_star > tianfu_star
                && tianfu_star > max_star)
            {
                next_star = tianfu_star;
                tianfu_ids = item.Value;
            }
        }

        if (tianfu_ids is ArrayList)
        {
            foreach (object item in tianfu_ids as ArrayList)
            {
                int tianfu_id = System.Convert.ToInt32(item);
                // Alignment is off and max_title_len is 0 here, so the next-slot text gets no tab
                // layout and no title padding.
                result += (result == "" ? "" : "\n") + GetTianfuEffectStr(tianfu_id, next_star, base_, false, result != "", false, 0, is_no_killforce);
            }
        }
        else if (tianfu_ids != null)
        {
            int tianfu_id = System.Convert.ToInt32(tianfu_ids);
            result = GetTianfuEffectStr(tianfu_id, next_star, base_, false, false, false, 0, is_no_killforce);
        }

        return result.TrimEnd();
    }

    //! 获取指定天赋为指定幻化等级时的效果描述。
    public static string GetTianfuEffectStr(int tianfu_id, int huanhua_num, entity.PetBase pet_base, bool is_text_align=true, bool is_same_tianfu=false, bool is_no_effect=false, int max_title_len=0, bool is_no_killforce=false)
    {
        entity.PetTianfuBase tianfu_base = DB.PetTianfuBaseMap[tianfu_id];
        return GetTianfuEffectStr(tianfu_base, huanhua_num, pet_base, is_text_align, is_same_tianfu, is_no_effect, max_title_len, is_no_killforce);
    }

    public static string GetTianfuEffectStr(entity.PetTianfuBase tianfu_base, int huanhua_num, entity.PetBase pet_base, bool is_text_align=true, bool is_same_tianfu=false, bool is_no_effect=false, int max_title_len=0, bool is_no_killforce=false)
    {
        // "#N#" or "#Nv#" marks the raw value, and the other form for the same N is the value
        // times 100 rounded to an int; for example, 0.125 under "#2#" becomes 13. Literal
        // backslash-n sequences from the config become real newlines.
        string str = tianfu_base.intro;
        str = str.Replace("#1#", tianfu_base.effect_value1.ToString());
        str = str.Replace("#1%#", ((int)System.Math.Round(tianfu_base.effect_value1 * 100)).ToString());
        str = str.Replace("#2v#", tianfu_base.effect_value2.ToString());
        str = str.Replace("#2#", ((int)System.Math.Round(tianfu_base.effect_value2 * 100)).ToString());
        str = str.Replace("#3v#", tianfu_base.effect_value3.ToString());
        str = str.Replace("#3#", ((int)System.Math.Round(tianfu_base.effect_value3 * 100)).ToString());
        str = str.Replace("#4v#", tianfu_base.effect_value4.ToString());
        str = str.Replace("#4#", ((int)System.Math.Round(tianfu_base.effect_value4 * 100)).ToString());
        str = str.Replace("\\n", "\n");

        // The kill-force prefix is added only to the first talent of a slot and only when effects
        // and kill force are both shown. It reads add_kill_forces[huanhua_num - 1] when the array
        // is long enough and otherwise uses 0.
        if (!is_no_effect && !is_same_tianfu && !is_no_killforce)
        {
            int add_kill_force = pet_base.add_kill_forces.Length >= huanhua_num ? pet_base.add_kill_forces[huanhua_num - 1] : 0;
            if (add_kill_force > 0)
            {
                str = Lang.GetString("Palace_Talent_Effect_Add_CommonDesc", add_kill_force) + "" + str;
            }
        }

        // zh-tw builds always turn alignment off, whatever the caller asked for.
        if (BuilderConfig.lang_id == "zh-tw")
        {
            is_text_align = false;
        }

        string align_str = is_text_align ? "\t" : "";
        if (!is_text_align)
        {
            str = str.Replace("\t", "");
        }
        else if (str.IndexOf("\t") == -1)
        {
            int append_len = max_title_len > 0 ? 55 - max_title_len : 37;
            // (length - 1) / width passes. Text of 50 characters or fewer at width 50 gives 0
            // passes, and the tail step below appends it whole.
            int max_line = (str.Length - 1) / append_len;
            int pos = 0;
            string rt_effect = "";
            // Each pass copies one width-sized chunk, then the text up to the chosen break index,
            // then a newline; the next pass resumes at that index.
            for (int line = 0; line < max_line && pos < str.Length; ++line)
            {
                int len = str.Length < pos + append_len ? str.Length - pos : append_len;
                rt_effect += str.Substring(pos, len).Trim();
                if (str.Length <= pos + append_len)
                {
                    pos += append_len;
                    break;
                }

                int index = str.IndexOf("", pos + append_len);
                int tag_index = str.IndexOf(">", pos + append_len);
                int other_index = str.IndexOf("\n", pos + append_len);
                if (tag_index > -1 && tag_index < index)
                    index = tag_index;
                if (other_index > -1 && other_index < index)
                    index = other_index;

                // When no break index is found, the rest of the text is appended unwrapped and the
                // loop ends.
                if (index <= 0)
                {
                    rt_effect += str.Substring(pos + append_len);
                    pos = str.Length;
                    break;
                }

                rt_effect += str.Substring(pos + append_len, index - pos - append_len).Trim();
                pos = index;
                rt_effect += "\n";
            }

            // Whatever the loop did not consume, including text after the last break, is appended
            // unchanged.
            if (pos < str.Length)
                rt_effect += str.Substring(pos);

            str = rt_effect;
        }

        string self_title_str = tianfu_base.title;
        if (max_title_len > 0)
        {
            for (int len = self_title_str.Length; len < max_title_len / 1.7; ++len)
            {
                self_title_str += "";
            }
        }

        // huanhua_num * add_star turns a slot back into a star count: slot 3 with add_star 2 shows
        // "6:". In no-effect mode, follow-up talents of a slot give an empty string and others
        // give only the star and title. A follow-up in effect mode gives only its text, preceded
        // by a newline except on the traditional-Chinese builds checked here. Otherwise the result
        // is star, title and effect separated by tabs.
        string result;
        if (is_no_effect)
        {
            result = is_same_tianfu ? "" : huanhua_num * pet_base.add_star + ":" + align_str + self_title_str;
        }
        else if (is_same_tianfu)
        {
            bool is_tw = BaseApp.IsLyTw || BuilderConfig.lang_id == "zh-hk" || BuilderConfig.lang_id == "zh-mo" || BuilderConfig.lang_id == "zh-tw";
            result = (is_tw ? "" : "\n") + str;
        }
        else
        {
            result = huanhua_num * pet_base.add_star + ":" + align_str + self_title_str + align_str + str;
        }

        // Removes tabs from the whole result, including any in the title or intro text, whenever
        // alignment is off.
        if (!is_text_align)
        {
            result = result.Replace("\t", "");
        }

        return result;
    }


    //! 获取仙缘列表
    public static List<entity.PetYuanfenBase> GetYuanfenList(entity.PetBase pet_base, bool is_sort = false, int jieshu = 0, bool is_get_buffer = false)
    {
        // The cache key ignores is_sort, so calls that differ only in that flag share one entry.
        string base_yuanfens_key = pet_base.id + "_" + jieshu;
        if (is_get_buffer && pet_base_yuanfens_buffer.ContainsKey(base_yuanfens_key))
            return pet_base_yuanfens_buffer[base_yuanfens_key];

		var result = new List<entity.PetYuanfenBase>();
        ArrayList lists = pet_base.fate_pet_effects;
        if (lists != null)
        {
            for (int i = 0; i < lists.Count; ++i)
            {
                Hashtable hash = lists[i] as Hashtable;
                // A fate_pet_effects entry without need_num counts as 0 and is kept at every
                // jieshu; other entries need need_num <= jieshu.
                int need_num = hash.ContainsKey("need_num") ? System.Convert.ToInt32(hash["need_num"]) : 0;
                if (need_num <= jieshu)
                {
                    var base_ = new entity.PetYuanfenBase();
                    base_.pet_id = pet_base.id;
                    base_.title = System.Convert.ToString(hash["title"]);
                    base_.fate_pet_ids = hash.ContainsKey("fate_pet_ids") ? ConvertUtils.ArrayToList<int>(hash["fate_pet_ids"] as ArrayList) : new List<int> { };
                    base_.effects = new entity.Effects();
                    ConvertUtils.SetProperty(base_.effects, hash);
                    result.Add(base_);
                }
            }
        }

        ArrayList lists2 = pet_base.fate_addi_effect;
        if (lists2 != null)
        {
            // fate_addi_effect entries are always kept, and a missing baowu_equip_ids becomes an
            // empty list.
            for (int i = 0; i < lists2.Count; ++i)
            {
                Hashtable hash = lists2[i] as Hashtable;

                var base_ = new entity.PetYuanfenBase();
                base_.pet_id = pet_base.id;
                base_.title = System.Convert.ToString(hash["title"]);
                base_.baowu_equip_ids = hash.ContainsKey("baowu_equip_ids") ? ConvertUtils.ArrayToList<int>(hash["baowu_equip_ids"] as ArrayList) : new List<int> { };
                base_.effects = new entity.Effects();
                ConvertUtils.SetProperty(base_.effects, hash);
                // At jieshu > 0 each effect is scaled by jieshu * jieshu_multi through
                // EntityObjSum; jieshu 2 with multiplier 0.5 passes 1.0. At jieshu 0, jieshu_multi
                // is not read from the entry.
                if (jieshu > 0)
                {
                    base_.jieshu_multi = System.Convert.ToDouble(hash["jieshu_multi"]);
                    EntityUtils.EntityObjSum<entity.Effects>(ref base_.effects, jieshu * base_.jieshu_multi);
                }

                result.Add(base_);
            }
        }

        if (result.Count > 0)
            result.Sort(YuanfenListCmp);

        // The list is stored only if the key is absent, so a rebuild without is_get_buffer does
        // not replace the first cached list. Later buffered callers get that same instance, so
        // changing a returned list changes the cache.
        if (!pet_base_yuanfens_buffer.ContainsKey(base_yuanfens_key))
            pet_base_yuanfens_buffer[base_yuanfens_key] = result;

        return result;
    }


    //! 仙缘列表排序方法。
    private static int YuanfenListCmp(object a, object b)
    {
        bool is_sort_a_use_pet = ((entity.PetYuanfenBase)a).fate_pet_ids != null && ((entity.PetYuanfenBase)a).fate_pet_ids.Count > 0;
        bool is_sort_b_use_pet = ((entity.PetYuanfenBase)b).fate_pet_ids != null && ((entity.PetYuanfenBase)b).fate_pet_ids.Count > 0;
        bool is_sort_a_use_jieshu = ((entity.PetYuanfenBase)a).baowu_equip_ids != null && ((entity.PetYuanfenBase)a).baowu_equip_ids.Count > 0 && ((entity.PetYuanfenBase)a).jieshu_multi > 0;
        bool is_sort_b_use_jieshu = ((entity.PetYuanfenBase)b).baowu_equip_ids != null && ((entity.PetYuanfenBase)b).baowu_equip_ids.Count > 0 && ((entity.PetYuanfenBase)b).jieshu_multi > 0;
        bool is_sort_a_use_baowu = ((entity.PetYuanfenBase)a).baowu_equip_ids != null && ((entity.PetYuanfenBase)a).baowu_equip_ids.Count > 0;
        bool is_sort_b_use_baowu = ((entity.PetYuanfenBase)b).baowu_equip_ids != null && ((entity.PetYuanfenBase)b).baowu_equip_ids.Count > 0;

        if (is_sort_a_use_pet != is_sort_b_use_pet)
            return is_sort_a_use_pet ? -1 : 1;

        if (is_sort_a_use_jieshu != is_sort_b_use_jieshu)
            return is_sort_a_use_jieshu ? -1 : 1;

        if (is_sort_a_use_baowu != is_sort_b_use_baowu)
            return is_sort_a_use_baowu ? -1 : 1;

        if (((entity.PetYuanfenBase)a).title.Length < ((entity.PetYuanfenBase)b).title.Length)
            return -1;

        if (((entity.PetYuanfenBase)a).title.Length > ((entity.PetYuanfenBase)b).title.Length)
            return 1;

        return 0;
    }

    //! 通过宝物装备ID换取仙缘信息
	public static entity.PetYuanfenBase GetYuanfenBaseByBwEquipId(entity.PetBase pet_base, int bw_equip_id, int jieshu = 0)
    {
        // Returns the first fate_addi_effect entry whose baowu_equip_ids contains the id, and
        // builds effects only for that match. jieshu scales the effects as in GetYuanfenList, but
        // jieshu_multi is not stored on the result. Returns null when nothing matches or the list
        // is null.
        ArrayList lists = pet_base.fate_addi_effect;
        if (lists != null)
        {
            foreach (object obj in lists)
            {
                Hashtable hash = obj as Hashtable;
                entity.PetYuanfenBase rt_base = new entity.PetYuanfenBase();
                rt_base.pet_id = pet_base.id;
                rt_base.title = System.Convert.ToString(hash["title"]);
                var baowu_equip_ids = hash.ContainsKey("baowu_equip_ids") ? ConvertUtils.ArrayToList<int>(hash["baowu_equip_ids"] as ArrayList) : new List<int> {};
                bool is_valid = baowu_equip_ids.Contains(bw_equip_id);
                if (is_valid)
                {
                    rt_base.effects = new entity.Effects();
                    ConvertUtils.SetProperty(rt_base.effects, hash);
                    if (jieshu > 0)
                    {
                        EntityUtils.EntityObjSum<entity.Effects>(ref rt_base.effects, jieshu * System.Convert.ToDouble(hash["jieshu_multi"]));
                    }

                    rt_base.baowu_equip_ids = baowu_equip_ids;
                    return rt_base;
                }
			}
		}

        return null;
	}

    //! 返回天赋形态下精灵激活的仙缘效果列表
    public static List<entity.PetYuanfenBase> GetJihuoYuanfenBases(entity.ChPet ch_pet, ulong gcid = 0)
    {
		var basic_pet_id = ch_pet.pet_id;
		var pet_base = DB.PetBaseMap[basic_pet_id];
		// Builds the list fresh, without the buffer, at the pet's own jieshu and keeps the entries
		// that IsActiveYuanfen accepts for this pet and gcid.
		var no_jihuo_yuanfen_bases = GetYuanfenList(pet_base, false, ch_pet.jieshu);
		var jihuo_yuanfen_bases = new List<entity.PetYuanfenBase>();
        for (int i = 0; i < no_jihuo_yuanfen_bases.Count; ++i)
        {
			var now_yuanfen_base = no_jihuo_yuanfen_bases[i];
			bool is_ok = PluginMM.pet.IsActiveYuanfen(ch_pet, now_yuanfen_base, gcid);
            if (is_ok)
            {
				jihuo_yuanfen_bases.Add(now_yuanfen_base);
            }
        }

        return jihuo_yuanfen_bases;
	}

    //! 返回下一个阶段激活的仙缘效果列表
    public static List<entity.PetYuanfenBase> GetJihuoYuanfenBasesByNextPet(entity.ChPet ch_pet, entity.PetBase next_pet_base, int jieshu)
    {
		var pet_base = next_pet_base;
		// Uses the next pet's list at the given jieshu, but checks activation against the current
		// ch_pet with gcid 0.
		var no_jihuo_yuanfen_bases = GetYuanfenList(pet_base, false, jieshu);
		var jihuo_yuanfen_bases = new List<entity.PetYuanfenBase>();
        for (int i = 0; i < no_jihuo_yuanfen_bases.Count; ++i)
        {
			var now_yuanfen_base = no_jihuo_yuanfen_bases[i];
			bool is_ok = PluginMM.pet.IsActiveYuanfen(ch_pet, now_yuanfen_base, 0);
            if (is_ok)
            {
				jihuo_yuanfen_bases.Add(now_yuanfen_base);
            }
        }

        return jihuo_yuanfen_bases;
	}


    //! 返回天赋形态下精灵未激活的仙缘效果列表
    public static List<entity.PetYuanfenBase> GetNoJihuoYuanfenBases(entity.ChPet ch_pet, ulong gcid = 0, bool is_get_buffer = false)
    {
        entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        // The complement of GetJihuoYuanfenBases: it keeps entries that are not active, and it can
        // read the buffer when is_get_buffer is set.
        List<entity.PetYuanfenBase> no_jihuo_yuanfen_bases = GetYuanfenList(pet_base, false, ch_pet.jieshu, is_get_buffer);
        List<entity.PetYuanfenBase> result = new List<entity.PetYuanfenBase>();
        foreach (entity.PetYuanfenBase item in no_jihuo_yuanfen_bases)
        {
            bool is_jihuo = PluginMM.pet.IsActiveYuanfen(ch_pet, item, gcid);
            if (!is_jihuo)
            {
                result.Add(item);
            }
        }

        return result;
    }

    //! 判断精灵是否有仙缘
    public static bool IsHasYuanfen(entity.PetBase pet_base)
    {
        // True when either fate_pet_effects or fate_addi_effect is non-null and non-empty; both
        // missing or empty gives false.
        bool is_have_pet = false;
        ArrayList fate_pet_effects = pet_base.fate_pet_effects;
        bool is_have_fates = (fate_pet_effects != null && fate_pet_effects.Count > 0) ? true : false;
        ArrayList fate_addi_effect = pet_base.fate_addi_effect;
        bool is_have_equips = (fate_addi_effect != null && fate_addi_effect.Count > 0) ? true : false;
        if (is_have_fates == false && is_have_equips == false)
        {
            is_have_pet = false;
        }
        else
        {
            if (is_have_fates)
            {
                is_have_pet = true;
            }
            else if (is_have_equips)
            {
                is_have_pet = true;
            }
        }

        return is_have_pet;
    }

    public static bool IsHasMatchYuanfenForPet(int master_pet_id, int slave_pet_id, int jieshu)
    {
        entity.PetBase pet_base = DB.PetBaseMap[master_pet_id];
        ArrayList fate_pet_effects = pet_base.fate_pet_effects;
        if (fate_pet_effects == null)
            return false;

        // Entries without fate_pet_ids are skipped. A matching entry counts when its need_num is
        // missing or non-positive, or when jieshu has reached it. For example, need_num 3 matches
        // at jieshu 3 but not at 2.
        foreach (object obj in fate_pet_effects)
        {
            Hashtable hash = obj as Hashtable;
            if (!hash.ContainsKey("fate_pet_ids"))
                continue;

            List<int> fate_pet_ids = ConvertUtils.ArrayToList<int>(hash["fate_pet_ids"] as ArrayList);
            bool is_contains = fate_pet_ids.Contains(slave_pet_id);
            if (is_contains)
            {
                int need_num = hash.ContainsKey("need_num") ? System.Convert.ToInt32(hash["need_num"]) : 0;
                if (need_num <= 0 || jieshu >= need_num)
                {
                    return true;
                }
            }
        }

        return false;
    }

    //! 神器剑名称
    public static string GetBaowuBarTitle(int bar_id)
    {
        string rt_str = "";
        // Bar ids 0 to 2 map to localized names and any other id gives an empty string.
        switch (bar_id)
        {
            //金
            case 0:
                rt_str = Lang.GetString("Pet_Text_StarName1");
                break;
            //木
            case 1:
                rt_str = Lang.GetString("Pet_Text_StarName2");
                break;
            //土
            case 2:
                rt_str = Lang.GetString("Pet_Text_StarName3");
                break;
            default:
                rt_str = "";
                break;
        }

        return rt_str;
    }

    /// <summary>
    /// Same ids as GetBaowuBarTitle; id 0 uses the same key, while ids 1 and 2 use different text
    /// keys.
    /// </summary>
    public static string GetBaowuBarTitle2(int bar_id)
    {
        string result = "";
        switch (bar_id)
        {
            case 0:
                {
                    result = Lang.GetString("Pet_Text_StarName1");
                    break;
                }
            case 1:
                {
                    result = Lang.GetString("Pet_Text_StarNameAni2");
                    break;
                }
            case 2:
                {
                    result = Lang.GetString("Pet_Text_StarNameLuna");
                    break;
                }
            default:
                {
                    result = "";
                    break;
                }
        }

        return result;
    }

    //! 获取幻化后精灵额外增加的总杀气
    public static int GetHuanhuaAddChKillForce(entity.ChPet ch_pet)
    {
        entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        int max_star;
        // add_star <= 0 returns 0 before dividing, so a zero add_star never reaches the division.
        if (pet_base.add_star > 0)
        {
            max_star = ch_pet.star / pet_base.add_star;
        }
        else
        {
            return 0;
        }

        int add_kl = 0;
        // Adds the first max_star entries of add_kill_forces; star 7 with add_star 2 sums indices
        // 0 to 2. The loop stops early when the array is shorter.
        for (int i = 0; i < pet_base.add_kill_forces.Length; ++i)
        {
            bool is_ok = i < max_star;
            if (!is_ok)
                break;

            add_kl += pet_base.add_kill_forces[i];
        }

        return add_kl;
    }

    //! 通过品质获取TextStyleId
    public static UnityEngine.UI.TextStyleId GetTStyleIdByQuality(int quality)
    {
        UnityEngine.UI.TextStyleId result = UnityEngine.UI.TextStyleId.DEFAULT;
        // Qualities 1 to 5 each map to their own style; any other value falls back to white, like
        // quality 1.
        switch (quality)
        {
            //白
            case 1:
                result = UnityEngine.UI.TextStyleId.QUALITY_WHITE;
                break;
            //青
            case 2:
                result = UnityEngine.UI.TextStyleId.QUALITY_GREEN;
                break;
            //蓝
            case 3:
                result = UnityEngine.UI.TextStyleId.QUALITY_BLUE;
                break;
            //紫
            case 4:
                result = UnityEngine.UI.TextStyleId.QUALITY_PURPLE;
                break;
            //橙
            case 5:
                result = UnityEngine.UI.TextStyleId.QUALITY_ORANGE;
                break;
            default:
                result = UnityEngine.UI.TextStyleId.QUALITY_WHITE;
                break;
        }

        return result;
    }

    //! 凝神->灵合, 拷精灵资料转换
    public static entity.PetBase GetPetBySortAndAptitude(int sort_id, int aptitude)
    {
        entity.PetBase result = null;
        // Returns the first PetBase in list order matching both sort_id and aptitude, or null. The
        // finally block disposes the enumerator even when the loop exits by break.
        List<entity.PetBase>.Enumerator iter = DB.PetBaseList.GetEnumerator();
        try
        {
            while (iter.MoveNext())
            {
                entity.PetBase pet_base = iter.Current;
                if (pet_base.sort_id == sort_id)
                {
                    if (pet_base.aptitude == aptitude)
                    {
                        result = pet_base;
                        break;
                    }
                }
            }
        }
        finally
        {
            iter.Dispose();
        }

        return result;
    }

    // 精灵的任务道具名字
    public static string GetZhRongPetItemNameByBarId(int bar_id)
    {
        // Returns a localization key, not translated text. Bar ids outside 0 to 2 log an error and
        // give an empty string.
        string name = "";
        switch (bar_id)
        {
            case 0:
                name = "Pet_Text_Soul_Item_Name_Meng";
                break;
            case 1:
                name = "Pet_Text_Soul_Item_Name_Shuang";
                break;
            case 2:
                name = "Pet_Text_Soul_Item_Name_Ao";
                break;
            default:
                Log.LogError("Pet_Text_Soul_Get_Name_Failed");
                name = "";
                break;
        }

        return name;
    }

    public static string GetPetNick(string nick, int jieshu, int shenge_id_hm)
    {
        var pet_sk_base = new entity.PetShengeBase();
        // A positive shenge_id_hm replaces nick with that record's pet_title, which must exist in
        // the map. A positive jieshu is then appended, so "Name" with jieshu 3 becomes "Name+3".
        if (shenge_id_hm > 0)
        {
            pet_sk_base = DB.PetShengeBaseMap[shenge_id_hm];
            nick = pet_sk_base.pet_title;
        }

        var result = nick + (jieshu > 0 ? ("+" + jieshu) : "");
        return result;
    }

    public static string GetPetNick(string nick, entity.ChPet ch_pet)
    {
        // A null ch_pet returns nick unchanged; otherwise it follows the same rule as the overload
        // above, reading shenge_id_hm and jieshu from ch_pet.
        if (ch_pet == null)
            return nick;

        var pet_sk_base = new entity.PetShengeBase();
        if (ch_pet.shenge_id_hm > 0)
        {
            pet_sk_base = DB.PetShengeBaseMap[ch_pet.shenge_id_hm];
            nick = pet_sk_base.pet_title;
        }

        var result = nick + (ch_pet.jieshu > 0 ? ("+" + ch_pet.jieshu) : "");
        return result;
    }

    //! 精灵的品质和装备的品质映射关系
    public static int GetEquipQualityByPetQuality(int quality)
    {
        int result = 0;
        // Maps pet quality q in 1 to 5 to equip quality 2q - 1, so 3 gives 5; any other value
        // gives 1.
        switch (quality)
        {
            case 1:
                result = 1;
                break;
            case 2:
                result = 3;
                break;
            case 3:
                result = 5;
                break;
            case 4:
                result = 7;
                break;
            case 5:
                result = 9;
                break;
            default:
                result = 1;
                break;
        };
        return result;
    }
}
