/*
 * Helpers for pet evolution equipment: they show a star count and a score tier on a UI object,
 * build Effects from an equipment's special effects or from a quality-and-star scaling row, check
 * the item list for a better card of the same sort, and format special effects as colored text.
 * Effect data comes from DB tables keyed by the equipment's pet_evo fields and is written into
 * Effects through ConvertUtils.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.UI;
using UnityEngine;
using entity;
using System.Runtime.CompilerServices;

 public static class PetenvUtils
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetStartLevel(GameObject go, int star)
    {
        // A star count of zero or less returns early, so the star child keeps whatever active
        // state it already had.
        if (star <= 0)
            return;

        GameObject starobj = go.FindChild("star");

        starobj.SetActive(true);

        starobj.FindChild("label").SetText(star.ToString());

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetScoreLevel(GameObject go, int score)
    { 
        var obj = go.FindChild("score");

        obj.SetActive(true);

        // Tiers: below 50 is common, 50 to 89 epic, 90 and up legend; 89 gives epic, 90 gives
        // legend.
        if (score < 50)
        {
            obj.SetSprite("peteval_Common"); 
            return;
        }
        if (score < 90)
        {
            obj.SetSprite("peteval_Epic");
            return;
        }
        
        obj.SetSprite("peteval_Legend");
        
       
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static entity.Effects GetSpecialEffect(ChEquip info)
        {
            entity.Effects result = new entity.Effects();
            // Every listed special effect writes into the same result object through SetProperty.
            for (int i = 0; i < info.pet_evo.spec_effects.Count; ++i)
            {
                var spec = DB.PetEvoSpecialMap[info.pet_evo.spec_effects[i]];
                ConvertUtils.SetProperty(result, spec.effects);
            }
            return result;
        }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static entity .Effects GetMainEffect(ChEquip info, EquipBase baseinfo)
    {
            return GetMainEffectByStar(info.pet_evo.star, baseinfo);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static entity.Effects GetMainEffectByStar(int star, EquipBase baseinfo )
    {
        entity.Effects result = new entity.Effects();
        int starid = star;
        // The first row matching both the equipment's quality and the star is used; with no match
        // the method returns null, so callers must handle null.
        entity.PetEvoUpstar evoupstar = DB.PetEvoUpstarList.Find(x => x.quality == baseinfo.quality && x.star == starid);
        if (evoupstar != null)
        {
            // Base effect values are scaled by the row's effect_rate.
            ConvertUtils.SetPropertyFloat(result, baseinfo.base_effect_values, evoupstar.effect_rate);
        }
        else
        {
            return null;
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool CheckBetterCard(int equipsortid, int cur_quality )
    {
        // Only item list 21 is scanned; the first item of the same sort with strictly higher
        // quality returns true, and equal quality does not count.
        List<entity.ChItemPackage> items = PluginMM.packageControl.model.GetItemList(21);
        for(int i = 0; i < items.Count; ++ i)
        {
            var info = DB.EquipBaseMap[items[i].equip_id];
            if (info.equip_sort_id != equipsortid)
                continue;
            if (info.quality > cur_quality)
                return true;
        }


        return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static public string GetSpecialInfo(entity.ChEquip info)
    {
            // A null or empty special list leaves this "StringNone" text as the result.
            string result = Lang.GetString("StringNone");
            if (info.pet_evo.spec_effects != null && info.pet_evo.spec_effects.Count > 0)
            {
                StringBuilder builder = new StringBuilder();;
                for (int i = 0; i < info.pet_evo.spec_effects.Count; ++i)
                {
                    var spec = DB.PetEvoSpecialMap[info.pet_evo.spec_effects[i]];
                    result = qishiUtils.GetEffectString(spec.effects, "");
                    // With star 3 and spec.star 5 the effect shows gray with the star tip
                    // appended; at star 5 or more it takes its quality color.
                    if (info.pet_evo.star >= spec.star)
                    {
                        TextStyleId color = EntityUtils.GetColorStyleByQuality(spec.quality);

                        builder.Append(HtmlUtils.SetColor(result, color));
                    }
                    else
                    {
                        result = result + Lang.GetString("PetEvoSpecialStarTip", spec.star);
                        builder.Append(HtmlUtils.SetColor(result, TextStyleId.Gray));
                    }
                    // Slashes go only between entries, never after the last.
                    if (i < info.pet_evo.spec_effects.Count - 1)
                        builder.Append("/");
                }

                // Result served as per-entry scratch text; the joined builder text replaces it
                // here.
                result = builder.ToString();
            }


            return result;
        
    }
}
