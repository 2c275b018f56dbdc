/*
 * Builds the wording for spending game_gold and puts purchases behind a confirmation when funds
 * fall short. Each consume-tip variant compares the role's current game_gold with the price and
 * picks one of three Lang keys (none held, partly held, or enough held), then appends the optional
 * shop hint from GetBuyTip. BuyItem reuses the plain GetConsumeTips text in a yes/no dialog on a
 * shortfall, and otherwise runs the callback at once.
 */
using UnityEngine;
using UnityEngine.UI;
using entity;
using System;
using System.Runtime.CompilerServices;
internal static class TipsUtils
{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBuyTip(bool buyflag)
        {
            // The hint appears only when the caller asks for it and the shop model reports the
            // shop as open. Otherwise an empty string is appended.
            if (!buyflag || !PluginMM.shop.model.is_active_shopOpen())
            {
                return "";
            }
            return Lang.GetString("ZHUANGBEI_BUYZHUANG");
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetConsumeTips(int gold,bool buyFlag = true)
        {
            int hasHold = PluginMM.role.model.role.game_gold;
            string consume = "";
            if (hasHold <= 0)
            {
                consume = Lang.GetString("TIPS_DIAMOND_CONSUME", gold) + GetBuyTip(buyFlag);
            }
            else if (hasHold < gold)
            {
                // In the mixed case the key gets the held part and the shortfall: for example,
                // gold 100 with 30 held passes 30 and 70.
                consume = Lang.GetString("TIPS_NOT_ENOUGH_GAMEGOLD_CONSUME_MIXED", hasHold, (gold - hasHold)) + GetBuyTip(buyFlag);
            }
            else if (hasHold > 0)
            {
                // This branch is reached when holdings cover the full price, for example 150 held
                // against a price of 100, so only the price is passed.
                consume = Lang.GetString("TIPS_NOT_ENOUGH_GAMEGOLD_CONSUME", gold) + GetBuyTip(buyFlag);
            }
            return consume;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetConsumeTips(int gold, TextStyleId num_color,bool buyFlag = true)
        {
            int hasHold = PluginMM.role.model.role.game_gold;

            // Each number is coloured with num_color before branching. diff is passed only in the
            // mixed case, where it is positive.
            string max = HtmlUtils.SetColor(gold.ToString(), num_color);
            string has = HtmlUtils.SetColor(hasHold.ToString(), num_color);
            string diff = HtmlUtils.SetColor((gold - hasHold).ToString(), num_color);
            string consume = "";
            if (hasHold <= 0)
            {
                consume = Lang.GetString("TIPS_DIAMOND_CONSUME", max) + GetBuyTip(buyFlag);
            }
            else if (hasHold < gold)
            {
                consume = Lang.GetString("TIPS_NOT_ENOUGH_GAMEGOLD_CONSUME_MIXED", has, diff) + GetBuyTip(buyFlag);
            }
            else if (hasHold > 0)
            {
                consume = Lang.GetString("TIPS_NOT_ENOUGH_GAMEGOLD_CONSUME", max) + GetBuyTip(buyFlag);
            }
            return consume;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetConsumeTipsicon(int gold, bool buyFlag = true)
        {
            int hasHold = PluginMM.role.model.role.game_gold;
            string consume = "";
            if (hasHold <= 0)
            {
                consume = Lang.GetString("TIPS_DIAMOND_CONSUMEICON", gold) + GetBuyTip(buyFlag);
            }
            else if (hasHold < gold)
            {
                consume = Lang.GetString("TIPS_NOT_ENOUGH_GAMEGOLD_CONSUMEICON_MIXED", hasHold, (gold - hasHold)) + GetBuyTip(buyFlag);
            }
            else if (hasHold > 0)
            {
                consume = Lang.GetString("TIPS_NOT_ENOUGH_GAMEGOLD_CONSUMEICON", gold) + GetBuyTip(buyFlag);
            }
            return consume;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuyItem(int needgold, object callback, string dialogid = "")
        {
            int hasHold = PluginMM.role.model.role.game_gold;
            // callback must be an Action, because the cast throws InvalidCastException otherwise.
            // On a shortfall it is handed to the dialog as the yes handler instead of running
            // here.
            if (hasHold <= 0 || hasHold < needgold)
            {
                CommonMessagePanel.ShowYesNo("",
                Lang.GetString("CONSUME_GOLD_TIP", GetConsumeTips(needgold)), (Action)callback, null, dialogid);
                return;
            }
            ((Action)callback)();
        }
}
