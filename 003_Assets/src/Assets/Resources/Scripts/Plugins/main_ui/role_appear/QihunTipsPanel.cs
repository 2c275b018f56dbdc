/*
 * Shows details for one DB.QihunBaseMap entry chosen by _sort: its title, intro, icon, and either
 * a countdown to its expiry or a state when no time remains. ShowTips stores the sort and the
 * owning RoleAppearPanel before Show, so OnShow can read them. OnShow compares the stored expiry,
 * in seconds, with server time to choose which button and texts to show, and it also sets the red
 * dot. OnClick either previews on the owning panel, uses a matching package item, or asks for
 * confirmation before BuyQihun.
 */
using System.Text;
using UnityEngine;
using entity;
using mygui2;

public partial class QihunTipsPanel : MyPanel2
{
    /// <summary>
    /// Selects both the map row and which expiry field is read. A value of 1 uses the weapon
    /// fields; any other value uses the body fields.
    /// </summary>
    private int _sort;
    private RoleAppearPanel _main_panel;

    public static void ShowTips(int sort, RoleAppearPanel main_panel)
    {
        QihunTipsPanel panel = new QihunTipsPanel();
        panel._sort = sort;
        panel._main_panel = main_panel;
        panel.Show();
    }

    protected override void OnShow()
    {
        // Assumes _sort is a key in DB.QihunBaseMap.
        QihunBase qihunBase = DB.QihunBaseMap[_sort];
        SetText(TextName, qihunBase.title);
        SetText(TextDesc, qihunBase.intro);
        mygui_ext.SetRawImage(FindChild(ImageIcon, false, true), qihunBase.source_pic.ToString());

        int expireTime = 0;
        if (_sort == 1)
        {
            expireTime = PluginMM.role_appear.model.WeaponParticalExpire;
        }
        else
        {
            expireTime = PluginMM.role_appear.model.BodyParticalExpire;
        }

        // A zero expiry and a past nonzero expiry take the same path. Both hide the countdown and
        // show Btn2; only the status text differs.
        if (expireTime <= TimeUtils.GetServerTimeMs() / 1000)
        {
            if (expireTime != 0)
            {
                SetText(TextIsHas, Lang.GetString("#F_GM_1#"));
            }
            else
            {
                SetText(TextIsHas, Lang.GetString("#F_WY_1#"));
            }
            SetActive(TextCd, false);
            SetActive(Btn2, true);
        }
        else
        {
            SetActive(TextCd, true);
            SetText(TextIsHas, Lang.GetString("#F_GM_1#"));
            int timeLeft = expireTime - (int)(TimeUtils.GetServerTimeMs() / 1000);
            // Clamped so a nearly finished countdown still shows one minute. For example, 90061 s
            // gives 1 day and 1 hour with the day text, while 3000 s gives 0 hours and 50 minutes.
            if (timeLeft < 60)
            {
                timeLeft = 60;
            }
            int day = timeLeft / 86400;
            timeLeft -= day * 86400;
            int hour = timeLeft / 3600;
            timeLeft -= hour * 3600;
            int min = timeLeft / 60;
            timeLeft -= min * 60;
            if (day > 0)
            {
                SetText(TextCd, Lang.GetString("#F_GM_34#", day, hour));
            }
            else
            {
                SetText(TextCd, Lang.GetString("#F_GM_45#", hour, min));
            }
            SetActive(Btn2, false);
        }

        bool active = false;
        if (_sort == 2 && PluginMM.role_appear.NeedYifuRedDot())
        {
            active = true;
        }
        if (_sort == 1 && PluginMM.role_appear.NeedWuqiRedDot())
        {
            active = true;
        }
        if (active)
        {
            // The flag appears only when the red-dot check matching this sort returns true.
            // Otherwise it is removed, so reopening the panel updates it.
            UILogic.AddFlag(QIHUN_FLAG_ID, FlagType.RedDot, null, false, -14f, -14f);
        }
        else
        {
            UILogic.RemoveFlag(QIHUN_FLAG_ID);
        }
    }

    protected override void OnClick(string id)
    {
        if (id == Btn2)
        {
            // The preview is skipped if the owning panel is missing or hidden, but this panel
            // still closes.
            if (_main_panel != null && _main_panel.Visible)
            {
                _main_panel.Preview();
            }
            Hide();
            return;
        }

        if (id != Btn1)
        {
            return;
        }

        entity.ChItemPackage item = null;
        int price = 0;
        int expireTime = 0;
        // Both branches use the same item lookup. The price code depends on whether the expiry was
        // ever set, meaning it is nonzero.
        if (_sort == 1)
        {
            item = PluginMM.packageControl.model.GetItemByEquipid(DB.QihunBaseMap[_sort].equip_id);
            expireTime = PluginMM.role_appear.model.WeaponParticalExpire;
            if (expireTime != 0)
            {
                price = PluginMM.equipControl.model.GetEquipPrice("A0059", 99999);
            }
            else
            {
                price = PluginMM.equipControl.model.GetEquipPrice("A0009", 99999);
            }
        }
        else
        {
            item = PluginMM.packageControl.model.GetItemByEquipid(DB.QihunBaseMap[_sort].equip_id);
            expireTime = PluginMM.role_appear.model.BodyParticalExpire;
            if (expireTime != 0)
            {
                price = PluginMM.equipControl.model.GetEquipPrice("A0054", 99999);
            }
            else
            {
                price = PluginMM.equipControl.model.GetEquipPrice("A0008", 99999);
            }
        }

        // Owning the matching item takes priority. It is used directly, and no price or
        // confirmation is shown.
        if (item != null)
        {
            PluginMM.packageControl.model.UseEquip(item, 1);
            Hide();
            return;
        }

        string message = null;
        if (expireTime != 0)
        {
            message = Lang.GetString("#F_JS_SD#", TipsUtils.GetConsumeTips(price));
        }
        else
        {
            message = Lang.GetString("#F_JS_WQSD#", TipsUtils.GetConsumeTips(price));
        }
        // BuyQihun runs only from the confirmation callback. This panel hides right away, whatever
        // the answer.
        CommonMessagePanel.ShowYesNo("", message, () =>
        {
            PluginMM.role_appear.model.BuyQihun(_sort);
        });
        Hide();
    }
}
