/*
 * Fills a tujian list entry's widgets from a TujianInfo and builds tab-separated attribute text
 * from two kinds of upgrade records. UpdateTujianItem picks its image paths from the base id and
 * quality and switches between two display states based on level. The two GetAttribAdd overloads
 * read the same four effect tables in the same priority order and label them with the same Lang
 * keys. The TuJianNewUpgrade overload keeps only the first non-empty table, while the
 * TuJianJiBanUpgrade overload joins all of them.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Runtime.CompilerServices;

public static class TujianUtils {

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateTujianItem(this GameObject go,TujianInfo info,bool needgray=true) {
        // This child is looked up first because both branches below toggle it.
        GameObject get_state=go.FindChild("txtget");
        go.FindChild("imgcardbg").SetRawImage("view_tujian/zuoji/"+info.baseinfo.id);
        go.FindChild("bg").SetSprite("player_tujian_panel/bg"+info.baseinfo.quality);
        // A level of zero or below leaves the level badge hidden, and graying then depends on
        // needgray. A positive level removes the gray, fills the badge with the level and sets its
        // quality sprite.
        if(info.level<=0) {
           UnityEngine.ugui_ext.SetGrayAll(go,needgray,true,false); 
           get_state.SetActive(false);
        }else {
           UnityEngine.ugui_ext.SetGrayAll(go,false,true,false); 
           get_state.FindChild("txtlevel").SetText(""+info.level);
           get_state.SetSprite("player_tujian_panel/squality"+info.baseinfo.quality);
           get_state.SetActive(true);
        }
        
        // A null upinfo clears the text, so a stale value from earlier use of this object does not
        // remain.
        go.FindChild("attributeText").SetText(info.upinfo==null?"":Lang.GetString("Cur_Cur_FightPower_6220",info.upinfo.fight_capacity));
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetAttribAdd(entity.TuJianNewUpgrade upinfo)
    {
        string ret;
        // Only the first non-empty table is shown, in this priority order. For example, if
        // add_attr and fight_effect both have entries, only the basic line appears. If all four
        // tables are empty, the result is an empty string.
        if (upinfo.add_attr.Count > 0)
        {
            ret = Lang.GetString("ui_tujian_basic")+"\t" + qishiUtils.GetEffectString<Hashtable>(upinfo.add_attr, "\t");
        }
        else if (upinfo.fight_effect.Count > 0)
        {
            ret = Lang.GetString("ui_tujian_addition")+"\t" + qishiUtils.GetEffectString<Hashtable>(upinfo.fight_effect, "\t");
        }
        else if (upinfo.heti_nei_effect.Count > 0)
        {
            ret = Lang.GetString("ui_tujian_heti")+"\t" + qishiUtils.GetEffectString<Hashtable>(upinfo.heti_nei_effect, "\t");
        }
        else if (upinfo.heti_wai_effect.Count > 0)
        {
            ret = Lang.GetString("ui_tujian_addition_all")+"\t" + qishiUtils.GetEffectString<Hashtable>(upinfo.heti_wai_effect, "\t");
        }
        else
        {
            ret="";
        }
        return ret;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetAttribAdd(entity.TuJianJiBanUpgrade upinfo)
    {
        StringBuilder sb = new StringBuilder();

        // Every non-empty table is appended in this order.
        if (upinfo.add_attr.Count > 0)
        {
            sb.Append(Lang.GetString("ui_tujian_basic")+"\t" + qishiUtils.GetEffectString<Hashtable>(upinfo.add_attr, "\t"));
        }

        if (upinfo.fight_effect.Count > 0)
        {
            // A tab is added only between sections, so the result has no leading tab. With
            // add_attr and heti_wai_effect filled, the result is: basic label, tab, effects, tab,
            // all label, tab, effects.
            if (sb.Length > 0)
            {
                sb.Append("\t");
            }
            sb.Append(Lang.GetString("ui_tujian_addition")+"\t" + qishiUtils.GetEffectString<Hashtable>(upinfo.fight_effect, "\t"));
        }

        if (upinfo.heti_nei_effect.Count > 0)
        {
            if (sb.Length > 0)
            {
                sb.Append("\t");
            }
            sb.Append(Lang.GetString("ui_tujian_heti")+"\t" + qishiUtils.GetEffectString<Hashtable>(upinfo.heti_nei_effect, "\t"));
        }

        if (upinfo.heti_wai_effect.Count > 0)
        {
            if (sb.Length > 0)
            {
                sb.Append("\t");
            }
            sb.Append(Lang.GetString("ui_tujian_addition_all")+"\t" + qishiUtils.GetEffectString<Hashtable>(upinfo.heti_wai_effect, "\t"));
        }

        string s = sb.ToString();
        return s;
    }
}
