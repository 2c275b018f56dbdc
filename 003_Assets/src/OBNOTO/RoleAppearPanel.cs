/*
 * Works out the red-dot markers for the role appearance panel and refreshes one suit entry on it.
 * CheckRedDot starts from the weapon and clothing checks in PluginMM.role_appear. It then scans
 * every suit in DB.AvatarSuitBaseList against the model's avata_suit_list, where fetcheds records
 * which piece thresholds (2 or 4) are already taken, and adds or removes four flags.
 * UpdateSuitItem picks a suit from a type code, binds it to child widgets, shows its piece count
 * out of 4 and returns whether a threshold is open. HorseData is a small value-equality record.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using mygui2;

public partial class RoleAppearPanel : UILogic
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckRedDot()
    {
        // All four start false; only the weapon and clothing markers can be switched on before the
        // suit scan.
        bool showMod = false;
        bool showWuqi = false;
        bool showYifu = false;
        bool showTao = false;
        if (PluginMM.role_appear.NeedWuqiRedDot())
        {
            showWuqi = true;
        }
        if (PluginMM.role_appear.NeedYifuRedDot())
        {
            showYifu = true;
        }
        // GetAvatarSuitCount returns the piece count and four out flags, and a flag equal to 1
        // picks which marker this suit feeds.
        for (int i = 0; i < DB.AvatarSuitBaseList.Count; i++)
        {
            int modFlag;
            int wuqiFlag;
            int yifuFlag;
            int taoFlag;
            int avatarSuitCount = PluginMM.role_appear.GetAvatarSuitCount(DB.AvatarSuitBaseList[i].id, out modFlag, out wuqiFlag, out yifuFlag, out taoFlag);
            // A count of 0 or 1 cannot meet either threshold, and an absent or empty model list
            // has no fetched state to compare, so the suit is skipped.
            if (avatarSuitCount <= 1 || PluginMM.role_appear.model.avata_suit_list == null || PluginMM.role_appear.model.avata_suit_list.Count <= 0)
            {
                continue;
            }
            for (int j = 0; j < PluginMM.role_appear.model.avata_suit_list.Count; j++)
            {
                if (PluginMM.role_appear.model.avata_suit_list[j].id != DB.AvatarSuitBaseList[i].id)
                {
                    continue;
                }
                // For example, a count of 3 with fetcheds {} makes secondReady true, but with
                // fetcheds {2} both are false, because 3 is below 4.
                bool secondReady = !PluginMM.role_appear.model.avata_suit_list[j].fetcheds.Contains(2) && avatarSuitCount >= 2;
                bool fourthReady = !PluginMM.role_appear.model.avata_suit_list[j].fetcheds.Contains(4) && avatarSuitCount >= 4;
                // Markers are only ever set to true here, so a single qualifying suit is enough
                // and later suits never clear one.
                if (secondReady || fourthReady)
                {
                    if (modFlag == 1)
                    {
                        showMod = true;
                    }
                    if (wuqiFlag == 1)
                    {
                        showWuqi = true;
                    }
                    if (yifuFlag == 1)
                    {
                        showYifu = true;
                    }
                    if (taoFlag == 1)
                    {
                        showTao = true;
                    }
                }
            }
        }
        // Each marker is added or removed on every call, so a marker left from an earlier state is
        // cleared once no suit qualifies.
        if (!showMod)
        {
            UILogic.RemoveFlag("common.tabpage.betabpage.beuibutton.btn_mod.new_red");
        }
        else
        {
            UILogic.AddFlag("common.tabpage.betabpage.beuibutton.btn_mod.new_red", default(FlagType), null, false, -14f, -14f);
        }
        if (!showTao)
        {
            UILogic.RemoveFlag("common.tabpage.taotabpage.newpage.newbutton.lab_name.new_red");
        }
        else
        {
            UILogic.AddFlag("common.tabpage.taotabpage.newpage.newbutton.lab_name.new_red", default(FlagType), null, false, -14f, -14f);
        }
        if (!showYifu)
        {
            UILogic.RemoveFlag("common.tabpage.taotabpage.newpage.newbutton.newtext.new_red");
        }
        else
        {
            UILogic.AddFlag("common.tabpage.taotabpage.newpage.newbutton.newtext.new_red", default(FlagType), null, false, -14f, -14f);
        }
        if (!showWuqi)
        {
            UILogic.RemoveFlag("common.tabpage.tabtabbutton.tab3.new_red");
        }
        else
        {
            UILogic.AddFlag("common.tabpage.tabtabbutton.tab3.new_red", default(FlagType), null, false, -14f, -14f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool UpdateSuitItem(int id, int type)
    {
        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520908), new object[] { id, type });
        bool visible = false;
        int suitId = 0;
        // prof is used below as a 1-based index into each suit's huanwu list.
        int prof = PluginMM.role.model.role.prof;
        // Types 1, 3 and 4 take the first suit whose type is 4, 16 and 2 respectively. Type 2
        // matches id against the current profession's huanwu entry. Any other type leaves visible
        // false and suitId 0.
        switch (type)
        {
            case 1:
            {
                entity.AvatarSuitBase suit = DB.AvatarSuitBaseList.Find((entity.AvatarSuitBase x) => x.type == 4);
                if (suit != null)
                {
                    visible = true;
                    suitId = suit.id;
                }
                break;
            }
            case 2:
                // The loop does not stop on a match, so the last matching suit in the list wins.
                // int.Parse throws if the entry is not numeric.
                for (int e = 0; e < DB.AvatarSuitBaseList.Count; e++)
                {
                    ArrayList huanwu = DB.AvatarSuitBaseList[e].huanwu;
                    int huanwuId = int.Parse(huanwu[prof - 1].ToString());
                    if (huanwuId == id)
                    {
                        visible = true;
                        suitId = DB.AvatarSuitBaseList[e].id;
                    }
                }
                break;
            case 3:
            {
                entity.AvatarSuitBase suit = DB.AvatarSuitBaseList.Find((entity.AvatarSuitBase x) => x.type == 16);
                if (suit != null)
                {
                    visible = true;
                    suitId = suit.id;
                }
                break;
            }
            case 4:
            {
                entity.AvatarSuitBase suit = DB.AvatarSuitBaseList.Find((entity.AvatarSuitBase x) => x.type == 2);
                if (suit != null)
                {
                    visible = true;
                    suitId = suit.id;
                }
                break;
            }
        }
        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520972), new object[] { visible, suitId });
        // The id is bound even when nothing was found (0), and the same child is then shown or
        // hidden.
        mygui_ext.SetData(base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520052), false, true), suitId);
        base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520052), false, true).SetActive(visible);
        if (!visible)
        {
            return false;
        }
        entity.AvatarSuitBase currentSuit = DB.AvatarSuitBaseList.Find((entity.AvatarSuitBase x) => x.id == suitId);
        int count1;
        int count2;
        int count3;
        int count4;
        PluginMM.role_appear.GetAvatarSuitCount(suitId, out count1, out count2, out count3, out count4);
        // The total is the sum of the four out values, not the return value that CheckRedDot
        // compares; for example, 1 + 1 + 0 + 0 gives 2, displayed against a fixed 4.
        int total = count1 + count4 + count3 + count2;
        mygui_ext.SetText(base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(521052), false, true), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(416842), currentSuit.title, total, 4));
        bool canFetch = false;
        // With 0 or 1 pieces this returns before the claim child below is touched, so that child
        // keeps its previous active state.
        if (total <= 1)
        {
            return canFetch;
        }
        for (int s = 0; s < PluginMM.role_appear.model.avata_suit_list.Count; s++)
        {
            if (PluginMM.role_appear.model.avata_suit_list[s].id != suitId)
            {
                continue;
            }
            // The 2-piece threshold is checked first, and the first open threshold ends the
            // search.
            if (!PluginMM.role_appear.model.avata_suit_list[s].fetcheds.Contains(2) && total >= 2)
            {
                canFetch = true;
                break;
            }
            if (!PluginMM.role_appear.model.avata_suit_list[s].fetcheds.Contains(4) && total >= 4)
            {
                canFetch = true;
                break;
            }
        }
        base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(521082), false, true).SetActive(canFetch);
        return canFetch;
    }

    /// <summary>
    /// Holds a horse, its skin and a star id as one key.
    /// </summary>
    public class HorseData
    {
        public int horse_id;
        public int horse_skin_id;
        public int dragon_star_id;

        /// <summary>
        /// Equal only when all three fields match and the other object is a HorseData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj) => 
            (obj is HorseData) && ((((HorseData) obj).horse_id == this.horse_id) && ((((HorseData) obj).horse_skin_id == this.horse_skin_id) && (((HorseData) obj).dragon_star_id == this.dragon_star_id)));

        /// <summary>
        /// Hashes on horse_id alone; this stays consistent with Equals because equal objects always
        /// share horse_id, though records differing only in skin or star id collide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode() => 
            this.horse_id;
    }
}
