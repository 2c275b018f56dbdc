/*
 * Keeps the Laba daily-activity red dot in step with package and counter changes, and opens its
 * four panels through ShowPanel.
 */
using entity;
using mygui2;
using PackLaba;

internal class LabaControl:Control
{
    public LabaModel model;

    LabaChooseEquipPanel _choose_equip_panel;
    LabaRollEquipPanel _roll_equip_panel;
    LabaBonusPanel _bonus_panel;
    LabaPanel _main_panel;

    public LabaControl()
    {

    }

    public override void OnAppInit()
    {
        // Both events run CheckReddot, so the flag is recomputed whenever either model changes.
        PluginMM.packageControl.model.OnPackageUpdate += CheckReddot;
        PluginMM.counter.model.CountersChangeEvent += CheckReddot;
    }

    public void CheckReddot()
    {
        string key = "daily_wanfa_" + DailyWanfaUILogic.GetItemName(DailyActiveDef.Laba);
        // Returning early leaves any existing flag in place instead of removing it.
        if (!PluginMM.func_open.IsFuncOpen(222))
        {
            return;
        }

        PackCounters.counter _counter = PluginMM.counter.GetCounter(87);
        bool visible = false;
        // A count of 3 against 1 shows the dot; otherwise it falls back to holding at least 5 of
        // item 21011157.
        if (_counter != null && _counter.now_storeup_count - _counter.count != 0)
        {
            visible = true;
        }
        else if(PluginMM.packageControl.model.GetEquipNumberByID(21011157) >= 5)
        {
            visible = true;
        }

        if (visible)
        {
            UILogic.AddFlag(key, FlagType.RedDot, null, true);
        }
        else
        {
            UILogic.RemoveFlag(key);
        }
    }

    public void ShowMainPanel()
    {
        // Passing the field by ref lets ShowPanel assign it.
        ShowPanel(ref _main_panel);
    }

    public void ShowChooseEquipPanel()
    {
        ShowPanel(ref _choose_equip_panel);
    }

    public void ShowRollEquipPanel()
    {
        ShowPanel(ref _roll_equip_panel);
    }
    public void ShowBonusPanel()
    {
        ShowPanel(ref _bonus_panel);
    }

}
